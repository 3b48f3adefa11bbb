/*
 * Represents a networked player character built on Fighter. InitData copies server data into the
 * position, collision circle and id, then asks AvatarManager for a model keyed by player id and
 * career. The model callback attaches the model, replays buffs and adds a grid marker for
 * teammates. InitShowData takes a lighter display-only path that skips InitBase and hands the
 * player to a one-shot callback. Death and relife messages that arrive before the model loads only
 * set the BDead flag. After loading, they drive the behavior tree, kill messages, the respawn
 * position and an avatar rebuild when the career changes.
 */
using System;
using UnityEngine;
using BehaviorLibrary;
using usercmd;
using ARPG.Resource;
using System.Collections.Generic;
using ARPG.Common;
/// <summary>
/// 玩家对象.
/// </summary>
public class Player : Fighter
{
    public static readonly string Dummy_Link = "Dummy_link";
    /// <summary>
    /// Assigned by InitData or InitShowData before anything else reads it, because InitBase, the
    /// avatar callbacks and the team checks all dereference it.
    /// </summary>
    public PlayerDataModel m_playerModelData { get; protected set; }
    /// <summary>
    /// One-shot callback for InitShowData. OnShowAvatarLoadBack invokes it and then clears it.
    /// </summary>
    public Action<Player> _fininshedLoad;
    public Vector3 m_rebornPos;          //真人死亡重生点
    /// <summary>
    /// Reset to zero in OnDeath.
    /// </summary>
    public uint m_continueKillCount { get; set; }//连续击杀数量
    public bool m_blShowHelp { get; private set; }
    /// <summary>
    /// Career id used in the avatar key. CheckReloadAvatar compares the relife career against it to
    /// decide whether to rebuild the model.
    /// </summary>
    protected int _career;//职业Id

    /// <summary>
    /// Created at most once in OnAvatarComplete, only for the hero's teammates, and repositioned
    /// every Update.
    /// </summary>
    protected GameObject _objGridTip;//格子提示

    /// <summary>
    /// Id of the timer started in OnRelife. The timer callback deletes itself through this id.
    /// </summary>
    private uint DayTimeid;//头像出来后，再刷魂的时间点
    protected GameObject pop_SoulEffect;
    protected TrailRenderer TrendSoul;//拖尾

    public Player(UnitType type)
        : base(type)
    {
        m_blShowHelp = false;
    }

    #region 角色相关数据初始化

    /// <summary>
    /// Needs m_playerModelData set. Server positions are integers scaled by 100, so Realposx 1250
    /// and Realposz -300 give a born position of (12.5, 0, -3).
    /// </summary>
    protected override void InitBase()
    {
        base.InitBase();
        float bornX = m_playerModelData.m_playerData.Realposx * 1.0f / 100;
        float bornZ = m_playerModelData.m_playerData.Realposz * 1.0f / 100;
        m_bornPosition = new Vector3(bornX, 0, bornZ);
        //转身和出生点
        _modelContainer.name = m_playerModelData.m_playerData.name;
        _modelContainer.layer = Const.Layer_Unit;

        // Collision circle of radius 0.4 centered on the born point. OnRelife moves its center
        // with the unit.
        m_circle = new Circle();
        m_circle.m_vec3Center = m_bornPosition;
        m_circle.m_fRadius = 0.4f;
        _uid = m_playerModelData.m_playerData.Id;
    }

    /// <summary>
    /// Leaves the player uninitialized when the role config is missing. A zero career is only
    /// logged, and initialization continues with it.
    /// </summary>
    public override void InitData<T>(T arg)
    {
        m_playerModelData = arg as PlayerDataModel;

        if (m_playerModelData.m_roleCfg == null)
        {
            Debuger.LogWarning("[Player.InitData() => 玩家uid:" + m_playerModelData.m_playerData.Uid + ", 配置数据为空，无法初始化!!!]");
            return;
        }

        _career = m_playerModelData.m_nCarrerID;

        if (_career == 0)
        {
            Debug.LogError("server career invalid:" + _career);
        }

        InitBase();

        List<string> args = new List<string>();
        args.Add(m_playerModelData.m_playerData.Id.ToString());
        args.Add(_career.ToString());
        // The avatar key is [player id, career]. OnAvatarLoadBack finishes the setup when the
        // model arrives.
        _avatar = AvatarManager.Instance.Create(args, OnAvatarLoadBack);
    }

