/*
 * Death screen shown while the local hero waits to come back. ShowUI restores the panel's widgets,
 * fills the kill and survival text from the death message and starts two one-second timers: one
 * shows the remaining battle time, the other counts down to an automatic continue. The player can
 * continue, return to the lobby, or open the battle-ready screen to change skills. Changing skills
 * hides this panel by moving it off-screen until that screen closes. CloseUI restores the position
 * and isFilm value saved in Init, stops both timers and closes the screens opened from here.
 */
using UnityEngine;

public class HeroDeadPanel : Pop_HeroDeadPanel
{
    private uint _timerID;
    private uint _timerPlayOnID;
    private Vector3 OldPos = Vector3.zero;
    /// <summary>
    /// Sprite names and sizes share indices, and the countdown picks the entry at its seconds value
    /// modulo 4.
    /// </summary>
    private string[] countdownpics = new string[] { "go", "One", "Two", "Three" };
    private Vector2[] countdownpicssize = new Vector2[] { new Vector2(354f, 180f), new Vector2(110f, 154f), new Vector2(110f, 154f), new Vector2(110f, 154f) };
    private bool oldFilm=false;
    private GameObject _FuhuoTip;

    public HeroDeadPanel() { }

    public override void Init()
    {
        base.Init();
        UIEventListener.Get(Button_PlayOn).onClick = OnPlayOnClicked;
        UIEventListener.Get(Button_Share).onClick = OnShareClicked;
        UIEventListener.Get(Button_Return).onClick = OnReturnLogin;
        UIEventListener.Get(_changeSkillObj).onClick = OnChangeSkill;
        // Saved once so that CloseUI and the skill-change callback can undo the off-screen move,
        // and so that isFilm can be restored.
        OldPos = m_gameobj.transform.localPosition;
        oldFilm = isFilm;
        _FuhuoTip = m_gameobj.transform.FindChild("Fuhuo").gameObject;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName);
        SwitchUI();
        usercmd.DeathBox deathInfo = Singleton<BattleDataModel>.Instance.m_msgDeath;
        Label_KillMessage.text = "[a0bdff]你被[-][cbdef7][u]" + deathInfo.killName + "[/u][-][a0bdff]炸死了!";
        Label_Survival.text = "存活时间: " + QQMath.GetCountTime(deathInfo.LiveTime);
        Label_Died.text = "死亡数: " + deathInfo.DeadNum.ToString();
        Label_kill.text = "击杀数: " + deathInfo.KillNum.ToString();
        // A nonzero id means a timer is running. Deleting it first keeps a repeated ShowUI from
        // stacking timers.
        if (_timerID > 0) TimerHeap.DelTimer(_timerID);
        _timerID = TimerHeap.AddTimer(0, 1000, OnUpdateTime);

        if (_timerPlayOnID > 0) TimerHeap.DelTimer(_timerPlayOnID);

        UILabel PlayOnTime = Button_PlayOn.GetComponentInChildren<UILabel>();
        int tTime;
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.TEAM)
            tTime = 20;
        else tTime = 20;
        _timerPlayOnID = TimerHeap.AddTimer(0, 1000, delegate()
        {
            // Example: tTime 20 shows index 0, "go", then 19 shows Three, 18 shows Two and 17
            // shows One. After 0 has been shown, the next tick finds -1 and continues
            // automatically.
            if (tTime < 0)
                OnPlayOnClicked(Button_PlayOn);
            else
            {
                PlayOnTime.text = string.Format("继续比赛({0})", tTime);
                int pingan = tTime % 4;
                DeadCountdown.spriteName = countdownpics[pingan];
                DeadCountdown.width = (int)countdownpicssize[pingan].x;
                DeadCountdown.height = (int)countdownpicssize[pingan].y;
                tTime--;
            }
        });
    }

    private void OnChangeSkill(GameObject go)
    {
        isFilm = true;
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.BattleReady, BattleReadyOpenType.HeroDead);
        // The panel is moved to y 3000 instead of being closed, so its timers keep running while
        // the battle-ready screen is open.
        m_gameobj.transform.localPosition = new Vector3(0, 3000, 0);
        BattleReadyPanel readyUI = Singleton<UIManager>.Instance.GetUI(GamePanelResName.BattleReady) as BattleReadyPanel;
        System.Action OnCloseCallFun = () => 
        {
            readyUI.CloseUI();
            readyUI = null;
            m_gameobj.transform.localPosition = OldPos;
        };
        readyUI.OnCloseCallFun = OnCloseCallFun;
    }

    private void HeroDeathTip()
    {
        _FuhuoTip.SetActive(false);
        _FuhuoTip.transform.position = UIUtil.Scene2NGUI(Singleton<PlayerMgr>.Instance.m_hero.m_rebornPos);
    }

    /// <summary>刷新游戏时间 </summary>
    private void OnUpdateTime()
    {
        Label_Time.text = QQMath.GetCountTime(Singleton<BattleDataModel>.Instance.GetLastTime());
    }

    public override void CloseUI()
    {
        // Position and isFilm are restored before the base close runs.
        if (m_gameobj != null) m_gameobj.transform.localPosition = OldPos;
        isFilm = oldFilm;
        base.CloseUI();
        if (_timerID > 0) TimerHeap.DelTimer(_timerID);
        if (_timerPlayOnID > 0) TimerHeap.DelTimer(_timerPlayOnID);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleReady);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.MsgBoxPanel);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SkillIntro);
    }

    /// <summary>继续游戏按钮处理</summary>
    private void OnPlayOnClicked(GameObject go)
    {
        // Requests a respawn for the stored career id and closes this panel through UIManager.
        NetworkUpdater.instance.ReqPlayerReLife(LocalDataManager.CarrerId);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.HeroDead);
    }

    private void OnShareClicked(GameObject go)
    {
    }

    public static void ShowFightingExitTips()
    {
        // Leaves the battle: closes the death, team prompt and battle screens, shows login,
        // switches the stage machine to Login and deregisters the microphone.
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.HeroDead);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.TeamPromptPanel);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleUI);
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login);
        Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Login);
        MicPhoneCenter.instance.DegisterMic();
    }

    /// <summary>返回大厅按钮处理</summary>  
    private void OnReturnLogin(GameObject go)
    {
        // isFilm is true only while the exit call runs.
        isFilm = true;
        ShowFightingExitTips();
        isFilm = oldFilm;
    }

    private void SwitchUI()
    {
        string[] ShowitemList = { "HeroDead_Bg", "Label_KillMessage", "Label_KillMessage", "Button_Return", "Button_PlayOn", "RemainingTimeBG", "Button_Ready" };
        string[] HideitemList = { "DeadCountdown" };
        foreach (string item in ShowitemList)
        {
            // Transform.Find returns null for a missing child, so every listed name must exist
            // under the panel root.
            m_gameobj.transform.Find(item).gameObject.SetActive(true);
        }
        foreach (string item in HideitemList)
        {
            m_gameobj.transform.Find(item).gameObject.SetActive(false);
        }
    }
}
