// EventDispatcher calls each listener of the event's type once, synchronously, until it is removed.
using System;
using System.Collections.Generic;
using Xunit;

public class EventDispatcherTests
{
    [Fact]
    public void ListenersOfTheTypeRunOnceEachUntilRemoved()
    {
        EventDispatcher dispatcher = new EventDispatcher();
        List<string> got = new List<string>();
        Action<BaseEvent> a = e => got.Add("a:" + e.Target);
        Action<BaseEvent> b = e => got.Add("b:" + e.Target);
        dispatcher.AddEventListener("show", a);
        // Adding a for "show" a second time still yields only one "a:x" below, so a repeated add
        // of the same listener does not make it run twice.
        dispatcher.AddEventListener("show", a);
        dispatcher.AddEventListener("show", b);
        dispatcher.AddEventListener("other", b);

        // Only the "show" listeners record here, first a then b in the order they were added; b's
        // "other" registration is not called.
        dispatcher.DispatchAnyEvent<UIEvent>("show", "x");
        dispatcher.RemoveEventListener("show", a);
        dispatcher.DispatchEvent(new BaseEvent("show", "y"));

        Assert.Equal(new[] { "a:x", "b:x", "b:y" }, got);
    }
}