    /// <summary>
    /// Display-only setup with no InitBase, so there is no born position or collision circle. The
    /// container is reparented under parent, and the career comes from the raw message instead of
    /// m_nCarrerID.
    /// </summary>
    public void InitShowData<T>(T arg, Transform parent, Action<Player> call)
    {
        _fininshedLoad = call;
        m_playerModelData = arg as PlayerDataModel;
        if (m_playerModelData.m_roleCfg == null)
        {
            Debuger.LogWarning("[Player.InitData() => 玩家uid:" + m_playerModelData.m_playerData.Uid + ", 配置数据为空，无法初始化!!!]");
            return;
        }
        _modelContainer.name = m_playerModelData.m_roleCfg.Name;
        _modelContainer.transform.parent = parent;

        List<string> args = new List<string>();
        args.Add(m_playerModelData.m_playerData.Id.ToString());
        args.Add(m_playerModelData.m_playerData.Carrer.ToString());
        _avatar = AvatarManager.Instance.Create(args, OnShowAvatarLoadBack);
    }

    /// <summary>
    /// Attaches the model like OnAvatarLoadBack, but moves the hierarchy to the show layer and
    /// skips OnAvatarComplete, so no buffs or grid marker are added.
    /// </summary>
    protected void OnShowAvatarLoadBack(GameObject go)
    {
        if (go == null)
        {
            Debuger.LogWarning("[Player.OnAvatarLoadBack() => avatar返回的显示对象为null]");
            return;
        }
        _resModel = go;
        _mainBodyObj = go;
        AddResModelToContainer(m_playerModelData.m_roleCfg.Scale, 1);
        _animator = _resModel.GetComponent<Animator>();
        _resModel.transform.localEulerAngles = Singleton<SceneInterface>.Instance.MoveWayToVec3(Way.DEFAULT_MOVE_WAY_FRONT);
        _decQua = _resModel.transform.rotation;
        ObjectUtil.SetLayer(_transform, Const.Layer_Show);//设置层级   
        Singleton<SceneInterface>.Instance.ChangeShader(transform, "Toon/Basic", m_playerModelData.m_roleCfg.Color);
        if (_fininshedLoad != null)
        {
            _fininshedLoad(this);
            _fininshedLoad = null;
        }
    }
    ///<summary>
    /// 添加资源到资源容器中
    /// </summary>
    protected virtual void OnAvatarLoadBack(GameObject go)
    {
        if (go == null)
        {
            Debuger.LogWarning("[Player.OnAvatarLoadBack() => avatar返回的显示对象为null]");
            return;
        }
        _resModel = go;
        _mainBodyObj = go;
        // AddResModelToContainer also marks the unit loaded. That switches OnDeath and OnRelife
        // from flag-only handling to full handling.
        AddResModelToContainer(m_playerModelData.m_roleCfg.Scale, 1);
        _animator = _resModel.GetComponent<Animator>();
        _resModel.transform.localEulerAngles = Singleton<SceneInterface>.Instance.MoveWayToVec3(Way.DEFAULT_MOVE_WAY_FRONT);
        _decQua = _resModel.transform.rotation;

        // OnAvatarComplete runs before the shader change and RefreshSoul.
        OnAvatarComplete();
        Singleton<SceneInterface>.Instance.ChangeShader(transform, "Toon/Basic", m_playerModelData.m_roleCfg.Color);
        RefreshSoul();
    }

