/*
 * Shows one team invite popup at a time and sends the player's answer. ShowInvite ignores novice
 * users, disposes any earlier popup, builds a TeamInviteItem from the prefab and attaches it under
 * the UI manager. It then starts a timer that declines the invite when it fires. An accept click,
 * a cancel click or the timer all reach OnIniviteCallBack. That method sends reply 1 or 2 with the
 * leader ID and invite type, deletes the timer and disposes the popup.
 */
using UnityEngine;

public class TeamInviteMgr : Singleton<TeamInviteMgr>
{
    TeamInviteItem _inviteItem;
    uint _timerID;
    public void ShowInvite(usercmd.RetTeamInvite value)
    {

        if (Singleton<UserInfoModel>.Instance.isNovice)
        {
            return;
        }

        if (_inviteItem != null)
        {
            _inviteItem.Dispose();
            _inviteItem = null;
        }
        _inviteItem = new TeamInviteItem();
        _inviteItem.SetDisplayObject(Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_InviteTipsItem", false));
        _inviteItem.Show(value);
        _inviteItem.m_inviteCallBack = OnIniviteCallBack;
        Singleton<UIManager>.Instance.AddChild(_inviteItem.DisplayObject);
        //开始计时计时时间到则关闭
        if (_timerID > 0)
        {
            TimerHeap.DelTimer(_timerID);
        }
        _timerID = TimerHeap.AddTimer((uint)15000, 0, OnCloseIniviteView);
    }

    private void OnIniviteCallBack(bool value)
    {
        if (value)
        {
            System.Action action = () =>
            {
                Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Team, null);
            };
            // Reply 1 accepts, and the Team panel is opened through the callback handed to
            // ReqDoInvite.
            Singleton<TeamDataModel>.Instance.ReqDoInvite(_inviteItem.m_inviteData.LeaderId, 1, action, _inviteItem.m_inviteData.InvType);
        }
        else
        {
            Singleton<TeamDataModel>.Instance.ReqDoInvite(_inviteItem.m_inviteData.LeaderId, 2, null, _inviteItem.m_inviteData.InvType);
        }
        // The timer is deleted and the popup disposed here, so once answered, the invite cannot be
        // answered again by the timer.
        TimerHeap.DelTimer(_timerID);
        _inviteItem.Dispose();
        _inviteItem = null;
    }

    private void OnCloseIniviteView()
    {
        OnIniviteCallBack(false);
    }
}

class TeamInviteItem : UIBaseView
{
    UILabel _contentLabel;
    GameObject _acceptObj;
    GameObject _cancelObj;

    public System.Action<bool> m_inviteCallBack
    {
        get;
        set;
    }

    public usercmd.RetTeamInvite m_inviteData
    {
        get;
        private set;
    }

    protected override void InitView()
    {
        base.InitView();

        _contentLabel = this._opLogicBase.GetComponent<UILabel>("Label_InviteContent");
        _acceptObj = _opLogicBase.GetGameObject("Button_Ok");
        _cancelObj = _opLogicBase.GetGameObject("Button_Cancel");
        UIEventListener.Get(_acceptObj).onClick = OnAccept;
        UIEventListener.Get(_cancelObj).onClick = OnCancel;
    }

    private void OnAccept(GameObject go)
    {
        // Accepting first leaves the battle UI, switches to the Login stage and unregisters the
        // microphone, then reports acceptance.
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleUI);
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login, null);
        Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Login);
        //取消麦克风
        MicPhoneCenter.instance.DegisterMic();
        if (m_inviteCallBack != null)
        {
            m_inviteCallBack(true);
        }
    }

    private void OnCancel(GameObject go)
    {
        if (m_inviteCallBack != null)
        {
            m_inviteCallBack(false);
        }
    }

    public override void Show(object arg = null)
    {
        base.Show(arg);

        // The argument must be a RetTeamInvite, since its InvName is read on the next line.
        m_inviteData = arg as usercmd.RetTeamInvite;
        _contentLabel.text = m_inviteData.InvName + "邀请你加入队伍?";
    }

    public override void Dispose()
    {
        // The callback is cleared before base disposal, so no click handled during teardown can
        // report an answer.
        m_inviteCallBack = null;
        base.Dispose();
    }
}
