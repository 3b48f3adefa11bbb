/*
 * Drives one skill button in the battle HUD. It loads a skill's config, icon and charge count,
 * turns clicks and shortcut events into a cast request, and shows the cooldown through a
 * CDComponent on the same object. ChangeSkill and RefreshSkill set which skill the slot holds.
 * OnSkillStartCD syncs cooldown and remaining charges from battle events, and the CDComponent end
 * callback OnCDEnd returns a charge. The shared state is _skillCfg plus _uintRemainSkillCount, and
 * the handlers that need a skill return early while _skillCfg is null.
 */
using UnityEngine;
using usercmd;

public class BattleSkillCtrlItem : UIBaseView
{

    UILabel _labelSkillName;
    UITexture _skillIcon;

    /// <summary>
    /// Slot number given by the owner. Shortcut events are matched against it, and only slot 1
    /// drives the cooldown timer from server data.
    /// </summary>
    int _skillIndex;
    SkillConfig _skillCfg;

    CDComponent _cdCompont;

    //禁用控制
    private GameObject _disableObj;
    /// <summary>
    /// Charges left for multi-cast skills. Server values set it, ClearSkillCD refills it to
    /// SkillCastCount, and OnCDEnd raises it by one up to that cap.
    /// </summary>
    private uint _uintRemainSkillCount;
    private UILabel _remainCountLabel;
    /// <summary>
    /// True when SkillCastCount exceeds 1, which lets OnCastSkill fire during cooldown while
    /// charges remain.
    /// </summary>
    private bool _blIsMutliCastSkill;
    private GameObject _remainCountObj;

    public BattleSkillCtrlItem(int index)
    {
        _skillIndex = index;
    }

    /// <summary>
    /// Reuses a CDComponent already on the button or adds one, then hooks OnCDEnd so each finished
    /// cooldown returns a charge.
    /// </summary>
    protected override void InitView()
    {
        _cdCompont = DisplayObject.GetComponent<CDComponent>();
        if (_cdCompont == null)
        {
            _cdCompont = DisplayObject.AddComponent<CDComponent>();
        }
        _cdCompont.m_callBack = OnCDEnd;

        _labelSkillName = _opLogicBase.GetComponent<UILabel>("SkillNameLabel");
        _skillIcon = _opLogicBase.GetComponent<UITexture>("Texture_skill");
        UIEventListener.Get(DisplayObject).onClick = OnCastSkill;
        _disableObj = _opLogicBase.GetGameObject("GameObj_Disable");

        _remainCountLabel = _opLogicBase.GetComponent<UILabel>("Label_SkillSum");
        _remainCountObj = _opLogicBase.GetGameObject("GameObj_SumBG");
        
    }

    protected override void AddEvent()
    {
		// Spectators get no cooldown or shortcut handling, so the listeners are registered only
		// outside WATCHING mode. RemoveEvent repeats the same check so adding and removing stay
		// paired.
		if( BattleDataModel.Instance.m_intBattleMode != BattleType.WATCHING )
		{
			EventDispatcher.Instance.AddEventListener(BattleEvent.Start_Skill_CD, OnSkillStartCD);
			EventDispatcher.Instance.AddEventListener(BattleEvent.ShortCut_CastSkill, OnShutCutCastSkill);
		}
    }

    protected override void RemoveEvent()
    {
		if( BattleDataModel.Instance.m_intBattleMode != BattleType.WATCHING )
		{
			EventDispatcher.Instance.RemoveEventListener(BattleEvent.Start_Skill_CD, OnSkillStartCD);
			EventDispatcher.Instance.RemoveEventListener(BattleEvent.ShortCut_CastSkill, OnShutCutCastSkill);
		}
    }

    public override void Show(object arg = null)
    {
        base.Show(arg);
        // Showing the slot clears the disable overlay, which otherwise blocks casting in
        // OnCastSkill.
        ChangeDisableStatu(false);
    }

    private void OnCDEnd()
    {
        // Example with SkillCastCount 3 and 1 charge left: the count becomes 2 and the label shows
        // 2. Because 2 is below 3, a new cooldown starts from 0 over SkillCDTime/1000. Once the
        // count reaches 3 the refill chain stops.
        _uintRemainSkillCount++;
        if (_uintRemainSkillCount > _skillCfg.SkillCastCount)
        { _uintRemainSkillCount = (uint)_skillCfg.SkillCastCount; }
        _remainCountLabel.text = _uintRemainSkillCount.ToString();
        if (_uintRemainSkillCount == _skillCfg.SkillCastCount)
        { return; }
        StartCDTime(0, _skillCfg.SkillCDTime / 1000);
    }