    /// <summary>
    /// Drops every cached renderer that lies under parent from each material cache entry, then
    /// refreshes the soul display.
    /// </summary>
    protected void RuleOutMaterial(Transform parent)
    {
        if (m_dicCachedMats != null && m_dicCachedMats.Count != 0)
        {
            foreach (string key in m_dicCachedMats.Keys)
            {
                // The renderers are copied into a list first, because removing entries while
                // enumerating the live key collection would break the enumeration.
                List<SkinnedMeshRenderer> renderers = new List<SkinnedMeshRenderer>(m_dicCachedMats[key].Keys);
                foreach (SkinnedMeshRenderer renderer in renderers)
                {
                    if (renderer.transform.IsChildOf(parent))
                    {
                        m_dicCachedMats[key].Remove(renderer);
                    }
                }
            }
        }
        RefreshSoul();
    }

    protected override void OnAvatarComplete()
    {
        base.OnAvatarComplete();

        // Called with false here and with true in OnAvatarReloadBack.
        SaveCharacterCachedMat(false);

        // Buffs already in the server snapshot are replayed into the buff manager once the model
        // exists.
        List<MsgStartBuff> buffLst = m_playerModelData.m_playerData.Buffs;
        if (buffLst.Count > 0)
        {
            for (int i = 0; i < buffLst.Count; i++)
            {
                m_buffMgr.OnAddBuff(buffLst[i]);
            }
        }
        CollisionCheckMgr.Instance.OnClearCollider(_resModel);
        CollisionCheckMgr.Instance.OnClearCollider(_objShadow);
        uint Team = m_playerModelData.m_playerData.tname;
        // The marker is only for players on a nonzero team that matches the hero's team. The null
        // check keeps it to one instance.
        if (Team != GlobalDefine.DefineUtil.UINT_ZERO)
             if(PlayerMgr.HeroTeamID == Team)
                if (_objGridTip==null)
                {
                    _objGridTip = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("p_fx_tishibox2", false);
                    _objGridTip.transform.parent = this.transform;
                    UpdateGridTip(transform.position);
                }
    }
    ///<summary>
    /// 初始化显示状态
    /// </summary>
    protected override void InitNameBar()
    {
        // Any earlier name bar is destroyed so that repeated calls do not stack bars.
        if (_nameBar != null)
        {
            GameObject.Destroy(_nameBar);
        }
        string nameStr;
        Color nameColor;
        uint teamId = m_playerModelData.m_playerData.tname;
        // Team 0 means no team and gives a plain white name. Otherwise the localized team label is
        // prefixed, and the name is green for the hero's team and red for others.
        if (teamId == 0)
        {
            nameStr = m_playerModelData.m_playerData.name;
            nameColor = Color.white;
        }
        else
        {
            nameStr = "[" + LanguageManager.GetLanguage(teamId.ToString()) + "] " + m_playerModelData.m_playerData.name;
            if (PlayerMgr.HeroTeamID == teamId)
            {
                nameColor = Color.green;
            }
            else
            {
                nameColor = Color.red;
            }
         }
        _nameBar = NamebarTool.CreateNameBar(nameStr, transform, nameColor);
        _nameBarTool = _nameBar.GetComponent<NamebarTool>();
    }

    /// <summary>
    /// Applies a death that OnDeath recorded while the model was still loading.
    /// </summary>
    protected override void CheckDead()
    {
        if (m_playerModelData.m_playerData.BDead)
        {
            _bhTreeData.SetDead();
        }
    }

    #endregion

    #region 角色行为

    /// <summary>
    /// Left empty so Dispose does not hand the model to GameUnitResPool, because player models come
    /// from AvatarManager.
    /// </summary>
    protected override void ReturnResToPool()
    {
    }

