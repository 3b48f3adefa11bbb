/// <summary>
/// Profile-screen event whose static type names mark changes to the shown detail, the match list,
/// USER_CHANGE_CARRER and the tab. It carries no data of its own, and its payload starts null.
/// </summary>
public class PersionalDataEvent : BaseEvent
{
    //当前选中的玩家详细信息
    public static string USER_DETAIL_INFO_CHANGE = "userDetailInfoChange";

    //当玩家的战绩信息来了
    public static string USER_MATH_LIST_CHANGE = "userMathInfoListChange";

    //当点击的玩家与自己是同一个人,并且转身
    public static string USER_CHANGE_CARRER = "userChangeCarrer";


    //将tab从详细信息切换到战绩
    public static string USER_TAB_CHANGE = "userTabChange";

    public PersionalDataEvent(string type)
        : base(type, null)
    {

    }

}
