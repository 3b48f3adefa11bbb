/*
 * Holds the client's per-battle state in one singleton. This covers the battle mode, the room
 * countdown, the leaderboard snapshot, the death and end-of-room messages, the follow-status
 * lookup, the hero's capped bomb, power and speed counters, and the hero's soul count. Server
 * messages come in through the Update and Set methods, which overwrite fields and dispatch
 * BattleEvent notifications so listeners can refresh. The Add methods and MaxSpeedNum ignore calls
 * while IsDead is true. The countdown pairs RoomTime with SrcRoomTime, the realtime clock reading
 * taken when RoomTime last changed, so GetLastTime can subtract the elapsed time locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using usercmd;
using UnityEngine;

public class BattleDataModel : Singleton<BattleDataModel>
{
    /// <summary>
    /// Starts at NONE, so IsFighting returns false until a mode is assigned.
    /// </summary>
    public int m_intBattleMode = BattleType.NONE;
    
    /// <summary>
    /// Bomb IDs that a non-buff AddHeroBombNum call must find here before it adds a bomb; it is
    /// emptied by ReSetBombAndPowerNum and when a buff ends.
    /// </summary>
    private List<uint> _lstheroBomb = new List<uint>();

    public const uint MAX_POWER = 3u;//威力最大数量
    public const uint MAX_NUM = 7u;//炸弹最大数量
    /// <summary>
    /// Speed cap; every speed setter here clamps to it.
    /// </summary>
    public const uint MAX_SPEED = 4u;
    public static int ITEM_NUM = 7;  //道具数量
    /// <summary>
    /// Remaining time as last reported by the server, in the same seconds unit as
    /// Time.realtimeSinceStartup, which GetLastTime subtracts from it.
    /// </summary>
    public uint RoomTime;
    /// <summary>
    /// Realtime clock value captured when RoomTime last changed; GetLastTime measures the elapsed
    /// time from here.
    /// </summary>
    public float SrcRoomTime;

    /// <summary>
    /// True for PERSONAL, TEAM, BLITZ and JOIN; false for NONE, WATCHING and any other value.
    /// </summary>
    public bool IsFighting()
    {
        if (BattleType.PERSONAL == m_intBattleMode || BattleType.TEAM == m_intBattleMode
            || BattleType.BLITZ == m_intBattleMode || BattleType.JOIN == m_intBattleMode)
        {
            return true;
        }
        return false;
    }

    //观战人数
    public uint m_intWatchNum
    {
        get;
        private set;
    }

    public uint m_intWatchMeNum
    {
        get;
        private set;
    }
    //自己杀敌排名
    public uint m_intSelfRank
    {
        get;
        private set;
    }

    public uint m_intSelfKillNum
    {
        get;
        private set;
    }

    public ulong m_ulongWatchUID
    {
        get;
        set;
    }

    public uint m_uintRoomID { get; set; }
    public bool m_blIsSpeaked { get; set; }//是否说话过
    public List<MsgPlayer> m_lstTopPlayers
    {
        get;
        private set;
    }

    /// <summary>
    /// Takes the message's player list by reference and refreshes the countdown anchor only when
    /// EndTime differs, so repeated messages with the same EndTime leave the countdown running
    /// instead of snapping it back to full.
    /// </summary>
    public void UpdateTopPlayers(MsgTop msg)
    {
        m_intWatchNum = msg.WatchRoomNum;
        m_intWatchMeNum = msg.WatchMeNum;
        m_lstTopPlayers = msg.players;
        m_intSelfRank = msg.Rank;
        m_intSelfKillNum = msg.KillNum;
        if (RoomTime != msg.EndTime)
        {
            SrcRoomTime = Time.realtimeSinceStartup;
        }
        RoomTime = msg.EndTime;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Refresh_TopPlayers));
    }

    /// <summary>
    /// Rebuilds the leaderboard from team entries. Each name is the localized team text plus the
    /// count, e.g. Tname 2 with Num 3 gives the text for "2" followed by "(3)", wrapped in green
    /// when it is the hero's team. Null Teams leaves an empty list.
    /// </summary>
    public void UpdateTeamTopPlayer(RetTeamRankList msg)
    {
        if (RoomTime != msg.EndTime)
        {
            SrcRoomTime = Time.realtimeSinceStartup;
        }
        RoomTime = msg.EndTime;
        m_intWatchNum = msg.WatchRoomNum;
        m_intWatchMeNum = msg.WatchMeNum;
        m_lstTopPlayers = new List<MsgPlayer>();
        if (null != msg.Teams)
        {
            for (int i = 0; i < msg.Teams.Count; i++)
            {
                var single = new MsgPlayer();
                if (msg.Teams[i].Tname == PlayerMgr.HeroTeamID)
                {
                    single.name = NGUIText.EncodeColor(LanguageManager.GetLanguage(msg.Teams[i].Tname.ToString()), Color.green)
                        + string.Format("({0})", msg.Teams[i].Num);
                }
                else
                {
                    single.name = LanguageManager.GetLanguage(msg.Teams[i].Tname.ToString()) + string.Format("({0})", msg.Teams[i].Num);
                }
                single.KillNum = msg.Teams[i].KillNum;
                m_lstTopPlayers.Add(single);
            }
        }
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Refresh_TopPlayers));
    }

    public uint GetLastTime()
    {
        // The cast truncates, e.g. RoomTime 120 with 35.7 seconds elapsed gives 120 - 35 = 85;
        // once the elapsed time reaches RoomTime, the method returns 0 instead of subtracting.
        var time = (uint)(Time.realtimeSinceStartup - SrcRoomTime);
        return (uint)(RoomTime <= time ? 0 : RoomTime - time);
    }

    public DeathBox m_msgDeath
    {
        get;
        private set;
    }
    public void SetMsgDeath(DeathBox msg)
    {
        m_msgDeath = msg;
    }

    public bool m_blIsEndRoom { get; set; }

    public MsgEndRoom m_msgEndRoom
    {
        get;
        private set;
    }

    /// <summary>
    /// The end-room flag is raised only when the message lists at least one player, and nothing
    /// here lowers it; only Clear resets it.
    /// </summary>
    public void SetMsgEndRoom(MsgEndRoom msg)
    {
        m_msgEndRoom = msg;
        if (m_msgEndRoom.players != null && m_msgEndRoom.players.Count > 0)
        {
            m_blIsEndRoom = true;
        }
    }

    /// <summary>
    /// On error the stored follow data is kept and the caller's callback is not invoked.
    /// </summary>
    public void ReqCheckFollows(Action callBack, string follows)
    {
        Action<RetCheckFollows, RetErrorMsg> callback = (data, err) =>
        {
            if (err == null)
            {
                _followData = data;
                if (callBack != null)
                {
                    callBack();
                }
            }
        };
        NetworkUpdater.instance.HttpCheckFollows(callback, follows);
    }

    private RetCheckFollows _followData;

    /// <summary>
    /// Returns the IsFollow of the first entry whose Id matches, and false when there is no data or
    /// no match.
    /// </summary>
    public bool CheckIsFollowed(ulong id)
    {
        if (_followData == null || _followData.Follows == null || _followData.Follows.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < _followData.Follows.Count; i++)
        {
            if (_followData.Follows[i].Id == id)
            {
                return _followData.Follows[i].IsFollow;
            }
        }

        return false;
    }

    //炸弹数量
    public uint m_HeroBombNum
    {
        get;
        private set;
    }

    //威力数量
    public uint m_HeroPowerNum
    {
        get;
        private set;
    }

    //手速数量
    public uint m_HeroSpeedNum
    {
        get;
        private set;
    }

    //灵魂数量 
    uint _m_HeroSoulNum;
    /// <summary>
    /// Every assignment dispatches both events, even when the value is unchanged.
    /// </summary>
    public uint m_HeroSoulNum
    {
        get
        {
            return _m_HeroSoulNum;
        }
        private set
        {
            _m_HeroSoulNum = value;
            EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_SoulNum_Change));
            EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Refresh_Self));
        }
    }

    /// <summary>
    /// Clamps bomb, power and speed to their caps without events; the soul count is not capped, and
    /// its setter still fires its two events.
    /// </summary>
    public void InitHeroBombAndPowerNum(uint bombNum, uint powerNum, uint speedNum, uint soulNum)
    {
        m_HeroBombNum = bombNum > MAX_NUM ? MAX_NUM : bombNum;
        m_HeroPowerNum = powerNum > MAX_POWER ? MAX_POWER : powerNum;
        m_HeroSpeedNum = speedNum > MAX_SPEED ? MAX_SPEED : speedNum;
        m_HeroSoulNum = soulNum;
    }

    //buff设置炸弹和威力数量
    public void BuffChangeBombNumAndPowerNum(uint bombNum, uint powerNum, bool buffEnd)
    {
        if (m_HeroBombNum != bombNum)
        {
            if (bombNum > MAX_NUM)
            {
                bombNum = MAX_NUM;
            }
            m_HeroBombNum = bombNum;
            EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_BombNum_Change));
        }

        if (m_HeroPowerNum != powerNum)
        {
            if (powerNum > MAX_POWER)
            {
                powerNum = MAX_POWER;
            }
            m_HeroPowerNum = powerNum;
            var battleEvt = new BattleEvent(BattleEvent.Hero_PowerNum_Change);
            battleEvt.m_blShowPowerFlyEffect = false;
            EventDispatcher.Instance.DispatchEvent(battleEvt);
        }
        if (buffEnd)
            _lstheroBomb.Clear();
        if (buffEnd)
            Debuger.LogWarning("[buff设置炸弹和威力数量, bombNum:" + bombNum + ", powerNum:" + powerNum + "]");

    }

    /// <summary>
    /// With eatBuffer true the ID check is skipped; otherwise bombID must be in _lstheroBomb. Adds
    /// one bomb up to MAX_NUM and passes eatBuffer along on the event.
    /// </summary>
    public void AddHeroBombNum(bool eatBuffer, uint bombID = 0)
    {
        if (IsDead)
        {
            return;
        }
        if (!eatBuffer && !_lstheroBomb.Contains(bombID))
        {
            return;
        }
        if (m_HeroBombNum >= MAX_NUM)
        {
            return;
        }
        m_HeroBombNum = m_HeroBombNum < 0 ? 1 : m_HeroBombNum + 1;
        m_HeroBombNum = m_HeroBombNum > MAX_NUM ? MAX_NUM : m_HeroBombNum;
        var battleEvt = new BattleEvent(BattleEvent.Hero_BombNum_Change);
        battleEvt.m_eatBombBuff = eatBuffer;
        EventDispatcher.Instance.DispatchEvent(battleEvt);
    }

    public void DecHeroBombNum(uint id)
    {
    }

    /// <summary>
    /// Adds one power level up to MAX_POWER. Unlike the buff path, it leaves the event's fly-effect
    /// flag at its default.
    /// </summary>
    public void AddPowerNum()
    {
        if (IsDead)
        {
            return;
        }
        if (m_HeroPowerNum >= MAX_POWER)
        {
            return;
        }
        m_HeroPowerNum = m_HeroPowerNum < 0 ? 1 : m_HeroPowerNum + 1;
        m_HeroPowerNum = m_HeroPowerNum > MAX_POWER ? MAX_POWER : m_HeroPowerNum;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_PowerNum_Change));
    }

    public void AddSpeedNum()
    {
        if (IsDead)
        {
            return;
        }
        if (m_HeroSpeedNum >= MAX_SPEED)
        {
            return;
        }
        m_HeroSpeedNum = m_HeroSpeedNum + 1;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.HERO_SPEEDNUM_CHANGE));
    } 

    /// <summary>
    /// Jumps straight to MAX_SPEED; no event if already there.
    /// </summary>
    public void MaxSpeedNum()
    {
        if (IsDead)
            return;
        if (m_HeroSpeedNum >= MAX_SPEED)
            return;
        m_HeroSpeedNum = MAX_SPEED;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.HERO_SPEEDNUM_CHANGE));
    }
    /// <summary>
    /// Compares before clamping and, unlike AddSpeedNum, applies even while the hero is dead.
    /// </summary>
    public void SetSpeedNum(uint speedNum)
    {
        if (m_HeroSpeedNum == speedNum)
            return;
        if (speedNum > MAX_SPEED)
            speedNum = MAX_SPEED;
        m_HeroSpeedNum = speedNum;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.HERO_SPEEDNUM_CHANGE));
    }


    /// <summary>
    /// No upper cap; the property setter fires the soul events.
    /// </summary>
    public void AddSoulNum()
    {
        if (IsDead)
        {
            return;
        }
        m_HeroSoulNum = m_HeroSoulNum + 1;
    }

    /// <summary>
    /// Sets the count even while dead, and always fires the soul events.
    /// </summary>
    public void RefreshSoul(uint soulNum)
    {
        m_HeroSoulNum = soulNum;
    }

    /// <summary>
    /// These Eat methods only dispatch events; no counter for these items is kept in this class.
    /// </summary>
    public void EatHuDun()
    {
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_HuDunNum_Change));
    }

    public void EatJiaoShui()
    {
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_JiaoShuiNum_Change));
    }

    public void EatYLXianJing()
    {
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_YlXianjingNum_Change));
    }

    public void EatKuangbao()
    {
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_KuangBaoNum_Change));
    }

    /// <summary>
    /// Returns the hero to one bomb, one power and zero speed with a single reset event; the soul
    /// count is untouched.
    /// </summary>
    public void ReSetBombAndPowerNum()
    {
        _lstheroBomb.Clear();
        m_HeroPowerNum = 1;
        m_HeroBombNum = 1;
        m_HeroSpeedNum = 0;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Hero_PowerAndBombNum_Reset));
    }

    /// <summary>
    /// Resets the room and message state between matches; battle mode, speed, soul count and follow
    /// data are left as they are.
    /// </summary>
    public void Clear()
    {
        RoomTime = 0;
        SrcRoomTime = 0;
        m_msgDeath = null;
        m_blIsEndRoom = false;
        m_HeroBombNum = 1;
        m_HeroPowerNum = 1;
        m_msgEndRoom = null;
        m_uintRoomID = 0;

        if (m_lstTopPlayers != null)
        {
            m_lstTopPlayers.Clear();
            m_lstTopPlayers = null;
        }
    }

    /// <summary>
    /// Also true when there is no hero or no behaviour-tree data, so the pickup methods do nothing
    /// before the hero exists.
    /// </summary>
    public bool IsDead//已经死亡
    {
        get
        {
            Hero hero = PlayerMgr.Instance.m_hero;
            if (null == hero || null == hero.BHTreeData || hero.BHTreeData.m_blIsDead)
                return true;
            return false;
        }
    }

    /// <summary>
    /// True unless the room has ended or the player is only watching.
    /// </summary>
    public bool ShowDeadPanel//显示死亡界面
    {
        get
        {
            if (m_blIsEndRoom == false && m_intBattleMode != BattleType.WATCHING)
            {
                return true;
            }
            return false;
        }
    }
}

/// <summary>
/// Mode codes compared against m_intBattleMode; NONE is the default.
/// </summary>
public class BattleType
{
    public static readonly int NONE = 9999;
    public static readonly int JOIN = 1; //加入房间
    public static readonly int WATCHING = 2; //观战
    public static readonly int PERSONAL = 0; //个人战
    public static readonly int TEAM = 4; //组队战
    public static readonly int BLITZ = 5; //闪电战
}
