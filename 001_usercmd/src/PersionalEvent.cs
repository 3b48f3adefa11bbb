/// <summary>
/// Note reply and delete event carrying an m_strMid string and a RecentMessage record in settable
/// properties; the base payload starts null.
/// </summary>
public class PersionalEvent : BaseEvent
{
    public static string NOTE_REPLY = "noteReply";
    public static string NOTE_DEL = "noteDel";

    #region 属性
    /// <summary>
    /// 角色mid
    /// </summary>
    public string m_strMid
    {
        set;
        get;
    }

    //消息记录
    public usercmd.RecentMessage m_msgData
    {
        set;
        get;
    }
    #endregion
    public PersionalEvent(string type) : base(type, null)
    {
    }
}
