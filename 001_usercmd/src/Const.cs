/*
 * Holds game-wide constants and small lookup helpers, plus the buff runtime. SoulToLength maps a
 * soul count to a trail length, LevelToSprite maps a level to a sprite name, and SkillConfigHelp
 * lazily groups skill configs by unlock_match. BuffMgr keeps one BuffExec per server buff ID. A
 * start message creates the exec through BuffFactory, attaches the fighter and calls OnBegin; an
 * end message calls OnEnd, which undoes the effects and disposes the exec. BuffExec applies its
 * effects through the fighter's control model, the effect manager, joystick flags and battle
 * events, choosing a client status from the config's ClientStatus values 1 to 5.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Const
{
    /// <summary>
    /// Unity layer indices. Layer 5 is Unity's built-in UI layer.
    /// </summary>
    public const int Layer_UI = 5;

    public const int Layer_Unit = 8;

    public const int Layer_Show = 10;

    /// <summary>
    /// 普通角色对应数据ID
    /// </summary>
    public const int NORMALROLEID = 101;

    /// <summary>
    /// 普通泡泡模型ID
    /// </summary>
    public const int NORMALBOMBID = 101;

    /// <summary>
    /// 特殊泡泡模型ID
    /// </summary>
    public const int SPECAIALBOMBID = 102;

    //是否开启实时阴影
    public const string Real_Light = "RealLight";
    /// <summary>
    /// 是否处于开发
    /// </summary>
    public const bool IsDeveLoper = false;

    /// <summary>
    /// 进入右区的角度差
    /// </summary>
    public const float RightAngleOffset1 = 10f;
    /// <summary>
    /// 离开右区的角度差
    /// </summary>
    public const float RightAngleOffset2 = 10f;

    public const bool ShowSoul = false;
    /// <summary>
    /// 新手保护步数
    /// </summary>
    public const uint NoviceNum = 3;
}


public class Way
{
    public const int DEFAULT_MOVE_WAY_PLACE = 0;
    public const int DEFAULT_MOVE_WAY_LEFT = 1;
    public const int DEFAULT_MOVE_WAY_RIGHT = 2;
    public const int DEFAULT_MOVE_WAY_FRONT = 3;
    public const int DEFAULT_MOVE_WAY_BACK = 4;
}

public class PropEffectType
{
    /// <summary>
    /// 增加泡泡数量
    /// </summary>
    public const int ADD_BOMB_NUM = 1;
    /// <summary>
    /// 增加泡泡威力
    /// </summary>
    public const int ADD_BOMB_POWER = 2;
    /// <summary>
    /// 减速带  拖延（减速）
    /// </summary>
    public const int DEBUFF = 3;
    /// <summary>
    /// 加速
    /// </summary>
    public const int ADD_SPEED_NUM = 4;
    /// <summary>
    /// 吸魂
    /// </summary>
    public const int ADD_SOUL_NUM = 5;
    /// <summary>
    /// 狂暴
    /// </summary>
    public const int KUANG_BAO = 6;
    /// <summary>
    /// 炫晶
    /// </summary>
    public const int JIAO_SHUI = 7;
    /// <summary>
    /// 护盾
    /// </summary>
    public const int HU_DUN = 8;
    /// <summary>
    /// 一路仙境
    /// </summary>
    public const int YL_XIAN_JING = 9;

}

public class PlayTuoweiEffect
{
    /// <summary>
    /// Thresholds sorted ascending by soul count. GetSoulLength depends on this order.
    /// </summary>
    public static KeyValuePair<uint, float>[] SoulToLength =
            new KeyValuePair<uint, float>[]{
            new KeyValuePair<uint, float>(1, 0.4f),new KeyValuePair<uint, float>(3, 0.55f),
            new KeyValuePair<uint, float>(6, 0.7f),new KeyValuePair<uint, float>(10, 0.85f),
            new KeyValuePair<uint, float>(15, 1f),new KeyValuePair<uint, float>(20, 1.2f)};
    /// <summary>
    /// Scans from the highest threshold down and returns the first length whose key is at most num.
    /// For example, 7 gives 0.7 (threshold 6), 25 gives 1.2, and 0 gives 0 because it is below the
    /// lowest key of 1.
    /// </summary>
    public static float GetSoulLength(uint num)
    {
        float temp = 0;
        for (int i = SoulToLength.Length - 1; i >= 0; i--)
        {
            if (num >= SoulToLength[i].Key)
            {
                temp = SoulToLength[i].Value;
                break;
            }
        }
        return temp;
    }
}

public class LevelData
{
    public static Dictionary<uint, string> LevelToSprite;

    static LevelData()
    {
        // Levels 12 to 21 all map to the same sprite name.
        Dictionary<uint, string> dic = new Dictionary<uint, string>();
        dic.Add(1, "qingtong");
        dic.Add(2, "baiyin");
        dic.Add(3, "huangjin");
        dic.Add(4, "baijin");
        dic.Add(5, "zhuanshi");
        dic.Add(6, "jinzhuan");
        dic.Add(7, "jinying");
        dic.Add(8, "shishi");
        dic.Add(9, "quanshuo");
        dic.Add(10, "dashi");
        dic.Add(11, "wangzhe");
        dic.Add(12, "chaoshen");
        dic.Add(13, "chaoshen");
        dic.Add(14, "chaoshen");
        dic.Add(15, "chaoshen");
        dic.Add(16, "chaoshen");
        dic.Add(17, "chaoshen");
        dic.Add(18, "chaoshen");
        dic.Add(19, "chaoshen");
        dic.Add(20, "chaoshen");
        dic.Add(21, "chaoshen");
        LevelToSprite = dic;
    }
    /// <summary>
    /// Returns an empty string for any level outside 1 to 21, such as 0 or 22. TryGetValue always
    /// assigns its out value, so the initial value of tempSprite is never returned.
    /// </summary>
    public static string GetLevelSprite(uint lv)
    {
        string tempSprite = "qingtong";
        if (LevelToSprite.TryGetValue(lv, out tempSprite))
        {
            return tempSprite;
        }
        else
        {
            return string.Empty;
        }
    }
}

public class SkillConfigHelp
{
    /// <summary>
    /// Largest unlock_match found by Init. It stays 0 if no config has a positive value.
    /// </summary>
    private static int maxLun = 0;
    private static bool init = false;
    private static Dictionary<int, List<SkillConfig>> _SkillByJieSuo = null;
    /// <summary>
    /// Groups every SkillConfig by unlock_match and tracks the largest value, then rebuilds the
    /// dictionary by inserting keys in ascending order. GetNextSkillList's early break depends on
    /// that ascending order.
    /// </summary>
    private static void Init()
    {
        _SkillByJieSuo = new Dictionary<int, List<SkillConfig>>();
        var dic = SkillConfig.Get().Values;
        foreach (var item in dic)
        {
            List<SkillConfig> list;
            if (_SkillByJieSuo.TryGetValue(item.unlock_match, out list))
            {
                list.Add(item);
            }
            else
            {
                list = new List<SkillConfig>() { item };
                _SkillByJieSuo.Add(item.unlock_match, list);
            }
            if (item.unlock_match > maxLun)
            {
                maxLun = item.unlock_match;
            }
        }
        _SkillByJieSuo = _SkillByJieSuo.OrderBy(i => i.Key).ToDictionary(i => i.Key, i => i.Value);
        init = true;
    }
    /// <summary>
    /// Adds groups in key order up to and including the first group whose key exceeds num. With
    /// keys 0, 2 and 5 and num 2, all three groups are returned, because 5 is added before the
    /// break; with num 5, all groups are returned as well. A new list is built on every call.
    /// </summary>
    public static List<SkillConfig> GetNextSkillList(int num)
    {
        if (!init)
        {
            Init();
        }
        List<SkillConfig> cache = new List<SkillConfig>();
        foreach (var item in _SkillByJieSuo.Keys)
        {
            cache.AddRange(_SkillByJieSuo[item]);
            if (item > num)
            {
                break;
            }
        }
        return cache;
    }

    public static int GetMaxLun()
    {
        if (!init)
        {
            Init();
        }
        return maxLun;
    }
}

/// <summary>
/// Buff逻辑执行类。
/// </summary>
public class BuffExec : IDisposable
{
    /// <summary>
    /// BuffMgr sets this after construction and before OnBegin, and every effect method
    /// dereferences it. Dispose sets it back to null.
    /// </summary>
    public Fighter m_player
    {
        get;
        set;
    }

    /// <summary>
    /// 相应Buff配置
    /// </summary>
    public BuffConfig m_buffCfg
    {
        get;
        protected set;
    }

    public usercmd.MsgStartBuff m_buffDataModel
    {
        get;
        protected set;
    }

    public BuffExec(usercmd.MsgStartBuff data, BuffConfig cfg)
    {
        m_buffCfg = cfg;
        m_buffDataModel = data;
    }

    public virtual void OnBegin()
    {
        //add Action控制
        if (m_buffCfg.BuffAction > 0)//存在动作表现
        {
            // A fresh control model is created for each buff. SetCtrlStatus replaces any existing
            // model and leaves it null while the fighter is dead. BHTreeCtrlSelector plays this
            // action.
            FighterCtrlDataModel ctrlData = new FighterCtrlDataModel();
            ctrlData.m_ctrlAction = m_buffCfg.BuffAction.ToString();
            m_player.BHTreeData.SetCtrlStatus(ctrlData); //应用Buff表现
        }

        //添加特效
        if (!StrUtil.IsInvalideString(m_buffCfg.BuffEffect))
        {
            Singleton<EffectManager>.Instance.AddBindUnitFx(m_player, m_player.transform, m_buffCfg.BuffEffect, EffectType.Non);
        }
        AddBuffClientStatu();
    }
    /// <summary>
    /// 添加某些客户端Buff状态
    /// </summary>
    protected virtual void AddBuffClientStatu()
    {
        // ClientStatus values outside 1 to 5 add nothing. RemoveBuffClientStatu mirrors this
        // switch, so each status added here is undone by its matching removal.
        switch (m_buffCfg.ClientStatus)
        {
            case 1://添加隐身状态
                DoAddStealth();
                break;
            case 2://增加不受控制状态
                DoAddOutOfControl();
                break;
            case 3://增加滞留状态
                DoAddDetention();
                break;
            case 4://反向摇杆
                DoReverseMove();
                break;
            case 5://防御状态
                DoDefensive();
                break;
        }
    }
    protected virtual void DoReverseMove()
    {
        if (m_player is Hero)
        {
            JoyStickMgr.Instance.m_bOppoJoyStick = true;
        }
    }
    protected virtual void DoDefensive()
    {
        if (m_player is Hero)
        {
            //处于防御状态，可免疫泡泡移位
            BattleEvent bevent = new BattleEvent(BattleEvent.Hero_Defensive);
            bevent.m_blIsOnDefensive = true;
            EventDispatcher.Instance.DispatchEvent(bevent);
        }
    }

    /// <summary>
    /// 添加隐身状态 客户端表现
    /// </summary>
    protected virtual void DoAddStealth()
    {
        // Teammates of the hero get one material and keep the name bar; other fighters get another
        // material and lose it. Both cases hide the shadow and clear the trail.
        if (m_player.IsSameTeamWithHero())
        {
            m_player.OnChangeMat("mat_fx_transflow02");
            m_player.SetShadowActive(false);
            m_player.SetNameBarActive(true);
        }
        else
        {
            m_player.OnChangeMat("mat_fx_transflow01");
            m_player.SetShadowActive(false);
            m_player.SetNameBarActive(false);
        }
        m_player.m_bBuffHide = true;//隐身为自己触发的泡泡不受影响
        m_player.m_crossBomb = true;//隐身穿透有道具碰撞数据 设置成不可碰撞
        m_player.ClearTuowei();
    }
    /// <summary>
    /// 添加不受控制 客户端表现
    /// </summary>
    protected virtual void DoAddOutOfControl()
    {
        if (m_player is Hero)
        {
            // Forcing server movement makes BHTreeMoveSequence use DoMove instead of local
            // movement and position reports.
            m_player.m_moveForceByServer = true;
        }
    }

    /// <summary>
    /// 添加滞留 客户端表现
    /// </summary>
    protected virtual void DoAddDetention()
    {
        m_player.ShowHelpStatu(true);
    }

    /// <summary>
    /// Ends by calling Dispose, so the instance's fighter, config and data are null afterward and
    /// it must not be used again.
    /// </summary>
    public virtual void OnEnd(usercmd.MsgEndBuff msg)
    {
        //移除Action控制
        if (m_buffCfg.BuffAction > 0)
        {
            m_player.BHTreeData.SetCtrlStatus(null);
        }

        //移除特效
        if (!StrUtil.IsInvalideString(m_buffCfg.BuffEffect))
        {
            Singleton<EffectManager>.Instance.DeleteBindUnitFx(m_player, m_buffCfg.BuffEffect);
        }

        //添加结束特效
        if (!StrUtil.IsInvalideString(m_buffCfg.BuffEndEffect))
        {
            Singleton<EffectManager>.Instance.Add(m_player.transform, m_buffCfg.BuffEndEffect,EffectType.Time,0.65f);
        }
        RemoveBuffClientStatu();
        Dispose();
    }
    /// <summary>
    /// 移除某些客户端Buff状态
    /// </summary>
    protected virtual void RemoveBuffClientStatu()
    {
        switch (m_buffCfg.ClientStatus)
        {
            case 1://移除隐身状态
                RemoveStealthStatu();
                break;
            case 2://移除不受控制
                RemoveOutOfCtlStatu();
                break;
            case 3://移除滞留状态
                RemoveDetention();
                break;
            case 4://反向摇杆
                RemoveReverseMove();
                break;
            case 5:
                RemoveDefensive();
                break;
        }
    }

    protected virtual void RemoveReverseMove()
    {
        if (m_player is Hero)
        {
            JoyStickMgr.Instance.m_bOppoJoyStick = false;
        }
    }
    protected virtual void RemoveDefensive()
    {
        if (m_player is Hero)
        {
            //离开防御状态
            BattleEvent bevent = new BattleEvent(BattleEvent.Hero_Defensive);
            bevent.m_blIsOnDefensive = false;
            EventDispatcher.Instance.DispatchEvent(bevent);
        }
    }

    /// <summary>
    /// 移除隐身状态 客户端表现
    /// </summary>
    protected virtual void RemoveStealthStatu()
    {
        m_player.OnChangeMat("Character");
        m_player.SetShadowActive(true);
        m_player.SetNameBarActive(true);
        m_player.m_bBuffHide = false;//隐身为自己触发的泡泡不受影响
        m_player.m_crossBomb = false;//隐身穿透有道具碰撞数据 设置成不可碰撞
        m_player.RefreshSoul(0);//刷新下脱洗状态 防止下次不刷新
    }
    /// <summary>
    ///  移除不受控制 客户端表现
    /// </summary>
    protected virtual void RemoveOutOfCtlStatu()
    {
        if (m_player is Hero)
        {
            m_player.m_moveForceByServer = false;
        }
    }
    /// <summary>
    ///  移除滞留状态 客户端表现
    /// </summary>
    protected virtual void RemoveDetention()
    {
        m_player.ShowHelpStatu(false);
    }

    public virtual void Update()
    {

    }

    public virtual void Dispose()
    {
        // Only drops references; it reverts none of the effects applied in OnBegin.
        m_player = null;
        m_buffDataModel = null;
        m_buffCfg = null;
    }
}

/// <summary>
/// 玩家属性变化Buff逻辑类
/// </summary>
public class BuffPropChange : BuffExec
{
    public BuffPropChange(usercmd.MsgStartBuff data, BuffConfig cfg)
        : base(data, cfg) { }

    /// <summary>
    /// For a hero, the start message's bomb and power numbers are passed with false before the base
    /// effects are applied.
    /// </summary>
    public override void OnBegin()
    {
        if (m_buffDataModel.BombNum > 0 || m_buffDataModel.PowerNum > 0)
        {
            if (m_player is Hero)
            {
                Singleton<BattleDataModel>.Instance.BuffChangeBombNumAndPowerNum(m_buffDataModel.BombNum, m_buffDataModel.PowerNum, false);
            }
        }
        base.OnBegin();
    }


    public override void OnEnd(usercmd.MsgEndBuff msg)
    {
        // The end message passes its numbers with true and also sets the speed number, provided at
        // least one of the three values is positive.
        if (msg.BombNum > 0 || msg.PowerNum > 0 || msg.SpeedNum>0)
        {
            if (m_player is Hero)
            {
                Singleton<BattleDataModel>.Instance.BuffChangeBombNumAndPowerNum(msg.BombNum, msg.PowerNum, true);
                Singleton<BattleDataModel>.Instance.SetSpeedNum(msg.SpeedNum);
            }

        }
        base.OnEnd(msg);
    }
}

/// <summary>
/// Buff逻辑管理类
/// </summary>
public class BuffMgr : IDisposable
{
    public Fighter m_player
    {
        get;
        private set;
    }
    /// <summary>
    /// Keyed by server buff ID, with at most one BuffExec per ID.
    /// </summary>
    private Dictionary<uint, BuffExec> _dictBuffs;

    public BuffMgr(Fighter player)
    {
        m_player = player;
        _dictBuffs = new Dictionary<uint, BuffExec>();
    }

    //添加Buff
    public void OnAddBuff(usercmd.MsgStartBuff msg)
    {
        // A repeated start for an existing ID is ignored and the first instance is kept. A null
        // result from the factory adds nothing.
        if (_dictBuffs.ContainsKey(msg.Id))
        {
            return;
        }
        BuffExec buffExec = Singleton<BuffFactory>.Instance.CreateBuff(msg);
        if (buffExec == null)
        {
            return;
        }
        // The fighter must be attached before OnBegin, which dereferences m_player.
        buffExec.m_player = m_player;
        _dictBuffs.Add(msg.Id, buffExec);
        buffExec.OnBegin();
    }

    //移除Buff
    public void OnRemoveBuff(usercmd.MsgEndBuff msg)
    {
        if (!_dictBuffs.ContainsKey(msg.Id))
        {
            Debuger.LogWarning("[BuffMgr.OnRemoveBuff() => 删除Buff,但未找到相应id:" + msg.Id + "的Buff..]");
            return;
        }

        // OnEnd runs and disposes the exec before the entry is removed from the dictionary.
        _dictBuffs[msg.Id].OnEnd(msg);
        _dictBuffs.Remove(msg.Id);
    }

    public void Update()
    {
        if (_dictBuffs.Count > 0)
        {
            var iter = _dictBuffs.Values;
            foreach (BuffExec buff in iter)
            {
                buff.Update();
            }
        }
    }

    /// <summary>
    /// Calls only Dispose, not OnEnd, so control models, bound effects and client statuses such as
    /// the reversed joystick are not reverted here.
    /// </summary>
    public void ClearAllBuff()
    {
        if (_dictBuffs != null && _dictBuffs.Count > 0)
        {
            var iter = _dictBuffs.Keys;
            foreach (uint id in iter)
            {
                _dictBuffs[id].Dispose();
            }
            _dictBuffs.Clear();
        }
    }

    /// <summary>
    /// ClearAllBuff tolerates the null dictionary afterward, but Update, OnAddBuff and OnRemoveBuff
    /// do not.
    /// </summary>
    public void Dispose()
    {
        ClearAllBuff();
        _dictBuffs = null;
    }
}
