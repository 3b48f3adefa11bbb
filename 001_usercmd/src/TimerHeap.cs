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
    private static readonly KeyedPriorityQueue<uint, AbsTimerData, ulong> _queue = new KeyedPriorityQueue<uint, AbsTimerData, ulong>();
    private static readonly Stopwatch _clock = Stopwatch.StartNew();
    private static uint _nextId;

    public static uint AddTimer(int start, int interval, Action handler)
    {
        return AddTimer((uint)Math.Max(start, 0), interval, handler);
    }

    public static uint AddTimer(uint start, int interval, Action handler)
    {
        if (++_nextId == 0)
        {
            _nextId = 1;
        }
        TimerData timer = new TimerData();
        timer.Action = handler;
        timer.NTimerId = _nextId;
        timer.NInterval = interval;
        timer.UnNextTick = Now + start;
        _queue.Enqueue(timer.NTimerId, timer, timer.UnNextTick);
        return timer.NTimerId;
    }

    public static void DelTimer(uint timerId)
    {
        _queue.Remove(timerId);
    }

    public static void Tick()
    {
        ulong now = Now;
        while (_queue.Count > 0 && _queue.Peek().UnNextTick <= now)
        {
            AbsTimerData timer = _queue.Dequeue();
            if (timer.NInterval > 0)
            {
                timer.UnNextTick += (ulong)timer.NInterval;
                _queue.Enqueue(timer.NTimerId, timer, timer.UnNextTick);
            }
            timer.DoAction();
        }
    }

    private static ulong Now
    {
        get { return (ulong)_clock.ElapsedMilliseconds; }
    }
}
