/*
 * Builds the battle control HUD: two skill slots bound to Button_skill1 and Button_skill2, a bomb
 * push button, a joystick, and join and exit buttons meant for spectators. Show chooses between
 * the spectator layout and the player layout. In the player layout it loads the chosen skill into
 * slot 1 and empties slot 2. Battle events route skill changes to the slots by SourceType and
 * toggle the disable overlays during detention. Hide clears both cooldowns.
 */
using UnityEngine;
using usercmd;

public class BattleOperateView : UIBaseView
{   
    BattleSkillCtrlItem _skill1Item;
    BattleSkillCtrlItem _skill2Item;

    GameObject _pushBombBtn;
    //加入战局，观众适用
    GameObject _joinMathBtn;
    //退出练习赛
    GameObject _exitMathBtn;

    //禁用推送炸弹
    private GameObject _pushDisableObj;

    public BattleOperateView()
        : base("UI/Operate/Main/OperateBase", UILayer.OperateUI)
    {
    }

    protected override void InitView()
    {
        _skill1Item = new BattleSkillCtrlItem(1);
        _skill1Item.SetDisplayObject(_opLogicBase.GetGameObject("Button_skill1"));

        _skill2Item = new BattleSkillCtrlItem(2);
        _skill2Item.SetDisplayObject(_opLogicBase.GetGameObject("Button_skill2"));

        _pushBombBtn = _opLogicBase.GetGameObject("Button_Release");
        _joinMathBtn = _opLogicBase.GetGameObject("Button_Play");
        _exitMathBtn = _opLogicBase.GetGameObject("Button_Exit");
        _pushDisableObj = _opLogicBase.GetGameObject("GameObj_ReleaseDisable");

        UIEventListener.Get(_pushBombBtn).onClick = OnPushBomb;
        UIEventListener.Get(_joinMathBtn).onClick = OnJoinMath;
        UIEventListener.Get(_exitMathBtn).onClick = OnExitWath;
        InitJoyStick();
    }

    //加入战局
    private void OnJoinMath(GameObject go)
    {
        // Novices may not join a watched match. Otherwise a login is sent with JOIN and the
        // watched player's UID.
        if(UserInfoModel.Instance.isNovice)
        {
            PopMessageItemMgr.Instance.ShowMsg("需要完成全部练习赛", PopType.Common);
            return;
        }
        NetworkUpdater.instance.login(LocalDataManager.PlayerName, BattleType.JOIN, BattleDataModel.Instance.m_ulongWatchUID, 0, false);
    }

    private void OnExitWath(GameObject go)
    {
        UIManager.Instance.ShowUI(GamePanelResName.Login);
        UIManager.Instance.CloseUI(GamePanelResName.BattleUI);
        // Leaving a spectated match opens the Login UI, closes the battle UI and moves the stage
        // machine to Login.
        GameStageMachine.Instance.ChangeStage(GameStageMachine.StageType.Login);
    }
    private void InitJoyStick()
    {
        GameObject maskObj = _opLogicBase.GetGameObject("Mask");
        GameObject touchCtrlObj = _opLogicBase.GetGameObject("TouchControl");
        GameObject stickObj = _opLogicBase.GetGameObject("Stick");

        // The joystick scripts are attached at runtime: JoyStickMgr goes on the mask and JoyStick
        // on the touch area.
        JoyStickMgr skickMgr = maskObj.AddComponent<JoyStickMgr>();
        skickMgr.joystick = touchCtrlObj.AddComponent<JoyStick>();
    }

    private void OnPushBomb(GameObject go)
    {
        // The push overlay is raised during detention, so a press while it is active is ignored.
        if (_pushDisableObj.activeInHierarchy)
        {
            return;
        }
        if (PlayerMgr.Instance.m_hero != null) { PlayerMgr.Instance.m_hero.ReqBomb(); }
    }

