/*
 * The game's timers, run from MainEntry.Update through Tick. AddTimer(start, interval, action)
 * calls action start ms from now, then every interval ms, or once when interval is 0, and
 * returns the timer's id (never 0). DelTimer stops a timer; an unknown or finished id is ignored.
 * Tick runs every timer that is due, earliest first; a timer falling behind runs once per missed
 * interval. Time is real time in ms.
 */
using System;
using System.Diagnostics;

public static class TimerHeap
{
    private static readonly KeyedPriorityQueue<uint, AbsTimerData, ulong> s_queue = new KeyedPriorityQueue<uint, AbsTimerData, ulong>();
    private static readonly Stopwatch s_clock = Stopwatch.StartNew();
    private static uint s_nextId;

    public static uint AddTimer(int start, int interval, Action handler)
    {
        return AddTimer((uint)Math.Max(start, 0), interval, handler);
    }

    public static uint AddTimer(uint start, int interval, Action handler)
    {
        if (++s_nextId == 0)
        {
            s_nextId = 1;
        }
        TimerData timer = new TimerData();
        timer.Action = handler;
        timer.NTimerId = s_nextId;
        timer.NInterval = interval;
        timer.UnNextTick = Now + start;
        s_queue.Enqueue(timer.NTimerId, timer, timer.UnNextTick);
        return timer.NTimerId;
    }

    public static void DelTimer(uint timerId)
    {
        s_queue.Remove(timerId);
    }

    public static void Tick()
    {
        ulong now = Now;
        while (s_queue.Count > 0 && s_queue.Peek().UnNextTick <= now)
        {
            AbsTimerData timer = s_queue.Dequeue();
            if (timer.NInterval > 0)
            {
                timer.UnNextTick += (ulong)timer.NInterval;
                s_queue.Enqueue(timer.NTimerId, timer, timer.UnNextTick);
            }
            try
            {
                timer.DoAction();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }

    private static ulong Now
    {
        get { return (ulong)s_clock.ElapsedMilliseconds; }
    }
}
