/*
 * Carries a string event type, fixed at construction, and an optional settable payload object;
 * subclasses define their type names as static strings.
 */
using System;

public class BaseEvent
{
    public static string BASE_EVENT = "baseEvent";

    object _ovetObj = null;
    public object Target
    {
        get { return _ovetObj; }
        set { _ovetObj = value; }
    }

    public string Type
    {
        get { return _type; }
    }

    protected string _type = null;
    public BaseEvent(string type, object evtObj = null)
    {
        _type = type;
        _ovetObj = evtObj;
    }
}
