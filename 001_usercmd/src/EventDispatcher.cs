/*
 * The game's event hub: listeners register per event type string, and DispatchEvent calls the
 * listeners of the event's Type at once, in the order they were added. A listener added twice
 * is kept once. Dispatch runs over a copy of the list, so a listener may add or remove listeners
 * while it runs.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher : Singleton<EventDispatcher>
{
    private readonly Dictionary<string, List<Action<BaseEvent>>> _listeners = new Dictionary<string, List<Action<BaseEvent>>>();

    public void AddEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (!_listeners.TryGetValue(type, out list))
        {
            list = new List<Action<BaseEvent>>();
            _listeners.Add(type, list);
        }
        if (!list.Contains(listener))
        {
            list.Add(listener);
        }
    }

    public void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (_listeners.TryGetValue(type, out list))
        {
            list.Remove(listener);
        }
    }

    public void DispatchEvent(BaseEvent evt)
    {
        List<Action<BaseEvent>> list;
        if (!_listeners.TryGetValue(evt.Type, out list))
        {
            return;
        }
        foreach (Action<BaseEvent> listener in list.ToArray())
        {
            listener(evt);
        }
    }

    // Builds T(type) with target as its Target and dispatches it.
    public void DispatchAnyEvent<T>(string type, object target) where T : BaseEvent
    {
        T evt = (T)Activator.CreateInstance(typeof(T), type);
        evt.Target = target;
        DispatchEvent(evt);
    }
}