    /// <summary>
    /// Uses the avatar object's rotation rather than ResModelTransform. It reads identity and
    /// ignores writes until the avatar has loaded.
    /// </summary>
    public override Quaternion rotation
    {
        get
        {
            if (_mainBodyObj == null) return Quaternion.identity;
            return _mainBodyObj.transform.rotation;
        }
        set
        {
            if (_mainBodyObj == null) return;
            _mainBodyObj.transform.rotation = value;
        }
    }

    public virtual void CastSkill(uint skillID, uint skillCD, uint RemainSkillCount = 0)
    {
        var skillConfig = SkillConfig.Get((int)skillID);
        if (skillConfig == null)
        {
            Debuger.LogWarning("[Player.CastSkill() => 角色释放技能，但技能ID:" + skillID + "配置找不到...]");
            return;
        }
        BHTreeData.SetSkillData(skillID);
        // Skipped for an empty name and for the literal text "null". Otherwise the effect appears
        // after SkillEffectPreTime.
        if (!string.IsNullOrEmpty(skillConfig.SkillEffectName) && !skillConfig.SkillEffectName.Equals("null"))
        {
            Singleton<EffectManager>.Instance.AddDeleyShowEffect(transform, skillConfig.SkillEffectName, EffectType.Non, skillConfig.SkillEffectPreTime);
        }
    }

    /// <summary>
    /// Before the model loads, only the BDead flag is recorded, and CheckDead picks it up later.
    /// </summary>
    public virtual void OnDeath(uint killerID)
    {
        m_continueKillCount = 0;
        if (!m_blIsLoadFinished)
        {
            m_playerModelData.m_playerData.BDead = true;
            return;
        }

        BHTreeData.SetDead();
        // Kill message and flying soul appear only when the hero is the killer. In watching mode
        // the text names the hero instead of addressing the viewer.
        if (killerID == PlayerMgr.HeroIDInRoom && Singleton<PlayerMgr>.Instance.m_hero != null)
        {
            String msgStr = String.Empty;
            if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING)
            {
                msgStr = Singleton<PlayerMgr>.Instance.m_hero.m_playerModelData.m_playerData.name + "成功击杀了" + m_playerModelData.m_playerData.name;
            }
            else
            {
                msgStr = "您成功击杀了" + m_playerModelData.m_playerData.name;
            }

            // In team mode a victim on the hero's team gets no message or soul, and this return
            // also skips ClearTuowei.
            if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.TEAM && IsSameTeamWithHero())
            {
                return;
            }

