/*
 * Holds the player's team-mode state and forwards team actions to the network layer. Name and
 * career each have a confirmed and a pending value. A change request stores the pending value and
 * sends it, and only RetChangeInfoSuccess copies the pending values into what NameInTeam and
 * CareerInTeam report. Team-server replies come in through the handler methods, which store the
 * invite and online-friend lists and dispatch TeamEvents, or open and close the team panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using usercmd;
public class TeamDataModel : Singleton<TeamDataModel>
{
    #region 数据属性

    /// <summary>
    /// _name and _career are the confirmed values; _newName and _newCareer hold values that were
    /// sent but not yet confirmed.
    /// </summary>
    string _name;
    string _newName;
    uint _career;
    uint _newCareer;
    public List<RetTeamInviteList.MemberData> m_lstMemberData { get; private set; }
    public List<RetOnlineFriendList.FriendData> m_lstOnlineFriendData { get; private set; }
    /// <summary>
    /// 新增队伍模式下的玩家名称
    /// </summary>
    public string NameInTeam
    {
        get { return _name; }
    }
    /// <summary>
    /// 新增队伍模式下的玩家角色
    /// </summary>
    public uint CareerInTeam
    {
        get { return _career; }
    }
    #endregion

    /// <summary>
    /// Both pairs start from the locally stored player name and career, so before any change the
    /// pending values equal the confirmed ones.
    /// </summary>
    public TeamDataModel()
    {
        _name = LocalDataManager.PlayerName;
        _newName = _name;
        _career = (uint)LocalDataManager.CarrerId;
        _newCareer = _career;
    }

    #region 请求

    public void ReqCreateTeam()
    {
        NetworkUpdater.instance.ReqCreateTeam();
    }
    /// <summary>
    /// 检测队伍世界站的开放时间
    /// 大于0 可连接  小于等于0提示世界站打烊时间
    /// </summary>
    public void CheckTeamServerOpenTime(Action callBack)
    {
        // Without a logged-in team connection, this starts connecting and shows a message;
        // callBack is not run on this path.
        if (!NetManager.instanceTeam.isConnectedLoginOK)
        {
            NetworkUpdater.instance.ConnectTeamSever();
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("721"), PopType.Common);
        }
        else
        {
            // With a connection it asks for the open time. callBack runs only if the team server
            // is reported open; otherwise a message shows the formatted opening time.
            NetworkUpdater.instance.CheckTeamSeverOpenTime(true, () =>
            {
                if (!NetworkUpdater.isTeamSeverOpen)
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("749", QQMath.GetDefualtTime(NetworkUpdater.GetSeverOpenTime())), PopType.Common);

                    return;
                }
                if (callBack != null) callBack();
            });
        }
    }

    public void ReqTeamInviteList()
    {
        NetworkUpdater.instance.ReqTeamInviteList();
    }
    public void ReqChangeName(string newName)
    {
        _newName = newName;
        // Sends the locally stored career together with the new name, not the pending _newCareer.
        NetworkUpdater.instance.ReqChangeInfoInTeam((uint)LocalDataManager.CarrerId, newName);
    }

    public void RetChangeInfoSuccess()
    {
        // Both pending values are copied, so one success reply confirms whichever of name or
        // career was changed.
        _name = _newName;
        _career = _newCareer;
    }

    public void ReqChangeCareer(uint career)
    {
        _newCareer = career;
        // Sends the confirmed _name, so a name change still awaiting confirmation is not part of
        // this request.
        NetworkUpdater.instance.ReqChangeInfoInTeam(career, _name);
    }

    public void ReqDissolveTeam()
    {
        NetworkUpdater.instance.ReqDissolveTeam();
    }

    public void ReqStartGame()
    {
        NetworkUpdater.instance.ReqStartTeamGame();
    }

    public void ReqOnlineFriendList()
    {
        NetworkUpdater.instance.ReqOnlineFriendList();
    }
    /// <summary>
    /// 发送邀请列表给服务器
    /// </summary>
    /// <param name="uids"></param>
    /// <param name="inviteType"></param>
    public void ReqTeamInvite(List<ulong> uids, uint inviteType)
    {
        NetworkUpdater.instance.ReqTeamInvite(uids, inviteType);
    }

    Action RetDoInviteCallBack;
    /// <summary>
    /// The callback is held until OnRetDoInvite arrives; a second call before then replaces it.
    /// </summary>
    public void ReqDoInvite(ulong leaderID, uint reslut, Action onCallBack = null, uint inviteType = 0)
    {
        RetDoInviteCallBack = onCallBack;
        ReqDoInvite msg = new ReqDoInvite();
        msg.LeaderId = leaderID;
        msg.Options = reslut;    //0 ：不同意 1：同意加入
        msg.InvType = inviteType;
        msg.IsNewbie = false;
        msg.QrCode = string.Empty;
        msg.Carrer = (uint)LocalDataManager.CarrerId;
        // Sent directly on the team connection rather than through NetworkUpdater.
        NetManager.instanceTeam.Send((int)MainCmdId.TeamCmd, msg, false);
    }
    #endregion

    #region 网络返回

    public void CreateTeamBack()
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Team);
    }

    public void OnTeamInviteListChange(RetTeamInviteList list)
    {
        m_lstMemberData = list.Players;
        EventDispatcher.Instance.DispatchEvent(new TeamEvent(TeamEvent.INVITED_MEMBER_CHANGE));
    }

    public void OnOnlineFriendListBack(List<RetOnlineFriendList.FriendData> lst)
    {
        m_lstOnlineFriendData = lst;
        EventDispatcher.Instance.DispatchEvent(new TeamEvent(TeamEvent.ONLINE_FRIEND_CHANGE));
    }
    /// <summary>
    /// 组队邀请
    /// </summary>
    /// <param name="inv"></param>
    public void OnReciveTeamInvite(RetTeamInvite inv)
    {
        Singleton<TeamInviteMgr>.Instance.ShowInvite(inv);
    }

    public void OnRetDissolveTeam(RetDissolveTeam team)
    {
        Debuger.Log("OnRetDissolveTeam");
        Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("4159"), PopType.Common);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Team);
    }
    /// <summary>
    /// The stored callback runs only for a non-null reply with RetCode 0. It is cleared in every
    /// case, so it fires at most once per request.
    /// </summary>
    public void OnRetDoInvite(RetDoInvite msg)
    {
        if (msg == null)
        {
            RetDoInviteCallBack = null;
            return;
        }
        if (msg.RetCode != 0)
        {
            RetDoInviteCallBack = null;
            return;
        }
        if (RetDoInviteCallBack != null)
            RetDoInviteCallBack();
        RetDoInviteCallBack = null;

    }
    #endregion

}
