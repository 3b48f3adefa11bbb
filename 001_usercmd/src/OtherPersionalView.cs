/*
 * Shows the action bar for another player's profile: follow or unfollow, block or unblock, a
 * remark editor, and entries to watch or join that player's match. Show takes the player's detail
 * record, which each handler later reads for the id and the current flags. Follow and block
 * changes go through the network updater, and on a success code each reopens the personal info
 * panel for the same id, so the whole profile, these labels included, is loaded again.
 */
using System;
using UnityEngine;
using usercmd;
using Assets.Script.Common;
using ccmsg;
using Assets.Script.Game.UserData;

/// <summary>
/// 其他用户才显示（非本人查询）、
/// 关注按钮， 观战馆入口，加入黑名单等 
/// </summary>
class OtherPersionalView : UIBaseView
{
    /// <summary>
    /// Set by Show from its argument; every click handler reads it, so Show must run before any
    /// button is clicked.
    /// </summary>
    private RetDetailInfo _detailInfo;

    //观战大厅
    private GameObject _watchBtn;
    //加入玩家游戏
    private GameObject _joinBtn;
    //展示更多视图组
    private GameObject  _moreBtn;
    //加入/移出黑名单
    private GameObject _blockBtn;
    //打分评论
    private GameObject _commentsBtn;
    //更多操作菜单
    private GameObject _moreInfoView;
    //显示关注/取消关注文本
    private UILabel _stateLabel;
    //已关注
    private GameObject _attentedFlag;
    //加入/取消黑名单文本
    private UILabel _bansBtnLabel;
    //关注/取消关注按钮
    private GameObject _followBtn;
    //更多操作弹出菜单时，
    private GameObject _moreBG;



    protected override void InitView()
    {
        base.InitView();
        _watchBtn = _opLogicBase.GetGameObject("Button_Match");
        _joinBtn = _opLogicBase.GetGameObject("Button_Put");
        _moreBtn = _opLogicBase.GetGameObject("Button_More");
        _blockBtn = _opLogicBase.GetGameObject("Button_Block");
        _commentsBtn = _opLogicBase.GetGameObject("Button_Comments");
        _moreInfoView = _opLogicBase.GetGameObject("GameObj_More");
        _stateLabel = _opLogicBase.GetComponent<UILabel>("Label_State");
        //已关注
        _attentedFlag = _opLogicBase.GetGameObject("Texture_Tick");
        _followBtn = _opLogicBase.GetGameObject("Button_State");
        _bansBtnLabel = _opLogicBase.GetComponent<UILabel>("Label_Block");
        _moreBG = _opLogicBase.GetGameObject("GameObj_MoreBG");
        

        UIEventListener.Get(_watchBtn).onClick = OnWatchMatch;
        UIEventListener.Get(_joinBtn).onClick = OnJoinMatch;
        UIEventListener.Get(_moreBtn).onClick = OnShowMoreView;
        UIEventListener.Get(_followBtn).onClick = OnClickFollowState;
        UIEventListener.Get(_blockBtn).onClick = OnClickBlock;
        UIEventListener.Get(_commentsBtn).onClick = OnComments;
        // The background behind the more menu closes the menu when tapped, the same as choosing an
        // item in it.
        UIEventListener.Get(_moreBG).onClick = OnClickMoreBG;


    }

    private void OnClickMoreBG(GameObject go)
    {
        HideMoreView();
    }

