/*
 * Hands work between threads. RunAsync runs an action on a thread-pool thread; QueueOnMainThread
 * (callable from any thread) queues an action that the main thread runs in a later Update, after
 * delaySeconds of game time when given. The pump is a Loom behaviour on its own GameObject, made
 * on first use (from the main thread) and kept across scene loads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class Loom : MonoBehaviour
{
    private struct DelayedAction
    {
        public float Delay;
        public float Time;
        public Action Action;
    }

    private static Loom _current;
    // The thread that first touches Loom; the game's first use is always on the main thread.
    private static readonly int _mainThreadId = Thread.CurrentThread.ManagedThreadId;
    private static readonly object _lock = new object();
    private static readonly List<Action> _actions = new List<Action>();
    private static readonly List<DelayedAction> _newDelayed = new List<DelayedAction>();

    private readonly List<Action> _running = new List<Action>();
    private readonly List<DelayedAction> _delayed = new List<DelayedAction>();

    public static void QueueOnMainThread(Action action)
    {
        Initialize();
        lock (_lock)
        {
            _actions.Add(action);
        }
    }

    public static void QueueOnMainThread(Action action, float delaySeconds)
    {
        Initialize();
        lock (_lock)
        {
            _newDelayed.Add(new DelayedAction { Delay = delaySeconds, Action = action });
        }
    }

    public static void RunAsync(Action action)
    {
        Initialize();
        ThreadPool.QueueUserWorkItem(state => action());
    }

    private static void Initialize()
    {
        if (_current == null && Thread.CurrentThread.ManagedThreadId == _mainThreadId)
        {
            GameObject go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            _current = go.AddComponent<Loom>();
        }
    }

    void Update()
    {
        lock (_lock)
        {
            _running.AddRange(_actions);
            _actions.Clear();
            foreach (DelayedAction item in _newDelayed)
            {
                _delayed.Add(new DelayedAction { Time = Time.time + item.Delay, Action = item.Action });
            }
            _newDelayed.Clear();
        }

        for (int i = 0; i < _delayed.Count; i++)
        {
            if (_delayed[i].Time <= Time.time)
            {
                _running.Add(_delayed[i].Action);
                _delayed.RemoveAt(i--);
            }
        }

        foreach (Action action in _running)
        {
            action();
        }
        _running.Clear();
    }
}
