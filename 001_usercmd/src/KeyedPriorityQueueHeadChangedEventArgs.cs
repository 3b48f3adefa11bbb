/*
 * Read-only event data that carries a queue's head element before and after a change. Both values
 * are fixed by the constructor. The class constraint lets either one be null.
 */
using System;

/// <summary>
/// 头节点改变时间事件参数
/// </summary>
/// <typeparam name="T"></typeparam>
public sealed class KeyedPriorityQueueHeadChangedEventArgs<T> : EventArgs
    where T : class
{
    private T newFirstElement;
    private T oldFirstElement;

    ///<summary>
    ///Constructor.
    ///</summary>
    public KeyedPriorityQueueHeadChangedEventArgs(T oldFirstElement, T newFirstElement)
    {
        this.oldFirstElement = oldFirstElement;
        this.newFirstElement = newFirstElement;
    }

    ///<summary>
    ///Returns the new first element of the KeyedPriorityQueue.
    ///</summary>
    public T NewFirstElement
    {
        get { return newFirstElement; }
    }

    ///<summary>
    ///Returns the old first element of the KeyedPriorityQueue.
    ///</summary>
    public T OldFirstElement
    {
        get { return oldFirstElement; }
    }
}
