/*
 * A binary min-heap of values with a key each: Dequeue and Peek give the value with the lowest
 * priority, and values of equal priority come out in the order they were put in. Remove takes
 * a value out by its key.
 */
using System;
using System.Collections.Generic;

public class KeyedPriorityQueue<K, V, P> where V : class
{
    private class Entry
    {
        public K Key;
        public V Value;
        public P Priority;
        public ulong Order;
    }

    private readonly List<Entry> _heap = new List<Entry>();
    private readonly IComparer<P> _comparer = Comparer<P>.Default;
    private ulong _nextOrder;

    public int Count
    {
        get { return _heap.Count; }
    }

    public void Enqueue(K key, V value, P priority)
    {
        _heap.Add(new Entry { Key = key, Value = value, Priority = priority, Order = _nextOrder++ });
        SiftUp(_heap.Count - 1);
    }

    public V Dequeue()
    {
        if (_heap.Count == 0)
        {
            throw new InvalidOperationException("KeyedPriorityQueue is empty");
        }
        V head = _heap[0].Value;
        RemoveAt(0);
        return head;
    }

    public V Peek()
    {
        return _heap.Count > 0 ? _heap[0].Value : null;
    }

    public V Remove(K key)
    {
        EqualityComparer<K> keys = EqualityComparer<K>.Default;
        for (int i = 0; i < _heap.Count; i++)
        {
            if (keys.Equals(_heap[i].Key, key))
            {
                V value = _heap[i].Value;
                RemoveAt(i);
                return value;
            }
        }
        return null;
    }

    private void RemoveAt(int index)
    {
        int last = _heap.Count - 1;
        _heap[index] = _heap[last];
        _heap.RemoveAt(last);
        if (index < _heap.Count)
        {
            SiftDown(index);
            SiftUp(index);
        }
    }

    private bool Less(int a, int b)
    {
        int c = _comparer.Compare(_heap[a].Priority, _heap[b].Priority);
        return c < 0 || (c == 0 && _heap[a].Order < _heap[b].Order);
    }

    private void Swap(int a, int b)
    {
        Entry t = _heap[a];
        _heap[a] = _heap[b];
        _heap[b] = t;
    }

    private void SiftUp(int i)
    {
        while (i > 0)
        {
            int parent = (i - 1) / 2;
            if (!Less(i, parent))
            {
                break;
            }
            Swap(i, parent);
            i = parent;
        }
    }

    private void SiftDown(int i)
    {
        while (true)
        {
            int smallest = i;
            int left = 2 * i + 1;
            int right = left + 1;
            if (left < _heap.Count && Less(left, smallest))
            {
                smallest = left;
            }
            if (right < _heap.Count && Less(right, smallest))
            {
                smallest = right;
            }
            if (smallest == i)
            {
                break;
            }
            Swap(i, smallest);
            i = smallest;
        }
    }
}
