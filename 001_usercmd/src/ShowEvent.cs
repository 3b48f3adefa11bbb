/// <summary>
/// Unlike most events here, it passes its optional payload on to the base. It also carries the
/// selected ShowItem, a buy flag and item data for refreshes, all set by the sender after
/// construction.
/// </summary>
public class ShowEvent : BaseEvent
{
    public ShowEvent(string type, object evtObj = null)
        : base(type, evtObj)
    {
    	
    }

    public static string SELECT_SHOW_ITEM = "selectShowItem";

    public static string REFRUSH_SHOW_ITEM = "refrushShowItem";

    public static string REFRUSH_MONEY = "refrushMoney";

    public static string REFRUSH_MONEY_STATE = "refrushMoneyState";

    public ShowItem SelectItem
    {
        get;
        set;
    }

    public bool IsBuy
    {
        get;
        set;
    }

    public ShowItemData RefrushItemData
    {
        get;
        set;
    }
}