    #region Skill
    private void OnChangeSkill(BaseEvent e)
    {
        var battleEvt = e as BattleEvent;
        if (battleEvt == null)
        {
            return;
        }
        var skillRet = battleEvt.m_msgChangeSkillRet;
        // A list of more than two skills is rejected outright. An empty list leaves both slots
        // unchanged.
        if (skillRet == null || skillRet.skills == null || skillRet.skills.Count > 2) {
            return;
        }
        var len = skillRet.skills.Count;
        for (var i = 0; i < len; i++)
        {
            var skill = skillRet.skills[i];
            // SourceType 0 feeds slot 1 and SourceType 1 feeds slot 2; other values are ignored.
            if (skill.SourceType == 0)
            {
                _skill1Item.ChangeSkill(skill);
            }
            else if (skill.SourceType == 1)
            {
                _skill2Item.ChangeSkill(skill);
            }
        }
        // With a single entry, slot 2 is emptied after the loop regardless of that entry's
        // SourceType.
        if (len == 1)
        {
            _skill2Item.ChangeSkill(null);
        }
    }
    #endregion

	#region EventHandle
	protected override void AddEvent()
	{
		EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_Death, OnHeroDeath);
		EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_Defensive, OnHeroDefensive);
        EventDispatcher.Instance.AddEventListener(BattleEvent.HERO_ONDETENTION_STATU, OnHeroDetentionChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.HERO_CHANGE_SKILL, OnChangeSkill);
    }

	protected override void RemoveEvent()
	{
		EventDispatcher.Instance.RemoveEventListener(BattleEvent.Hero_Death, OnHeroDeath);
		EventDispatcher.Instance.RemoveEventListener(BattleEvent.Hero_Defensive, OnHeroDefensive);
        EventDispatcher.Instance.RemoveEventListener(BattleEvent.HERO_ONDETENTION_STATU, OnHeroDetentionChange);
        EventDispatcher.Instance.RemoveEventListener(BattleEvent.HERO_CHANGE_SKILL, OnChangeSkill);
    }

    private void OnHeroDetentionChange(BaseEvent e)
    {
        var heroEvent = e as BattleEvent;
        if (heroEvent == null)
        {
            return;
        }
        // Detention raises the disable overlay on both skills and on the push button. OnCastSkill
        // and OnPushBomb refuse input while it is active.
        _skill1Item.ChangeDisableStatu(heroEvent.m_blIsOnDetention);
        _skill2Item.ChangeDisableStatu(heroEvent.m_blIsOnDetention);
        _pushDisableObj.SetActive(heroEvent.m_blIsOnDetention);
    }

    private void OnHeroDefensive(BaseEvent e)
    {
        var heroEvent = e as BattleEvent;
        if (heroEvent == null)
        {
            return;
        }
    }
    /// <summary>
    /// Hiding resets cooldowns and charges and drops the push overlay, so the next Show starts
    /// clean.
    /// </summary>
    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        if (_skill1Item != null)
        {
            _skill1Item.ClearSkillCD();
        }
        if (_skill2Item != null)
        {
            _skill2Item.ClearSkillCD();
        }
        _pushDisableObj.SetActive(false);
    }

    void OnHeroDeath(BaseEvent evt)
    {
    }
    #endregion

    public override void Show(object arg = null)
    {
        base.Show(arg);

		// Spectators see only the join and exit buttons; the skill slots and push button are
		// hidden. The activeSelf checks skip SetActive calls that would change nothing.
		if (BattleDataModel.Instance.m_intBattleMode == BattleType.WATCHING)
		{
			_skill1Item.Hide();
			_skill2Item.Hide();
			if ( !_exitMathBtn.activeSelf )
			{
				_exitMathBtn.SetActive(true);
			}
			if( !_joinMathBtn.activeSelf )
			{
				_joinMathBtn.SetActive(true);
			}
			if (_pushBombBtn.activeSelf) { _pushBombBtn.SetActive(false); }

			return;
		}

        _skill1Item.Show();
        _skill2Item.Show();
        if (!_pushBombBtn.activeSelf) { _pushBombBtn.SetActive(true); }
		if (_exitMathBtn.activeSelf)
		{
			_exitMathBtn.SetActive(false);
		}
		if(_joinMathBtn.activeSelf)
		{
			_joinMathBtn.SetActive(false);
		}
        // Slot 1 gets the locally chosen skill. Slot 2 starts empty until a change-skill event
        // fills it.
        _skill1Item.RefreshSkill(LocalDataManager.Skill);
        _skill2Item.RefreshSkill(0);
    }
}
