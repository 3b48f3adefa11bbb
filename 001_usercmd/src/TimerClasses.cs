/*
 * Timer records. The abstract base holds an id, an interval and the next tick. Each subclass
 * stores a delegate of fixed arity plus its arguments, so DoAction can call it with no parameters.
 * The base Action property lets callers set and read the delegate without knowing its exact type.
 */
using System;

abstract class AbsTimerData
{
    private uint m_nTimerId;
    private int m_nInterval;
    private ulong m_unNextTick;

    public abstract Delegate Action { get; set; }

    public abstract void DoAction();



    public uint NTimerId
    {
        get { return m_nTimerId; }
        set { m_nTimerId = value; }
    }

    public int NInterval
    {
        get { return m_nInterval; }
        set { m_nInterval = value; }
    }

    public ulong UnNextTick
    {
        get { return m_unNextTick; }
        set { m_unNextTick = value; }
    }
}

class TimerData : AbsTimerData
{
    Action m_action;

    public override Delegate Action
    {
        get { return m_action; }
        // The as cast turns a delegate with any other signature into null, and DoAction then
        // throws a NullReferenceException. For example, assigning an Action<int> here stores null.
        // The generic subclasses follow the same rule.
        set { m_action = value as Action; }
    }

    public override void DoAction()
    {
        m_action();
    }
}

class TimerData<T> : AbsTimerData
{
    Action<T> m_action;
    T m_arg1;

    public override Delegate Action
    {
        get { return m_action; }
        set { m_action = value as Action<T>; }
    }

    public T Arg1
    {
        get { return m_arg1; }
        set { m_arg1 = value; }
    }

    public override void DoAction()
    {
        // Arg1 is read at call time, so setting it again before DoAction changes what the action
        // receives.
        m_action(m_arg1);
    }
}

class TimerData<T, U> : AbsTimerData
{
    Action<T, U> m_action;
    T m_arg1;
    U m_arg2;
    public override Delegate Action
    {
        get { return m_action; }
        set { m_action = value as Action<T, U>; }
    }
    public T Arg1
    {
        get { return m_arg1; }
        set { m_arg1 = value; }
    }
    public U Arg2
    {
        get { return m_arg2; }
        set { m_arg2 = value; }
    }
    public override void DoAction()
    {
        m_action(m_arg1, m_arg2);
    }
}

class TimerData<T, U, V> : AbsTimerData
{
    Action<T, U, V> m_action;
    T m_arg1;
    U m_arg2;
    V m_arg3;

    public override Delegate Action
    {
        get { return m_action; }
        set { m_action = value as Action<T, U, V>; }
    }

    public T Arg1
    {
        get { return m_arg1; }
        set { m_arg1 = value; }
    }
    public U Arg2
    {
        get { return m_arg2; }
        set { m_arg2 = value; }
    }
    public V Arg3
    {
        get { return m_arg3; }
        set { m_arg3 = value; }
    }
    public override void DoAction()
    {
        m_action(m_arg1, m_arg2, m_arg3);
    }
}