            Singleton<PopMessageItemMgr>.Instance.ShowMsg(msgStr, PopType.Common);
            Singleton<EffectManager>.Instance.OnCreateFlySoul(this, Singleton<PlayerMgr>.Instance.m_hero);

        }
        //关闭拖尾
        ClearTuowei();
    }

    /// <summary>
    /// Before the model loads, only BDead is cleared.
    /// </summary>
    public virtual void OnRelife(MsgRelife value)
    {
        if (!m_blIsLoadFinished)
        {
            m_playerModelData.m_playerData.BDead = false;
            return;
        }
        float borneX = value.Realposx * 1.0f / 100;
        float borneZ = value.Realposz * 1.0f / 100;
        Vector3 pos = new Vector3(borneX, 0, borneZ);
        BHTreeData.ReLife();
        // The position setter also updates m_bornPosition, and the collision circle is moved to
        // match.
        position = pos;
        m_circle.m_vec3Center = pos;
        BHTreeMgr.ChangeSelectorByType(BHTreeSelectorType.Idle);
        if (Singleton<PlayerMgr>.Instance.IsHero(m_playerModelData.m_playerData.Id))
        {
            Singleton<EffectManager>.Instance.Add(transform, "pop_fuhuo", EffectType.Non, 2f);
        }
        CheckReloadAvatar((int)value.Carrer);

        //刷新  头像出来后，再刷魂的时间点
        DayTimeid = TimerHeap.AddTimer(1500, 1500, () =>
        {
            if (_avatar != null)
            {
                RefreshSoul();
            }
            TimerHeap.DelTimer(DayTimeid);
        });
    }

    /// <summary>
    /// Rebuilds only when the career differs. The old avatar is deleted by player id before a new
    /// one is created under the new career.
    /// </summary>
    private void CheckReloadAvatar(int career)
    {
        if (_career != career)
        {
            _career = career;
            if (_avatar != null)
            {
                AvatarManager.Instance.Delete(m_playerModelData.m_playerData.Id + "");
                _avatar = null;
            }
            List<string> args = new List<string>();
            args.Add(m_playerModelData.m_playerData.Id.ToString());
            args.Add(_career.ToString());
            _avatar = AvatarManager.Instance.Create(args, OnAvatarReloadBack);
        }
    }

    /// <summary>
    /// Reattaches the model and re-caches materials with true, but does not call OnAvatarComplete,
    /// so buffs and the grid marker are not set up again.
    /// </summary>
    private void OnAvatarReloadBack(GameObject go)
    {
        if (go == null)
        {
            Debuger.LogWarning("[Player.OnAvatarLoadBack() => avatar返回的显示对象为null]");
            return;
        }
        _resModel = go;
        _mainBodyObj = go;
        AddResModelToContainer(m_playerModelData.m_roleCfg.Scale, 1);
        _animator = _resModel.GetComponent<Animator>();
        _resModel.transform.localEulerAngles = Singleton<SceneInterface>.Instance.MoveWayToVec3(Way.DEFAULT_MOVE_WAY_FRONT);
        _decQua = _resModel.transform.rotation;

        SaveCharacterCachedMat(true);
        CollisionCheckMgr.Instance.OnClearCollider(_resModel);
        Singleton<SceneInterface>.Instance.ChangeShader(transform, "Toon/Basic", m_playerModelData.m_roleCfg.Color);
    }


    /// <summary>
    /// Outside team mode nobody counts as a teammate, even with matching team ids.
    /// </summary>
    public override bool IsSameTeamWithHero()
    {
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode != BattleType.TEAM) return false;
        return PlayerMgr.HeroTeamID == m_playerModelData.m_playerData.tname;
    }

    /// <summary>
    /// The flag is stored before the early return. The name bar and base only change when the hero
    /// has a team and this player shares it.
    /// </summary>
    public override void ShowHelpStatu(bool value)//队友
    {
        m_blShowHelp = value;
        if (PlayerMgr.HeroTeamID == 0 || PlayerMgr.HeroTeamID != m_playerModelData.m_playerData.tname)
        {
            return;
        }
        _nameBarTool.SetHelpObjStatu(value);

        base.ShowHelpStatu(value);
    }

    #endregion
    #region 刷新魂
    public uint GetCurSoulNum()
    {
        return m_playerModelData.m_playerData.SoulNum;
    }
    public override void ClearTuowei()
    {
        if (TrendSoul != null)
        {
            TrendSoul.time = 0;
        }

    }
    /// <summary>
    /// Called after avatar load, material pruning and relife, and empty in this class.
    /// </summary>
    public override void RefreshSoul(uint num = 0)
    {
    }

    #endregion
    /// <summary>
    /// Snaps the marker by adding 0.5 and truncating toward zero. So x 3.6 becomes 4 and 3.4
    /// becomes 3, while -0.7 becomes 0. The height is fixed at 0.1.
    /// </summary>
    protected void UpdateGridTip(Vector3 target)
    {
        if (_objGridTip == null) return;
        Vector3 tempPos = target;
        tempPos.x = (int)(tempPos.x + 0.5f);
        tempPos.z = (int)(tempPos.z + 0.5f);
        tempPos.y = 0.1f;
        _objGridTip.transform.position = tempPos;
    }
    public override void Update()
    {
        base.Update();

        Singleton<SceneInterface>.Instance.CheckSceneEffect(this);
        UpdateGridTip(transform.position);
    }

}
