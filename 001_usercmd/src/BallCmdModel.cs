/*
 * Bridges the battle network layer and the scene managers. Outgoing requests go to NetworkUpdater,
 * and incoming server messages become changes on fighters, bombs, NPCs, props, buffs and UI
 * through PlayerMgr and the other singletons. Server positions and directions travel as integers
 * in hundredths of a unit, so every movement path multiplies or divides by GAME_PRE_SIZE. The
 * three movement handlers ignore ids with no fighter, no behaviour-tree data or a dead fighter;
 * the other per-player handlers at least skip unknown ids. OnLoginResult stores the map and
 * switches to the battle stage, while OnSceneResult fills the scene with the hero, the other
 * players, props, bombs and NPCs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using usercmd;
using pelveto.protobuf;
using XmlConfig;

public class BallCmdModel : Singleton<BallCmdModel> {
    /// <summary>
    /// Scale between world units and the server's integer coordinates: 1.0 unit is sent as 100, so
    /// 0.5 travels as 50 and a received 1250 becomes 12.5.
    /// </summary>
    public const float GAME_PRE_SIZE = 100.0f;                      //一格为单位

    public DateTime m_sendDataTime;                                 //记录发包时间
    public DateTime m_flRecHeartTime;                               //记录最近的回包时间
    /// <summary>
    /// Milliseconds between the two timestamps above, recomputed on each heartbeat reply; it reads
    /// 10 until the first reply arrives.
    /// </summary>
    public double m_pingTime = 10;                                  //记录网络包收发时间差

    /// <summary>
    /// Map of the current battle, taken from the login result.
    /// </summary>
    public UInt32 m_mapID
    {
        get;
        set;
    }

    //玩家修改技能就要回包
    public void ReqPlayerChangeSkill()
    {
        NetworkUpdater.instance.ReqChangeSkill();
    }

    //玩家移动发包

    public void ReqFighterMove(Vector3 dir, int curPosX, int curPosZ, float time)
    {
        float tmp_DirX = (float)dir.x;
        float tmp_DirZ = (float)dir.z;
        // Direction components are scaled by 100 and the int cast truncates toward zero: (0.6, 0,
        // 0.8) is sent as 60, 80, and -0.555 becomes -55. The y component is dropped, and the
        // position arguments are already in server units.
        int diX = (int)(tmp_DirX * GAME_PRE_SIZE);
        int diZ = (int)(tmp_DirZ * GAME_PRE_SIZE);
        NetworkUpdater.instance.ReqPlayerMove(diX, diZ, curPosX, curPosZ, time);
    }

    //服务器返回玩家移动
    public void AddPlayerMove(MsgPlayerMove moveData)
    {
        // Late packets for a removed, uninitialised or dead fighter do nothing.
        Fighter fighter = Singleton<PlayerMgr>.Instance.GetPlayer(moveData.Id);
        if (null == fighter) return;
        if (null == fighter.BHTreeData) return;
        if (fighter.BHTreeData.m_blIsDead) return;

        float nextX = (float)moveData.nextposx / GAME_PRE_SIZE;
        float nextZ = (float)moveData.nextposz / GAME_PRE_SIZE;

        Vector3 nextPos = new Vector3(nextX, 0, nextZ);
        // Facing comes from the vector between the current position and the server target. If the
        // fighter already stands on the target, this stays zero and the IsZero checks below leave
        // the rotation unchanged.
        Vector3 dir = nextPos - fighter.position;
        dir.Normalize();

        // A Hero takes its facing from the server only while the battle mode is WATCHING; other
        // fighters always do.
        if (fighter is Hero)
        {
            if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING && 
                !MathUtil.IsZero(dir))
            {
                fighter.SetMoveDirQuaternion(dir);
            }
        }
        else
        {
            if (!MathUtil.IsZero(dir)) fighter.SetMoveDirQuaternion(dir);
        }

        // The target goes to the behaviour-tree data marked as server-set. The move path passes
        // false for the second flag and the stop path passes true.
        fighter.BHTreeData.SetMoveData(nextPos, false, TargetPosSetState.Server);
    }

    //服务器返回玩家停止
    public void AddPlayerStop(MsgPlayerStop stopData)
    {
        Fighter fighter = Singleton<PlayerMgr>.Instance.GetPlayer(stopData.Id);
        if (null == fighter) return;
        if (null == fighter.BHTreeData) return;
        if (fighter.BHTreeData.m_blIsDead) return;

        float nextX = (float)stopData.nextposx / GAME_PRE_SIZE;
        float nextZ = (float)stopData.nextposz / GAME_PRE_SIZE;

        // Facing is taken from the message's own X/Z, also divided by 100, rather than from the
        // target. This applies to non-hero fighters and to a hero whose m_moveBySever is set.
        if (!(fighter is Hero) || fighter.m_moveBySever)
        {
            Vector3 moveDir = new Vector3(stopData.X / GAME_PRE_SIZE, 0, stopData.Z / GAME_PRE_SIZE);
            if (!MathUtil.IsZero(moveDir))
                fighter.SetMoveDirQuaternion(moveDir);
        }

        Vector3 nextPos = new Vector3(nextX, 0, nextZ);

        Vector3 nextDir = nextPos - fighter.position;
        nextDir.Normalize();

        fighter.BHTreeData.SetMoveData(nextPos, true, TargetPosSetState.Server);

        // A hero under m_moveForceByServer is also halted once its final target is recorded.
        if (fighter is Hero && fighter.m_moveForceByServer)
        {
            fighter.BHTreeData.Stop();
        }
    }

    public void ForceSetPlayerPosition(MsgForceSetPlayerPosition posionData)
    {
        Fighter fighter = Singleton<PlayerMgr>.Instance.GetPlayer(posionData.Id);
        if (null == fighter) return;
        if (null == fighter.BHTreeData) return;
        if (fighter.BHTreeData.m_blIsDead) return;

        float posX = (float)posionData.posx / GAME_PRE_SIZE;
        float posZ = (float)posionData.posz / GAME_PRE_SIZE;

        Vector3 moveDir = new Vector3(posionData.X / GAME_PRE_SIZE, 0, posionData.Z / GAME_PRE_SIZE);
        if (!MathUtil.IsZero(moveDir)) fighter.SetMoveDirQuaternion(moveDir);

        Vector3 forceDir = new Vector3(posX, 0, posZ);

        // For a server-forced fighter, a correction under 1 unit is walked as a normal server
        // target. Anything farther snaps both the position and the collision circle's centre. From
        // (10, 10), a target of (10.5, 10.5) is about 0.71 away and is walked; (12, 10) is 2 away
        // and snaps.
        if (fighter.m_moveForceByServer)
        {
            double dis = ColliderMath2D.Distance(fighter.position.x, fighter.position.z, posX, posZ);
            if (dis < 1)
            {
                fighter.BHTreeData.SetMoveData(forceDir, false, TargetPosSetState.Server);
            }
            else
            {
                fighter.position = forceDir;
                fighter.m_circle.m_vec3Center = forceDir;
            }
        }
        else
        {
            fighter.ForceSetPosition(forceDir);
        }

        // The server's view of the position is recorded whichever branch ran.
        fighter.BHTreeData.tempClientPosOnServer = forceDir;
    }

    //Loading加载场景完毕
    public void ReqLoadSceneComplete()
    {
        NetworkUpdater.instance.ReqLoadSceneComplete();
    }

    //返回ready加载场景
    public void OnLoginResult(MsgLoginResult result)
    {
        Singleton<LoadingMgr>.Instance.ShowLoadingContent("正在载入场景资源，不消耗流量");

        // The map id is stored before the stage change, so it is already set when ChangeStage
        // runs.
        m_mapID = result.MapId;
        Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Battle);
    }

    //返回排行榜
    public void OnSceneResult(MsgSceneResult msg)
    {
        if (null == msg) return;

        // Analytics and step reports are sent only when playing, not when watching, and are split
        // by whether the current map is single-player or team.
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode != BattleType.WATCHING)
        {
            if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() == MapType.Persional_Battle)
            {
                Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Enter_Single_Battle);
                ReportTool.SendGameStep(GameStep.Enter_Single_Scene);
            }
            else
            {
                Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Enter_Team_Battle);
                ReportTool.SendGameStep(GameStep.Enter_TeamGame_Scene);
            }
        }

        // The hero is created first and the loading screen closes right after, before the rest of
        // the scene is built. Hero counters are initialised from msg.Self only after all objects
        // exist.
        Singleton<PlayerMgr>.Instance.CreateHero(msg.Self);
        //提前关闭Loading界面
        Singleton<LoadingMgr>.Instance.CloseLoading(false);
        Singleton<PlayerMgr>.Instance.CreatePlayer(msg.Others);
        Singleton<SceneMgr>.Instance.CreateProp(msg.Sitems);
        Singleton<BombMgr>.Instance.CreateBomb(msg.Bombs);
        Singleton<NpcMgr>.Instance.CreateNpc(msg.Objs);
        Singleton<BattleDataModel>.Instance.InitHeroBombAndPowerNum(msg.Self.BombNum, msg.Self.PowerNum, msg.Self.SpeedNum, msg.Self.SoulNum);
        Singleton<UIManager>.Instance.OnEnterBattle();

        NetManager.instance.StartTimeNetCheck();

        // Merging of fixed NPCs waits until the end of the current frame, after the NPCs above
        // were created, using a coroutine run on MainEntry.
        MainEntry.Instance.StartCoroutine(CombineStaticNpc());
    }

    IEnumerator CombineStaticNpc()
    {
        yield return new WaitForEndOfFrame();
        Singleton<SceneUtils>.Instance.CombineFixNpcRoot();
    }

    //玩家重生返回
    public void AddPlayerReLife(MsgRelife relife)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(relife.Id);
        if (null == player)
        {
            Debuger.LogWarning("[BallCmdModel.AddPlayerReLife() => 未找到Player, uid:" + relife.Id + "]");
            return;
        }

        player.OnRelife(relife);
    }

    //玩家死亡返回
    public void AddPlayerDeath(MsgDeath death)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(death.Id);
        if (null == player)
        {
            Debuger.LogWarning("[BallCmdModel.AddPlayerDeath() => 未找到Player, uid:" + death.Id + "]");
            return;
        }
        // Shutdown tips appear only for a victim whose streak is above 3, i.e. 4 or more. When the
        // killer id equals the victim's, the message names only the victim. Otherwise the killer
        // must be found; if it is not, the string stays empty and no tip shows.
        if (player.m_continueKillCount > 3)
        {
            string shutDownStr = string.Empty;
            if (death.killid == death.Id)
                shutDownStr = player.m_playerModelData.m_playerData.name + "的" + KillTipUtil.GetContinueKillTitle(player.m_continueKillCount) + "已终结";
            else
            {
                Player killPlayer = Singleton<PlayerMgr>.Instance.GetPlayer(death.killid);
                if (null != killPlayer)
                    shutDownStr = player.m_playerModelData.m_playerData.name + "的" + KillTipUtil.GetContinueKillTitle(player.m_continueKillCount) + "被" + killPlayer.m_playerModelData.m_playerData.name + "终结";
            }

            if (!StrUtil.IsInvalideString(shutDownStr))
                Singleton<KillTipsMgr>.Instance.ShowShutDownTips(shutDownStr);
        }

        // The respawn position is set before OnDeath, so it is already on the player when death
        // handling runs.
        player.m_rebornPos = new Vector3((float)death.RelifePosx, 0, (float)death.RelifePosz);
        player.OnDeath(death.killid);
    }

    //主玩家死亡回包
    public void AddHeroDeath(DeathBox death)
    {
        // While spectating, the watched player's death only raises a popup and changes no state.
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("您正在观战的玩家被人炸死了", PopType.Common);
            return;
        }
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(death.Id);
        if (null == player)
        {
            return;
        }
        // For a player whose model is still loading, only the dead flag on its data is set; the
        // behaviour tree is not touched.
        if (!player.m_blIsLoadFinished)
        {
            player.m_playerModelData.m_playerData.BDead = true;
            return;
        }

        // Only a Hero hands the death box to BattleDataModel; every loaded player found here is
        // then marked dead.
        if (player is Hero)
            Singleton<BattleDataModel>.Instance.SetMsgDeath(death);
        player.BHTreeData.SetDead();
    }

    //玩家移动速度改变
    public void SetPlayerSpeed(uint id, float speed)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(id);
        if (null == player)
        {
            return;
        }
        player.MoveSpeed = speed;
    }

    //服务器放置炸弹返回
    public void AddBomb(List<MsgBomb> bombLists)
    {
        Singleton<BombMgr>.Instance.CreateBomb(bombLists);
    }

    //服务器移除炸弹返回
    public void RemoveBomb(MsgBombExp bombExp)
    {
        Singleton<BombMgr>.Instance.OnMsgBombExp(bombExp);
    }

    //服务器添加玩家返回
    public void AddPlayer(MsgPlayer player)
    {
        Singleton<PlayerMgr>.Instance.CreatePlayer(player);
    }

    //服务器结束当前房间
    public void RoomEnd(MsgEndRoom msg)
    {
        //如果结束了，关闭所有UI
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleUI);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.HeroDead);
        Singleton<BattleDataModel>.Instance.SetMsgEndRoom(msg);
        Singleton<PlayerMgr>.Instance.StopAllPlayerMove();

        // Joystick flags are reset only when a JoyStickMgr instance exists.
        if (null != JoyStickMgr.Instance)
        {
            JoyStickMgr.Instance.m_bOppoJoyStick = false;
            JoyStickMgr.Instance.m_bLastOppoJoyStick = false;
        }
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.LevelBattleEndPanel, null);
    }

    //玩家退出戒房间返回
    public void RemovesPlayer(ulong id)
    {
        Singleton<PlayerMgr>.Instance.RemovePlayer(id);
    }

    //玩家灵魂次数返回
    public void RefreshPlayerSoul(MsgPlayerSoulCount msg)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(msg.Id);
        if (player == null)
        {
            Debug.LogError("对象还么创建出来！" + msg.Id);
            return;
        }

        // The data is updated first, then the player's own refresh runs; when the id is the
        // hero's, BattleDataModel is updated as well.
        player.m_playerModelData.m_playerData.SoulNum = msg.SoulNum;

        player.RefreshSoul();

        if (msg.Id == PlayerMgr.HeroIDInRoom)
        {
            Singleton<BattleDataModel>.Instance.RefreshSoul(msg.SoulNum);
        }
    }

    //服务器添加Npc
    public void AddCellObj(List<MsgSceneObj> objs)
    {
        Singleton<NpcMgr>.Instance.CreateNpc(objs);
    }

    //npc死亡
    public void OnKillObj(UInt32 id)
    {
        Singleton<NpcMgr>.Instance.KillNpc(id);
    }

    //服务器添加事件事件物体
    public void AddSceneItem(List<MsgSceneItem> items)
    {
        Singleton<SceneMgr>.Instance.CreateProp(items);
    }

    //服务器移除事件事件物体
    public void RemoveSceneItem(List<SItemDelInfo> items)
    {
        Singleton<SceneMgr>.Instance.RemoveProp(items);
    }

    //玩家释放技能返回
    public void OnPlayerStartSkill(MsgSkill msg)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(msg.PlayerId);

        if (null == player)
        {
            Debuger.LogWarning("[BallCmdModel.OnPlayerStartSkill() => 未找到Player, uid:" + msg.PlayerId + "]");
            return;
        }

        // Skill casts that arrive before the player finishes loading are dropped, unlike buffs,
        // which are kept.
        if (!player.m_blIsLoadFinished)
        {
            return;
        }

        player.CastSkill(msg.SkillId, msg.CD, msg.RemainSkillCount);
    }

    //玩家获得Buff返回
    public void OnBuffStart(MsgStartBuff msg)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(msg.PlayerId);

        if (null == player)
        {
            Debuger.LogWarning("[BallCmdModel.OnBuffStart() => 未找到Player, uid:" + msg.PlayerId + "]");
            return;
        }

        // Before loading finishes, buff starts and ends are applied to the model data instead of
        // the buff manager.
        if (!player.m_blIsLoadFinished)
        {
            //Hero Buff在加载之前就已经接收到了，要先存着，一会用
            player.m_playerModelData.AddBuff(msg);
        }
        else
            player.m_buffMgr.OnAddBuff(msg);
    }

    //玩家Buff结束返回
    public void OnBuffEnd(MsgEndBuff buff)
    {
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(buff.PlayerId);

        if (null == player)
        {
            Debuger.LogWarning("[BallCmdModel.OnBuffEnd() => 未找到Player, uid:" + buff.PlayerId + "]");
            return;
        }
        if (!player.m_blIsLoadFinished)
        {
            player.m_playerModelData.RemoveBuff(buff);
        }
        else
            player.m_buffMgr.OnRemoveBuff(buff);
    }

    //网络心跳返回
    public void OnClientHeartBeat(ClientHeartBeat msg)
    {
        // Ping is the gap between m_flRecHeartTime and m_sendDataTime in milliseconds, e.g. 85
        // when the reply stamp is 85 ms after the send stamp. This method stamps neither time and
        // ignores msg, so both stamps must be set before it runs.
        m_pingTime = m_flRecHeartTime.Subtract(m_sendDataTime).TotalMilliseconds;
        EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Ping_Change));
    }
}
