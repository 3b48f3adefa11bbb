/*
 * The player's own character. It adds client-only behaviour on top of Player: start-up effects,
 * bomb requests sent to the server, and battle events for the UI. Deaths are handled in two
 * stages. If a death arrives before loading has finished, only the BDead flag is recorded.
 * CheckDead then acts on that flag when the avatar completes, and in watching mode it marks the
 * character dead rather than asking for a revive.
 */
using UnityEngine;
using LaunchInfo;
using Msg.ClientMessage;

/// <summary>
/// 自己角色
/// </summary>
public class Hero : Player
{
    protected GameObject _objArrow;

    public Hero(UnitType type) : base(type)
    {

    }

    protected override void CheckDead()
    {
        if (m_playerModelData.m_playerData.BDead)
        {
            // A player who is taking part asks the server to revive at once; a spectator only
            // marks the character dead.
            if (Singleton<BattleDataModel>.Instance.m_intBattleMode != BattleType.WATCHING)
                NetworkUpdater.instance.ReqPlayerReLife(LocalDataManager.CarrerId);
            else {
                _bhTreeData.SetDead();
            }
        }
    }

    protected override void OnAvatarComplete()
    {
        base.OnAvatarComplete();
        // A persistent glow under the character, whose rotation Update keeps matching the model,
        // and a start-up effect that lasts 2.5 seconds.
        _objArrow = Singleton<EffectManager>.Instance.Add(transform, "pop_glow", EffectType.Non).m_ObjEffect;
        Singleton<EffectManager>.Instance.Add(transform, "pop_kaichang", EffectType.Time, 2.5f);

		uint tname = this.m_playerModelData.m_playerData.tname;
		// The grid-tip marker is created only when tname is 0, and only once.
		if (tname==0 && _objGridTip == null) {
			_objGridTip = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("p_fx_tishibox2");
			_objGridTip.transform.parent = transform;
			UpdateGridTip(transform.position);
		}
	}

    public void ReqBomb()
    {
        // No bomb request is sent while the character flies with a bullet or is dead. The position
        // goes to the server in hundredths.
        if (m_UnitBindBulletState == UnitBindBulletState.Flying) {
            return;
        }
        if (BHTreeData == null || BHTreeData.m_blIsDead)
        {
            return;
        }

        int x = (int)(position.x * 100);
        int z = (int)(position.z * 100);
        NetworkUpdater.instance.ReqMsgBombAdd(x, z);
    }

    public override void CastSkill(uint skillID, uint skillCD,uint RemainSkillCount)
    {
        base.CastSkill(skillID, skillCD, RemainSkillCount);

        BattleEvent evt = new BattleEvent(BattleEvent.Start_Skill_CD);
        evt.m_skillCDTime = skillCD;
        evt.m_skillID = skillID;
        evt.m_uintRemainSkillCount = RemainSkillCount;
        EventDispatcher.Instance.DispatchEvent(evt);
    }

    public override void OnDeath(uint killerID)
    {
        this.m_continueKillCount = 0;
        // Not loaded yet: records the death so CheckDead can handle it once the avatar is
        // complete.
        if (!m_blIsLoadFinished)
        {
            m_playerModelData.m_playerData.BDead = true;
            return;
        }

        BHTreeData.SetDead();

        // Spectators see the dead state, but no Hero_Death event is sent and the trail stays.
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING)
        {
            return;
        }

        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_Death));

        ClearTuowei();
    }

    public void ShowHideArrow(bool show)
    {
    }

    public override void ShowHelpStatu(bool value)
    {
        base.ShowHelpStatu(value);

        BattleEvent evt = new BattleEvent(BattleEvent.HERO_ONDETENTION_STATU);
        evt.m_blIsOnDetention = value;
        EventDispatcher.Instance.DispatchEvent(evt);
    }

    public override bool IsSameTeamWithHero()
    {
        return true;
    }
    public override void Update()
    {
        base.Update();
        if (_objArrow != null && _resModel != null) {
            _objArrow.transform.localRotation = _resModel.transform.localRotation;
        }
    }
}