    public void ChangeDisableStatu(bool value)
    {
        _disableObj.SetActive(value);
    }

    private void OnShutCutCastSkill(BaseEvent e)
    {
        // Only shortcut events carrying this slot's index cast. Passing null is fine because
        // OnCastSkill does not use its GameObject parameter.
        var skillEvt = e as BattleEvent;
        if (skillEvt == null)
        {
            return;
        }
        if (skillEvt.m_skillIndex != _skillIndex)
        {
            return;
        }
        OnCastSkill(null);
    }

    /// <summary>
    /// 技能开始CD
    /// </summary>
    /// <param name="e"></param>
    private void OnSkillStartCD(BaseEvent e)
    {
        var skillEvt = e as BattleEvent;
        if (skillEvt == null)
        {
            return;
        }
        if (_skillCfg == null) 
        {
            return;
        }

        // Events for other skills are dropped by comparing the event's skill ID with the loaded
        // config.
        var skillTemID = (int)skillEvt.m_skillID;
        if (skillTemID != _skillCfg.Id)
        {
            return;
        }

        _uintRemainSkillCount = skillEvt.m_uintRemainSkillCount;

        // The point reached in the cooldown is config time minus the event's time, truncated by
        // integer division. With SkillCDTime 8000 and m_skillCDTime 3000 it is 5, against a total
        // of 8.
        var skillCDTime = (int)((_skillCfg.SkillCDTime - (long)skillEvt.m_skillCDTime) / 1000);

        // Only slot 1 touches the timer here. A running cooldown is repositioned with SetCurrent
        // instead of being restarted.
        if (_skillIndex == 1)
        {
            if (!_cdCompont.IsInCDStatus)
            {
                StartCDTime(skillCDTime, _skillCfg.SkillCDTime / 1000);
            }
            else
            {
                _cdCompont.SetCurrent(skillCDTime);
            }
        }
        if (_skillCfg.SkillCastCount > 1)
        {
            _remainCountLabel.text = _uintRemainSkillCount.ToString();
        }
    }

    /// <summary>
    /// A null message empties the slot. Otherwise the slot loads the skill and takes the remaining
    /// charges. It then starts or repositions the cooldown when it is slot 1 and CD is above 0, and
    /// ends any cooldown in every other case.
    /// </summary>
    public void ChangeSkill(MsgSkill value)
    {
        if (value == null)
        {
            RefreshSkill(0);
            return;
        }
        RefreshSkill((int)value.SkillId);
        _uintRemainSkillCount = value.RemainSkillCount;
        if (_skillIndex == 1 && value.CD > 0)
        {
            var skillTime = (int)((_skillCfg.SkillCDTime - (long)value.CD) / 1000);
            if (!_cdCompont.IsInCDStatus)
            {
                StartCDTime(skillTime, _skillCfg.SkillCDTime / 1000);
            }
            else
            {
                _cdCompont.SetCurrent(skillTime);
            }
        }
        else
        {
            _cdCompont.EndCD();
        }
        if (_skillCfg.SkillCastCount > 1)
        {
            _remainCountLabel.text = _uintRemainSkillCount.ToString();
        }
    }

    void StartCDTime(int currTime, int totalTime)
    {
        _cdCompont.StartCD(currTime, totalTime);
    }

    public void RefreshSkill(int skillID)
    {
        if (skillID == 0)
        {
            _remainCountLabel.gameObject.SetActive(false);
            _remainCountObj.SetActive(false);
            _labelSkillName.text = string.Empty;
            _skillIcon.mainTexture = null;
            _skillCfg = null;
            ClearSkillCD();
            return;
        }

        DisplayObject.SetActive(true);
        // If the same skill is already loaded, the icon and labels are kept and only the display
        // object has been re-enabled.
        if (_skillCfg != null && _skillCfg.Id == skillID)
        {
            return;
        }
        _skillCfg = SkillConfig.Get(skillID);
        // The icon texture is looked up by the config's icon name with "_1" appended.
        _skillIcon.mainTexture = GameResMgr.Instance.GetTextureByName(_skillCfg.SkillIcon + "_1");
        _labelSkillName.text = string.Empty;

        _blIsMutliCastSkill = _skillCfg.SkillCastCount > 1;
        _remainCountLabel.gameObject.SetActive(_blIsMutliCastSkill);
        _remainCountObj.SetActive(_blIsMutliCastSkill);
        // The count label starts at the full SkillCastCount whenever a different skill is loaded.
        _remainCountLabel.text = _skillCfg.SkillCastCount.ToString();
    }