    private void RefreshDetailData()
    {
        // Reopening the panel with the id starts a fresh data request, which is how follow and
        // block changes become visible.
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.PersionalInfo, _detailInfo.Id);
    }

    private void OnComments(GameObject go)
    {
        HideMoreView();
        // Passes the current remark so the input can start from it.
        Singleton<UIComInputPanelMgr>.Instance.ShowRemarkInput(_detailInfo.Id, _detailInfo.Remark);
    }

    private void HideMoreView()
    {
        _moreInfoView.SetActive(false);
    }

    private void OnClickBlock(GameObject go)
    {
        HideMoreView();
        // Removing from the block list needs no confirmation, while adding first asks through a
        // two-button dialog.
        if (_detailInfo.IsBanList)
        {
            Action<RetErrorMsg> OnDelBanListBack = delegate(RetErrorMsg err)
            {
                // Only a non-null reply with return code 0 counts as success; on any other reply
                // nothing is shown and the view is not refreshed.
                if (null != err && err.RetCode == 0)
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("移出成功", PopType.Common);
                    RefreshDetailData();
                }
            };
            NetworkUpdater.instance.DelBanList(OnDelBanListBack, _detailInfo.Id);
        }
        else
        {
            Action<RetErrorMsg> OnAddBanListBack = delegate( RetErrorMsg err )
            {
                if (null != err && err.RetCode == 0)
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("添加成功", PopType.Common);
                    RefreshDetailData();
                }
            };

            // Runs when the dialog closes; only a true result sends the add request.
            Action<bool> OnDoClickConfirm = delegate(bool value)
            {
                if (value)
                {
                    NetworkUpdater.instance.AddBanList(OnAddBanListBack, _detailInfo.Id);
                }
            };

            Singleton<UIAlertMgr>.Instance.ShowTitleConfirm("提示", "确定将该玩家添加到黑名单中么？他将不能观战、加入你的比赛，不能给你留言。", ConfirmType.DoubleBtn, true, OnDoClickConfirm, "确定", "取消");

        }
    }

    private void OnClickFollowState(GameObject go)
    {
        // Unfollowing asks for confirmation first; following is sent right away.
        if (_detailInfo.IsFollow)
        {
            Action<RetErrorMsg> OnUnFollowBack = delegate(RetErrorMsg err)
            {
                if (null != err && err.RetCode == 0)
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("已取消关注", PopType.Common);
                    RefreshDetailData();
                }
            };

            Action<bool> OnDoClickConfirm = delegate(bool value)
            {
                if (value)
                {
                    NetworkUpdater.instance.HttpUnFollow(OnUnFollowBack,_detailInfo.Id);
                }
            };
            Singleton<UIAlertMgr>.Instance.ShowNoTitleConfirm("确定要取消关注吗？", ConfirmType.SingleBtn, true, OnDoClickConfirm, "确定", "取消");
        }
        else
        {
            Action<RetErrorMsg> OnFollowBack = delegate(RetErrorMsg err)
            {
                if (null != err && err.RetCode == 0)
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("关注成功", PopType.Common);
                    RefreshDetailData();
                }
            };
            NetworkUpdater.instance.HttpAddFollow(OnFollowBack,_detailInfo.Id);
        }
    }

    private void OnShowMoreView(GameObject go)
    {
        _moreInfoView.SetActive(true);
    }

    private void OnWatchMatch(GameObject go)
    {
        // The watched id is stored in the battle data model before the login call that asks to
        // watch this player.
        Singleton<BattleDataModel>.Instance.m_ulongWatchUID = _detailInfo.Id;
        NetworkUpdater.instance.login(LocalDataManager.PlayerName, BattleType.WATCHING, _detailInfo.Id, 0, false);
    }

    private void OnJoinMatch(GameObject go)
    {
        // The same login call as watching, with the join battle type and without storing a watched
        // id.
        NetworkUpdater.instance.login(LocalDataManager.PlayerName, BattleType.JOIN, _detailInfo.Id, 0, false);
    }


    public override void Show(object arg = null)
    {
        base.Show(arg);
        DisplayObject.SetActive(true);
        // The argument must be a RetDetailInfo; with anything else the cast gives null and the
        // next lines throw.
        _detailInfo = arg as RetDetailInfo;
        // Each show starts with the more menu closed.
        _moreInfoView.SetActive(false);
        //是否显示已关注
        if (_detailInfo.IsFollow)
        {
            _stateLabel.text = "已关注";
            _attentedFlag.SetActive(true);
        }
        else
        {
            _stateLabel.text = "关注";
            _attentedFlag.SetActive(false);
        }
        //是否显示加入黑名单
        _bansBtnLabel.text = _detailInfo.IsBanList ? "移除黑名单" : "加入黑名单"; 
    }

    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        DisplayObject.SetActive(false);
        _moreInfoView.SetActive(false);
        
    }
}
