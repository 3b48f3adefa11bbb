/// <summary>
/// Login-flow event: static type names plus an m_carrer value used with CHANGE_CARRER; the base
/// payload always starts null.
/// </summary>
public class LoginEvent : BaseEvent
{
    #region 事件及数据
    public static string CHANGE_CARRER = "changeCarrer";
    public int m_carrer { get; set; }

    public static string SVR_IDANDACCOUNT_BACK = "svrIDAndAccountBack";

    public static string RELATION_NUMCHANGE = "relationNumChange";
    #endregion


    public LoginEvent(string type)
        : base(type, null)
    {
        
    }
}
