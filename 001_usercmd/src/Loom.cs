/*
 * Hands work between threads. RunAsync runs an action on a thread-pool thread; QueueOnMainThread
 * (callable from any thread) queues an action that the main thread runs in a later Update, after
 * delaySeconds of game time when given. The pump is a Loom behaviour on its own GameObject, made
 * on first use (from the main thread) and kept across scene loads. An action that throws is
 * logged; the others still run.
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

    private static Loom s_current;
    // The thread that first touches Loom; the game's first use is always on the main thread.
    private static readonly int s_mainThreadId = Thread.CurrentThread.ManagedThreadId;
    private static readonly object s_lock = new object();
    private static readonly List<Action> s_actions = new List<Action>();
    private static readonly List<DelayedAction> s_newDelayed = new List<DelayedAction>();

    private readonly List<Action> _running = new List<Action>();
    private readonly List<DelayedAction> _delayed = new List<DelayedAction>();

    public static void QueueOnMainThread(Action action)
    {
        Initialize();
        lock (s_lock)
        {
            s_actions.Add(action);
        }
    }

    public static void QueueOnMainThread(Action action, float delaySeconds)
    {
        Initialize();
        lock (s_lock)
        {
            s_newDelayed.Add(new DelayedAction { Delay = delaySeconds, Action = action });
        }
    }

    public static void RunAsync(Action action)
    {
        Initialize();
        ThreadPool.QueueUserWorkItem(state =>
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        });
    }

    private static void Initialize()
    {
        if (s_current == null && Thread.CurrentThread.ManagedThreadId == s_mainThreadId)
        {
            GameObject go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            s_current = go.AddComponent<Loom>();
        }
    }

    void Update()
    {
        lock (s_lock)
        {
            _running.AddRange(s_actions);
            s_actions.Clear();
            foreach (DelayedAction item in s_newDelayed)
            {
                _delayed.Add(new DelayedAction { Time = Time.time + item.Delay, Action = item.Action });
            }
            s_newDelayed.Clear();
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
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        _running.Clear();
    }
}
