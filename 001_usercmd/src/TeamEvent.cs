/// <summary>
/// Team event naming invited-member and online-friend changes; it carries no data beyond its type.
/// </summary>
public class TeamEvent : BaseEvent
{
    public static string INVITED_MEMBER_CHANGE = "inviteMemberChange";

    public static string ONLINE_FRIEND_CHANGE = "onlineFriendChange";


    public TeamEvent(string type) : base(type, null)
    {
    }

}
