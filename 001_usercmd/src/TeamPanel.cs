/*
 * Team room panel. Init builds five reusable member rows. ShowUI subscribes to
 * TeamEvent.INVITED_MEMBER_CHANGE and asks TeamDataModel for the member list, and
 * OnChangeMemberList redraws the rows when that event arrives, recording who leads and whether
 * that is the local player. That leader flag then decides what the buttons do: only the leader
 * sees the start button, leaving dissolves the team for a leader but sends a leave request for a
 * member, and the invite panel opens with 0 for a leader and 1 for a member. CloseUI removes the
 * listener that ShowUI added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamPanel : UIbase
{
    private UILabel _teamNameLabel;
    private UILabel _teamCountLabel;
    private GameObject _teamItemPrefab;
    private GameObject _inviteObj;
    private GameObject _startGameObj;
    private GameObject _skillReadyObj;
    private UIGrid _teamItemContainer;
    private List<TeamMemberItem> _lstMemberItem; //队员Item
    private GameObject _closeObj;

    private bool _blIsTeamLeader = false; //自己是队长
    private ulong _ulongLeaderID = 0; //队长ID
    
    /// <summary>
    /// While a battle is on, UIManager.ShowUI opens this panel without first closing other non-film
    /// panels.
    /// </summary>
    public override bool isShared => Singleton<BattleDataModel>.Instance.IsFighting();

    public override void Init()
    {
        base.Init();
    
        _teamNameLabel = _OPLogicBase.GetComponent<UILabel>("Label_TeamName");
        _teamCountLabel = _OPLogicBase.GetComponent<UILabel>("Label_TeamCount");
        _teamItemContainer = _OPLogicBase.GetComponent<UIGrid>("Grid_RankList");
        _inviteObj = _OPLogicBase.GetGameObject("Button_Invited");
        _teamItemPrefab = _OPLogicBase.GetGameObject("UI_RecordRankItem");
        _startGameObj = _OPLogicBase.GetGameObject("Button_Land");
        _closeObj = _OPLogicBase.GetGameObject("Sprite_FuzzyBG");
        _skillReadyObj = _OPLogicBase.GetGameObject("Button_Ready");
        _lstMemberItem = new List<TeamMemberItem>();
        // Five rows match the maximum in the title's (n/5) count; members beyond the fifth get no
        // row.
        for (int i = 0; i < 5; i++)
        {
            TeamMemberItem item = new TeamMemberItem();
            GameObject itemObj = NGUITools.AddChild(_teamItemContainer.gameObject, _teamItemPrefab);
            item.SetDisplayObject(itemObj);
            _lstMemberItem.Add(item);
        }
        // Reposition lays the new rows out in the grid once; later updates only show or hide them.
        _teamItemContainer.Reposition();
        UIEventListener.Get(_closeObj).onClick = OnExitTeam;
        UIEventListener.Get(_startGameObj).onClick = OnStartGame;
        UIEventListener.Get(_inviteObj).onClick = OnInvite;
        UIEventListener.Get(_skillReadyObj).onClick = OnShowSkillReady;
    }

    /// <summary>
    /// 显示技能备战界面
    /// </summary>
    /// <param name="go"></param>
    void OnShowSkillReady(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.BattleReady, BattleReadyOpenType.Team);
    }
    /// <summary>
    /// 邀请好友
    /// </summary>
    /// <param name="go"></param>
    void OnInvite(GameObject go)
    {
        Action ok = (() =>
        {
            // When the team room needs a fresh login, the user gets message 720 and neither panel
            // changes.
            if (NetworkUpdater.IFNeedReLoginTeamRoom)//更新ServerInfo/////
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("720"), PopType.Common);
                return;
            }
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Team);
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Invite,
                (_blIsTeamLeader) ? 0 : 1); //加载邀请界面
          
        });

        // The invite flow runs only through the callback passed to CheckTeamServerOpenTime.
        Singleton<TeamDataModel>.Instance.CheckTeamServerOpenTime(ok);
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    /// <param name="go"></param>
    void OnStartGame(GameObject go)
    {
        // The team nickname becomes the player name before any start request is sent.
        LocalDataManager.PlayerName = Singleton<TeamDataModel>.Instance.NameInTeam;

         // Both paths below share this: it shows the team-battle loading screen and then sends the
         // start request.
         Action CheckServerCallBack = () =>
            {
                //发送开始游戏消息
                Singleton<LoadingMgr>.Instance.ShowLoading(MapType.Team_Battle);
                Singleton<TeamDataModel>.Instance.ReqStartGame();
               
            };

         // A player with no recorded team games (UserTeamNum of 0 or less) must answer the team
         // prompt first.
         if (TeamPromptPanel.CheckIsFirstTeam())
         {
             Singleton<UIManager>.Instance.ShowUI(GamePanelResName.TeamPromptPanel, null);

             var panel = Singleton<UIManager>.Instance.GetUI(GamePanelResName.TeamPromptPanel) as TeamPromptPanel;
             Action<bool> Callback = (ok) =>
             {
                 Singleton<UIManager>.Instance.CloseUI(GamePanelResName.TeamPromptPanel);
                 if (ok)
                 {
                     Singleton<TeamDataModel>.Instance.CheckTeamServerOpenTime(CheckServerCallBack);
                 }
                 else
                 {
                     if (_blIsTeamLeader)
                     {
                         Singleton<TeamDataModel>.Instance.ReqDissolveTeam();//解散队伍
                     }
                     else
                     {
                         // ReqDoInvite with 2 and the leader's ID is the same leave request that
                         // OnExitTeam sends.
                         Singleton<TeamDataModel>.Instance.ReqDoInvite(_ulongLeaderID, 2);//退出队伍
                     }
                     Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Team);
                 }
                    
             };

             // The prompt's buttons read btnCallBack only when clicked, so setting it right after
             // ShowUI is in time; cancelling dissolves or leaves the team instead of starting.
             panel.btnCallBack = Callback;

         }
         else
         {
             Singleton<TeamDataModel>.Instance.CheckTeamServerOpenTime(CheckServerCallBack);
         }
    }

    /// <summary>
    /// 弹出提示框 确认退出队伍
    /// </summary>
    /// <param name="go"></param>
    void OnExitTeam(GameObject go)
    {
        //判断自己是队长 or 队员
        string str = (_blIsTeamLeader) ? "确认解散队伍？" : "确认离开队伍？";
        Action<bool> unit = (value) =>
        {
            if (value)
            {
                if (_blIsTeamLeader)
                {
                    Singleton<TeamDataModel>.Instance.ReqDissolveTeam();//解散队伍
                }
                else
                {
                    Singleton<TeamDataModel>.Instance.ReqDoInvite(_ulongLeaderID, 2);//退出队伍
                }
                Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Team);
            }
        };
        // If the team room needs a fresh login, the panel just closes, with no confirmation and no
        // dissolve or leave request.
        if (NetworkUpdater.IFNeedReLoginTeamRoom)
        {
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Team);
        }
        else
        {
            Singleton<UIAlertMgr>.Instance.ShowNoTitleConfirm(str, ConfirmType.SingleBtn, true, unit);
        }
       
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        // Leader state is reset on every open and is set again only when the member list arrives.
        _blIsTeamLeader = false;
        _ulongLeaderID = 0;
        base.ShowUI(uiName, arg);
        //注册队伍成员改变事件
        EventDispatcher.Instance.AddEventListener(TeamEvent.INVITED_MEMBER_CHANGE, OnChangeMemberList);
        Singleton<TeamDataModel>.Instance.ReqTeamInviteList();
        // Keeps the career that the team server holds in step with the locally chosen one.
        if ((uint) Singleton<TeamDataModel>.Instance.CareerInTeam != LocalDataManager.CarrerId)
        {
            Singleton<TeamDataModel>.Instance.ReqChangeCareer((uint)LocalDataManager.CarrerId);
        }
       
    }

    public override void CloseUI()
    {
        base.CloseUI();
        //解注册队伍成员改变事件
        EventDispatcher.Instance.RemoveEventListener(TeamEvent.INVITED_MEMBER_CHANGE, OnChangeMemberList);
    }

    private void OnChangeMemberList(BaseEvent e)
    {
        //重新显示队员
        if (_lstMemberItem != null)
        {
            // All rows are hidden first, so rows of members who left do not stay visible.
            foreach (TeamMemberItem item in _lstMemberItem)
            {
                item.Hide();
            }
        }
        var lst = Singleton<TeamDataModel>.Instance.m_lstMemberData;
        for (int i = 0; i < lst.Count; i++)
        {
            if (i >= _lstMemberItem.Count)
            {
                return;
            }
            _lstMemberItem[i].Show(lst[i]);
            if (lst[i].IsLeader)
            {
                // The title is language entry 713 with the leader's account, plus the member
                // count, for example (3/5) for three members.
                _teamNameLabel.text = LanguageManager.GetLanguage("713", lst[i].Account) +
                                      string.Format("({0}/{1})", lst.Count, 5);
                if (lst[i].Id == LocalDataManager.ID)
                {
                    _blIsTeamLeader = true;
                }
                _ulongLeaderID = lst[i].Id;
            }
        }
        _startGameObj.SetActive(_blIsTeamLeader);
    }
}
