// TimerHeap runs due timers earliest first, repeats those with an interval, and skips deleted ones.
using System.Collections.Generic;
using System.Threading;
using Xunit;

/// <summary>
/// One test drives the static TimerHeap through three Tick calls split by sleeps, checking the
/// shared log after each to see which callbacks fired, and in what order.
/// </summary>
public class TimerHeapTests
{
    [Fact]
    public void TimersRunInDueOrderRepeatAndStopWhenDeleted()
    {
        List<string> log = new List<string>();
        uint late = TimerHeap.AddTimer(250, 0, () => log.Add("late"));
        TimerHeap.AddTimer(100u, 0, () => log.Add("early"));
        uint repeat = TimerHeap.AddTimer(0, 400, () => log.Add("repeat"));
        uint deleted = TimerHeap.AddTimer(50, 0, () => log.Add("deleted"));
        TimerHeap.DelTimer(deleted);

        TimerHeap.Tick();
        Assert.Equal(new[] { "repeat" }, log);

        Thread.Sleep(500);
        TimerHeap.Tick();
        // Early (100 ms) runs before late (250 ms) although late was added first.
        Assert.Equal(new[] { "repeat", "early", "late", "repeat" }, log);

        TimerHeap.DelTimer(repeat);
        TimerHeap.DelTimer(late);   // already done: ignored
        // This sleep passes the repeat's next due time, so a count still at 4 shows the deletion
        // stopped it.
        Thread.Sleep(400);
        TimerHeap.Tick();
        Assert.Equal(4, log.Count);
    }
}