    /// <summary>
    /// Ends the cooldown even when no skill is loaded. If one is loaded, it also refills charges to
    /// SkillCastCount and clears the disable overlay.
    /// </summary>
    public void ClearSkillCD()
    {
        if (_cdCompont != null)
        {
            _cdCompont.EndCD();
        }
        if (_skillCfg == null)
        {
            return;
        }
        _uintRemainSkillCount = (uint)_skillCfg.SkillCastCount;
        if (_skillCfg.SkillCastCount > 1)
        {
            _remainCountLabel.text = _uintRemainSkillCount.ToString();
        }
        ChangeDisableStatu(false);
    }

    void OnCastSkill(GameObject go)
    {
        if (_skillCfg == null)
        {
            return;
        }
        // During cooldown, only a multi-cast skill with at least one charge may still be cast.
        // Single-cast skills wait until the timer ends.
        if (_cdCompont.IsInCDStatus) 
        {
            if (!_blIsMutliCastSkill)
            {
                return;
            }
            if (_uintRemainSkillCount ==0)
            {
                return;
            }
        }
        if (_disableObj.activeInHierarchy)
        {
            return;
        }

        var hero = PlayerMgr.Instance.m_hero;
        if (hero == null || !hero.m_blIsLoadFinished)
        {
            return;
        }
        // The behavior tree decides whether the hero's current action may be interrupted by a
        // cast.
        if (!hero.BHTreeMgr.CheckSkillCanCancel())
        {
            //技能不能取消情况(不世眠,没有死亡,设定了技能不可被取消)
            return;
        }
        // Position and facing are sent as integers scaled by 100 and truncated: x 1.237 becomes
        // 123, and a facing of -0.5 becomes -50.
        var vectX = (int)(hero.position.x * 100);
        var vectZ = (int)(hero.position.z * 100);
		var dirX = (int)(hero.forward.x * 100);
		var dirZ = (int)(hero.forward.z * 100);
		// The sent direction switches from facing to m_vectModifyMoveDir in two cases. The first
		// is when the hero is on a flow path node and m_vectNormalMoveDir is non-zero. The second
		// is when the hero is not on such a node and IsMoving is set.
		if (hero.m_astarNode != null && hero.m_astarNode.IsFlow)
		{
			if (!MathUtil.IsZero(hero.BHTreeData.m_vectNormalMoveDir))
			{
				dirX = (int)(hero.BHTreeData.m_vectModifyMoveDir.x * 100);
				dirZ = (int)(hero.BHTreeData.m_vectModifyMoveDir.z * 100);
			}
		}
		else
		{
			if (hero.BHTreeData.IsMoving)
			{
				dirX = (int)(hero.BHTreeData.m_vectModifyMoveDir.x * 100);
				dirZ = (int)(hero.BHTreeData.m_vectModifyMoveDir.z * 100);
			}
		}

        // BombMgr picks the target index from the skill config, and OnGetFourDir derives the way
        // value from the scaled direction. Both go into the cast request.
        var index = Singleton<BombMgr>.Instance.OnCheckSelectBombAndPush(_skillCfg);
        var way = MathInterface.Instance.OnGetFourDir(dirX, dirZ);
        Debuger.LogWarning("[BattleSkillCtrlItem.OnCastSkill() => 客户端释放技能,技能ID:" + _skillCfg.Id + ", way = " + way + ", vectX:" + dirX + ", vectZ:" + dirZ + ", currX:" + vectX + ", currZ:" + vectZ + ", tarid:" + index + "]");
        NetworkUpdater.instance.ReqCastSkill((uint)_skillCfg.Id, dirX, dirZ, vectX, vectZ, (int)index, way);
    }

    
}
