/*
 * Connects the game client to its servers in three ways: HTTP requests to the login server, a
 * socket to a battle room through NetManager.instance, and a second socket to the team server
 * through NetManager.instanceTeam. Start registers a handler for each command id on the message
 * table of each socket. The static handlers pass the decoded messages on to singleton models,
 * managers and UI, and they reach object state through the static instance that Awake sets. A room
 * login runs an HTTP login first, then opens the socket to the host:port in the reply and sends
 * MsgLogin, with timed retries. All coroutines run on this one MonoBehaviour, so a
 * StopAllCoroutines call on any path also cancels the others. Update pumps both sockets every
 * frame and sends heartbeats when they are due, and error codes from every channel end in
 * ErrCodeTips.
 */
using UnityEngine;
using System.Collections;
using usercmd;
using UserCmdRet;
using System;
using System.IO;
using System.Text;
using LitJson;
using System.Collections.Generic;
using System.Net;

/// <summary>
/// 网络更新类
/// </summary>
public class NetworkUpdater : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The static handlers below read instance.curModel, ServerIP and the coroutine
    /// methods through it, so they depend on Awake having run before any message is dispatched.
    /// </summary>
    public static NetworkUpdater instance { get; private set; }
    /// <summary>
    /// Base URL for every HTTP call. LoginURL, HttpMsgURL and the /accopt and /changetel requests
    /// each append a path to it. While it is empty, those URLs are only the bare paths.
    /// </summary>
    public static string LoginServer = string.Empty;
    /// <summary>
    /// Room endpoint. OnLoginOK and OnRetStartGame overwrite it from the host part of a server
    /// reply before the connect coroutine uses it.
    /// </summary>
    public string ServerIP = "192.168.184.132";
    /// <summary>
    /// Room port. OnLoginOK and OnRetStartGame replace it with the number after the colon in the
    /// server's address string.
    /// </summary>
    public int ServerPort = 7000;
    /// <summary>
    /// Room login key. It is replaced by the key that comes with each room address and is sent back
    /// in MsgLogin.
    /// </summary>
    public string LoginKey = "110";
    public string PlayerName = string.Empty;
    /// <summary>
    /// Name taken when a login request starts. It is copied into PlayerName only after the HTTP
    /// reply reports Err 0.
    /// </summary>
    private string curPlayerName;
    /// <summary>
    /// Game mode of the pending or current room login. OnMsgLoginResult copies it into the battle
    /// model. OnRetStartGame sets it to 4 and returns early when it is already 4, so a repeated
    /// start message does not reconnect.
    /// </summary>
    public int curModel;
    /// <summary>
    /// Device id captured by RequestLogin. It is used for both the dev field and the signature, so
    /// they match.
    /// </summary>
    private string curDev;
    public string Account = string.Empty;
    public string Password = string.Empty;
    /// <summary>
    /// 缓存上传账户
    /// </summary>
    public static string LogoAccount = string.Empty;
    /// <summary>
    /// 缓存上传注册密码
    /// </summary>
    public static string LogoPassword = string.Empty;

    /// <summary>
    /// Sent as the ver field and built into both login signatures, so a change here changes the
    /// sign the server has to check.
    /// </summary>
    public static string VERSION = "2.9.0";
    /// <summary>
    /// Token of the newest HTTP login attempt, drawn from 0 to 99998. A background response whose
    /// captured key differs is dropped, so only the latest of several overlapping retries reaches
    /// OnLoginOK.
    /// </summary>
    private int curLoginKey;

    //网络监测次数
    private int CheckCount = 3;
    //房间连接失败后重新请求登录的次数
    private int RoomRetryCount = 1;
    /// <summary>
    /// Full login URL with its query string. It is kept so that the room-connect failure path in
    /// OnLoginOK can resend exactly the same request.
    /// </summary>
    private string curLoginUrl = string.Empty;
    /// <summary>
    /// One-shot callback for the next successful ToSpeak reply. It is static because OnToSpeak is
    /// static, and it is cleared after one call so that a later reply does not fire it again.
    /// </summary>
    private static Action<int> OnOk = null;

    /// <summary>
    /// Recomputed on each read, so a later change to LoginServer takes effect at once.
    /// </summary>
    public static string LoginURL
    {
        get { return LoginServer + "/login"; }
    }

    /// <summary>
    /// Endpoint shared by most HTTP commands. The command id passed with each request tells them
    /// apart.
    /// </summary>
    public static string HttpMsgURL
    {
        get { return LoginServer + "/msg"; }
    }

    /// <summary>
    /// Callback stored by CheckTeamSeverOpenTime. It runs and is cleared only when a reply with no
    /// error and a non-null body arrives. A failed reply leaves it in place until the next check
    /// overwrites it.
    /// </summary>
    private static Action OnTeamSeverTime = null;
    /// <summary>
    /// True once the current time reaches OpenTime. OpenTime starts as the moment the class is
    /// initialised, so the team server counts as open until a server reply moves OpenTime into the
    /// future.
    /// </summary>
    public static bool isTeamSeverOpen { get { return DateTime.Now.Subtract(OpenTime).TotalSeconds >= 0; } }
    private static DateTime OpenTime = DateTime.Now;
    /// <summary>
    /// Seconds left until opening, truncated toward zero. For example, 90.7 s ahead gives 90, and
    /// the value turns negative once the opening time has passed.
    /// </summary>
    public static int GetSeverOpenTime()
    {
        return (int)OpenTime.Subtract(DateTime.Now).TotalSeconds;
    }

    /// <summary>
    /// Each call overwrites the stored callback. If two checks overlap, only the callback stored
    /// last runs, and it runs at most once.
    /// </summary>
    public void CheckTeamSeverOpenTime(bool needloading =false,Action onok = null)
    {
        Debuger.Log("CheckTeamSeverOpenTime");
        // The loading flag goes on the main NetManager because the HTTP request travels through
        // it, not through the team socket.
        NetManager.instance.NeedLoading = needloading;
        ReqCheckTeam(OnCheckTeamSeverOpenTime);

        OnTeamSeverTime = onok;
    }
    /// <summary>
    /// Does nothing when msg is non-null or time is null. Otherwise OpenTime becomes now plus
    /// time.OpenTime. For example, 300 makes isTeamSeverOpen false for the next five minutes and
    /// makes GetSeverOpenTime count down from 300.
    /// </summary>
    public void OnCheckTeamSeverOpenTime(ReqCheckTeam time, RetErrorMsg msg)
    {
        if (msg == null)
        {
            if (time != null)
            {
                Debuger.Log("OnCheckTeamSeverOpenTime");
                OpenTime = DateTime.Now.AddSeconds(time.OpenTime);

                if (OnTeamSeverTime != null)
                {
                    OnTeamSeverTime();
                    OnTeamSeverTime = null;
                }
            }
        }
    }
    /// <summary>
    /// HTTP request through the main NetManager to HttpMsgURL with command CheckTeam and no extra
    /// fields. Both the body and the error arrive through callBack.
    /// </summary>
    public void ReqCheckTeam(System.Action<ReqCheckTeam, RetErrorMsg> callBack)
    {
        NetManager.instance.httpRequest<ReqCheckTeam, RetErrorMsg>(HttpMsgURL, (int)(Command.CheckTeam), callBack);
    }

    /// <summary>
    /// Sent on the team socket with no fields set. The answer comes back through OnCreateTeam,
    /// which NetManagerTeamInit registers under the same CreateTeam id.
    /// </summary>
    public void ReqCreateTeam()
    {
        RetCreateTeam ret = new RetCreateTeam();
        NetManager.instanceTeam.Send((int)Command.CreateTeam, ret);
    }

    /// <summary>
    /// The empty request asks for the invite list. The reply goes to OnRetTeamInviteList under the
    /// same command id.
    /// </summary>
    public void ReqTeamInviteList()
    {
        ReqTeamInviteList ret = new ReqTeamInviteList();
        NetManager.instanceTeam.Send((int)Command.TeamInviteList, ret);
    }

    /// <summary>
    /// The field spelled Carrer carries the career value. The reply is handled by OnRetChangeName,
    /// which reacts only to RetCode 0.
    /// </summary>
    public void ReqChangeInfoInTeam(uint career, string nameInTeam)
    {
        usercmd.ReqChangeName word = new usercmd.ReqChangeName();
        word.Name = nameInTeam;
        word.Carrer = career;
        NetManager.instanceTeam.Send((int)Command.ChangeInfoInTeam, word);
    }

    /// <summary>
    /// Empty message on the team socket. OnRetDissolveTeam receives the reply and passes it to
    /// TeamDataModel.
    /// </summary>
    public void ReqDissolveTeam()
    {
        RetDissolveTeam word = new RetDissolveTeam();
        NetManager.instanceTeam.Send((int)Command.DissolveTeam, word);
    }

    /// <summary>
    /// Starts the team match. The reply, RetStartGame, is what switches the client to the room
    /// socket in OnRetStartGame.
    /// </summary>
    public void ReqStartTeamGame()
    {
        ReqStartGame req = new ReqStartGame();
        NetManager.instanceTeam.Send((int)Command.StartGame, req);
    }

    /// <summary>
    /// The reply list is passed to TeamDataModel.OnOnlineFriendListBack through
    /// OnRetOnlineFriendList.
    /// </summary>
    public void ReqOnlineFriendList()
    {
        ReqOnlineFriendList req = new ReqOnlineFriendList();
        NetManager.instanceTeam.Send((int)Command.OnlineFriendList, req);
    }

    /// <summary>
    /// Copies every id into the repeated Ids field and passes type through unchanged as InvType. A
    /// null list throws at ToArray before anything is sent.
    /// </summary>
    public void ReqTeamInvite(List<ulong> ids, uint type)
    {
        ReqTeamInvite req = new ReqTeamInvite();
        req.Ids.AddRange(ids.ToArray());
        req.InvType = type;
        NetManager.instanceTeam.Send((int)Command.TeamInvite, req);
    }

    /// <summary>
    /// Called once from Start. It configures the team connection, then binds each team command id
    /// to its static handler. Handlers receive the already decoded message type named in RegHandle.
    /// </summary>
    public void NetManagerTeamInit()
    {
        NetManager.instanceTeam.HaertTimeScale = 3;
        // When the team socket drops, OnLostTeamConnect runs. It asks HTTP for a fresh team
        // address and reconnects, so team reconnection needs no user action.
        NetManager.instanceTeam.listenClose(OnLostTeamConnect);
        UnityNetwork.MessageData data = NetManager.instanceTeam.getMessageData;

        // The login reply sets LoginOk and the remaining room time. SendHeartPack checks
        // isConnectedLoginOK on this connection before it sends team heartbeats.
        data.RegHandle<RetTeamLogin>((int)Command.RetTeamLogin, OnLoginTeamSever);
        data.RegHandle<RetSendNotice>((int)Command.RetSendNotice, OnRetSendNotice);
        data.RegHandle<RetCreateTeam>((int)Command.CreateTeam, OnCreateTeam);
        data.RegHandle<RetTeamInviteList>((int)Command.TeamInviteList, OnRetTeamInviteList);
        data.RegHandle<RetChangeName>((int)Command.ChangeInfoInTeam, OnRetChangeName);
        data.RegHandle<RetDissolveTeam>((int)Command.DissolveTeam, OnRetDissolveTeam);
        data.RegHandle<RetStartGame>((int)Command.StartGame, OnRetStartGame);
        data.RegHandle<RetOnlineFriendList>((int)Command.OnlineFriendList, OnRetOnlineFriendList);
        data.RegHandle<RetTeamInvite>((int)Command.TeamInvite, OnRetTeamInvite);
        data.RegHandle<RetDoInvite>((int)Command.DoInvite, OnRetDoInvite);
        data.RegHandle<RetPushMsgCmd>((int)Command.RetPushInfo, OnRetPushMsgCmd);
        // Heartbeat replies come back under RetHeartBeatTeam and only refresh GetHeartTime. The
        // lost-connection check in SendReqHeartBeat compares against that time.
        data.RegHandle<ReqHeartBeat>((int)Command.RetHeartBeatTeam, OnRetTeamHeartBeat);
        // Team-side error codes share the same tip table as HTTP and room errors.
        data.RegHandle<RetErrorCmd>((int)Command.RetErrorMsgTeam, OnRetErrorCmd);
    }

    /// <summary>
    /// Closes any loading screen and shows the tip for err.RetCode, or nothing when the code is 0.
    /// </summary>
    public static void OnRetErrorCmd(usercmd.RetErrorCmd err)
    {
        ErrCodeTips(err.RetCode);
    }

    /// <summary>
    /// Records the time of the latest team heartbeat reply. The delayed check queued by
    /// SendReqHeartBeat measures against it.
    /// </summary>
    public static void OnRetTeamHeartBeat(ReqHeartBeat msg)
    {
        NetManager.instanceTeam.GetHeartTime = Time.time;
    }
    /// <summary>
    /// Only MsgType 3 is acted on, and every other push type is ignored. A null push returns at
    /// once.
    /// </summary>
    public static void OnRetPushMsgCmd(RetPushMsgCmd push)
    {
        if (push == null)
            return;
        switch (push.MsgType)
        {
            case 3:
                OnFollowNotice(push.FUser);
                break;
        }
    }
    /// <summary>
    /// 被人加关注
    /// </summary>
    public static void OnFollowNotice(RetPushMsgCmd.FollowUser user)
    {
        // The follow tip is skipped while the stage machine is in the Battle stage, so it does not
        // appear during a fight.
        if (!Singleton<GameStageMachine>.Instance.CheckStage(GameStageMachine.StageType.Battle))
        {
            Singleton<AddFollowTipsMgr>.Instance.ShowAddFollow();
        }
    }


    /// <summary>
    /// Logs the result code and hands the whole reply to TeamDataModel, which decides what the code
    /// means.
    /// </summary>
    public static void OnRetDoInvite(RetDoInvite msg)
    {
        Debuger.Log("OnRetDoInvite:" + msg.RetCode);
        Singleton<TeamDataModel>.Instance.OnRetDoInvite(msg);
    }

    /// <summary>
    /// An incoming invite is forwarded to TeamDataModel.OnReciveTeamInvite, which receives the
    /// whole message.
    /// </summary>
    public static void OnRetTeamInvite(RetTeamInvite inv)
    {
        Debuger.Log("OnRetTeamInvite");
        Singleton<TeamDataModel>.Instance.OnReciveTeamInvite(inv);
    }

    /// <summary>
    /// Only the Players collection is passed on, not the whole message.
    /// </summary>
    public static void OnRetOnlineFriendList(RetOnlineFriendList list)
    {
        Debuger.Log("OnRetOnlineFriendList");

        Singleton<TeamDataModel>.Instance.OnOnlineFriendListBack(list.Players);
    }

    /// <summary>
    /// Switches from the team lobby to a room. It sets curModel to 4, stores the host, port and key
    /// from the message, cancels running coroutines, and connects the main socket with up to five
    /// attempts before sending MsgLogin. It passes no failure callback, so after the last failed
    /// attempt it only closes the loading screen. A second start message while curModel is already
    /// 4 returns early.
    /// </summary>
    public static void OnRetStartGame(RetStartGame msg)
    {
        if (instance.curModel == 4)
            return;
        ReportTool.SendGameStep(GameStep.StartTeam_Game);
        Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Team_Battle_Begin);
        Singleton<LoadingMgr>.Instance.ShowLoadingContent("正在连接房间");
        instance.curModel = 4;
        Debuger.Log("TeamRoomIP: " + msg.Address);
        // Address is host:port. For example, "roomhost:7100" gives ServerIP "roomhost" and
        // ServerPort 7100. With no colon, msgarr[1] throws and the connect is never started.
        string[] msgarr = msg.Address.Split(':');
        instance.ServerIP = msgarr[0];
        instance.ServerPort = int.Parse(msgarr[1]);
        instance.LoginKey = msg.Key;
        // Cancels any login retry or team connect coroutine on this component, so only this room
        // connection keeps running.
        instance.StopAllCoroutines();
        instance.StartCoroutine(instance.CheckConnectedNet(NetManager.instance, msgarr[0], int.Parse(msgarr[1]), () => { instance.MsgLogin(LocalDataManager.PlayerName, msg.Key, true); }, null, 5, true));
    }

    /// <summary>
    /// Hands the dissolve reply straight to TeamDataModel, with no check of its result code.
    /// </summary>
    public static void OnRetDissolveTeam(RetDissolveTeam team)
    {
        Singleton<TeamDataModel>.Instance.OnRetDissolveTeam(team);
    }

    /// <summary>
    /// Only success is handled. A non-zero RetCode produces no tip here.
    /// </summary>
    public static void OnRetChangeName(RetChangeName cn)
    {
        if (cn.RetCode == 0)
        {
            Singleton<TeamDataModel>.Instance.RetChangeInfoSuccess();
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("修改成功", PopType.Common);
        }
    }

    /// <summary>
    /// Null lists are dropped, and any other list replaces the model's invite state through
    /// OnTeamInviteListChange.
    /// </summary>
    public static void OnRetTeamInviteList(RetTeamInviteList list)
    {
        if (null == list)
            return;
        Singleton<TeamDataModel>.Instance.OnTeamInviteListChange(list);
    }

    /// <summary>
    /// The reply body is not read. TeamDataModel.CreateTeamBack is told only that the create reply
    /// arrived.
    /// </summary>
    public static void OnCreateTeam(RetCreateTeam info)
    {
        Singleton<TeamDataModel>.Instance.CreateTeamBack();
    }

    /// <summary>
    /// Registered as the team close listener and also called by the heartbeat timeout. Both routes
    /// restart the HTTP address lookup and the team reconnect.
    /// </summary>
    public static void OnLostTeamConnect()
    {
        instance.ConnectTeamSever();
    }

    /// <summary>
    /// Null notices are ignored, and any other notice opens the scrolling notice panel.
    /// </summary>
    public static void OnRetSendNotice(RetSendNotice notice)
    {
        if (notice != null)
        {
            NoticMsgScrollMgr.instance.Open(notice);
        }
    }

    /// <summary>
    /// Drops the old team socket first so that the new connect starts clean, turns off the loading
    /// screen for the lookup, and asks HTTP for a team address that OnConnectTeamSever then uses.
    /// </summary>
    public void ConnectTeamSever()
    {
        NetManager.instanceTeam.Disconnect(true);
        NetManager.instance.NeedLoading = false;
        HttpRetTeamAddr(OnConnectTeamSever);
    }
    /// <summary>
    /// True while Time.time has not passed LeftLastRoomTime. For example, a team login at 50 s with
    /// RemTime 30 gives true until 80 s. With the initial value 0 it is true only at time 0.
    /// </summary>
    public static bool IFNeedReLoginTeamRoom { get { return Time.time - LeftLastRoomTime <= 0; } }
    /// <summary>
    /// Absolute Time.time until which the last room can still be rejoined. It is set on each team
    /// login from the server's remaining time.
    /// </summary>
    public static float LeftLastRoomTime = 0;
    /// <summary>
    /// Marks the team connection as logged in, which allows team heartbeats to be sent, and
    /// converts the relative RemTime into an absolute deadline.
    /// </summary>
    public static void OnLoginTeamSever(RetTeamLogin ok)
    {
        NetManager.instanceTeam.LoginOk = true;
        LeftLastRoomTime = Time.time + ok.RemTime;
    }

    /// <summary>
    /// Three outcomes. A non-zero error code shows its tip and stops. No error plus a reply body
    /// connects to the address in that body. An error object with code 0 reaches neither branch, so
    /// nothing happens.
    /// </summary>
    public void OnConnectTeamSever(RetTeamAddr data, RetErrorMsg msg)
    {
        if (msg != null && msg.RetCode != 0)
        {
            ErrCodeTips(msg.RetCode);
            return;
        }

        if (msg == null)
        {
            if (data != null)
            {
                // Same host:port split as the room address. A reply without a colon throws at
                // teamsever[1].
                string[] teamsever = data.Address.Split(':');
                StopAllCoroutines();
                // Targets the team socket with five attempts, no failure callback and showWaiting
                // false. After the last failed attempt this path does nothing more, and the next
                // lost-connection event tries again.
                StartCoroutine(CheckConnectedNet(NetManager.instanceTeam, teamsever[0], int.Parse(teamsever[1]), () => { LoginTeamSever(LocalDataManager.PlayerName, data.Key); }, null, 5, false));
            }

        }
    }

    /// <summary>
    /// First message on a newly connected team socket. It carries the player name, the key from the
    /// address reply and the current career id. OnLoginTeamSever handles the answer.
    /// </summary>
    public void LoginTeamSever(string playername, string key)
    {
        usercmd.ReqTeamLogin login = new usercmd.ReqTeamLogin();
        login.Name = playername;
        login.Key = key;
        login.Carrer = (uint)LocalDataManager.CarrerId;
        NetManager.instanceTeam.Send((int)Command.TeamServerLogin, login);
    }

    /// <summary>
    /// Asks the message endpoint for the team server's address and key. ConnectTeamSever passes
    /// OnConnectTeamSever as the callback.
    /// </summary>
    public void HttpRetTeamAddr(Action<RetTeamAddr, RetErrorMsg> callBack)
    {
        NetManager.instance.httpRequest<RetTeamAddr, RetErrorMsg>(HttpMsgURL, (int)(Command.TeamAddr), callBack);
    }

    /// <summary>
    /// Two ways out. An empty or null error text falls through to code 7, which silently re-runs
    /// the account login. Any other text closes loading, shows the failure message, gives the exit
    /// tip during a fight, and replaces the open UI with the relogin panel.
    /// </summary>
    private void OnConnectErr(string err)
    {
        Debuger.Log("[NetWorkupdater.OnConnectErr() => Err:" + err + "]");
        if (string.IsNullOrEmpty(err))
        {
            ErrCodeTips(7);
        }
        else
        {
            Singleton<LoadingMgr>.Instance.CloseLoading(true);
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("服务器神游中", PopType.Common);
            if (Singleton<BattleDataModel>.Instance.IsFighting())
            {
                HeroDeadPanel.ShowFightingExitTips();
            }
            Singleton<UIManager>.Instance.CloseUIPanel();
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.ReloginPanel, null);
        }
    }

    /// <summary>
    /// Called once from Start, before NetManagerTeamInit. It sets the close listener, HTTP error
    /// handling and room message handlers on the main NetManager.
    /// </summary>
    public void NetManagerInit()
    {
        NetManager.instance.listenClose(OnLostConnect);
        NetManager.instance.Disconnect(true);
        // Registers RetErrorMsg as the HTTP error type. The error callback below accepts only
        // objects of exactly that type and ignores all others.
        NetManager.instance.RegHttpErrorType(typeof(RetErrorMsg));
        // Every HTTP error of type RetErrorMsg shows its tip here, and the object is also passed
        // in as the second argument of ErrCodeTips.
        NetManager.instance.OnHttpMsgErrCallBack = (object err) =>
        {
            if (err.GetType() != typeof(RetErrorMsg))
                return;
            RetErrorMsg errMsg = (RetErrorMsg)err;
            ErrCodeTips(errMsg.RetCode, errMsg);
        };
        // Connection-level HTTP failures go to OnConnectErr, where an empty message triggers an
        // automatic re-login instead of the relogin panel.
        NetManager.instance.OnHttpMsgConnectErrCallBack = OnConnectErr;
        UnityNetwork.MessageData data = NetManager.instance.getMessageData;

        // Room socket table. Each command id is bound to the handler that receives its decoded
        // message type. Most handlers forward to BallCmdModel or BattleDataModel on the main
        // thread of the dispatch.
        data.RegHandle<MsgLoginResult>((int)Command.Login, OnMsgLoginResult);
        data.RegHandle<RetErrorMsg>((int)Command.ErrorMsg, OnErrorMsg);
        data.RegHandle<MsgAddPlayer>((int)Command.AddPlayer, OnMsgAddPlayer);
        data.RegHandle<MsgRemovePlayer>((int)Command.RemovePlayer, OnMsgRemovePlayer);
        data.RegHandle<MsgEndRoom>((int)Command.EndRoom, OnEndRoom);
        data.RegHandle<MsgBombAdd>((int)Command.BombAdd, OnMsgBombAdd);
        data.RegHandle<MsgKillCellObj>((int)Command.KillCellObj, OnMsgKillObj);
        data.RegHandle<MsgBombExp>((int)Command.BombExp, OnMsgBombExp);
        data.RegHandle<MsgDeath>((int)Command.Death, OnMsgDeath);
        data.RegHandle<DeathBox>((int)Command.DeathBox, OnMsgHeroDeath);
        data.RegHandle<MsgAddSceneItem>((int)Command.AddSceneItem, OnMsgAddSceneItem);
        data.RegHandle<MsgRemoveSceneItem>((int)Command.RemoveSceneItem, OnMsgRemoveSceneItem);
        data.RegHandle<MsgRelife>((int)Command.PlayerRelife, OnPlayerReLife);
        data.RegHandle<MsgPlayerMove>((int)Command.RetPlayerMove, OnPlayerMove);
        data.RegHandle<MsgPlayerStop>((int)Command.PlayerStop, OnPlayerStop);
        data.RegHandle<MsgForceSetPlayerPosition>((int)Command.ForceSetPlayerPosition, OnForcePlayerPosition);
        data.RegHandle<MsgAddCellObj>((int)Command.AddCellObj, OnAddSceneObj);
        data.RegHandle<MsgTop>((int)Command.Top, OnMsgTop);
        data.RegHandle<RetTeamRankList>((int)Command.TeamRankList, OnMsgTeamTop);
        data.RegHandle<MsgSceneResult>((int)Command.SceneResult, OnSceneResultMsg);
        data.RegHandle<MsgSkill>((int)Command.Skill, OnStartSkill);
        data.RegHandle<MsgStartBuff>((int)Command.StartBuff, OnBuffStart);
        data.RegHandle<MsgEndBuff>((int)Command.EndBuff, OnBuffEnd);
        data.RegHandle<MsgObjBeginMove>((int)Command.ObjBeginMove, OnBulletCreate);
        data.RegHandle<MsgObjEndMove>((int)Command.ObjEndMove, OnBulletDestroy);
        data.RegHandle<MsgObjFly>((int)Command.ObjFly, OnBulletObjBindCreate);
        data.RegHandle<MsgForceSetPlayerSpeed>((int)Command.ForceSetPlayerSpeed, OnSetPlayerSpeed);
        data.RegHandle<RetKillTip>((int)Command.KillTip, OnKillTip);
        data.RegHandle<MsgChangeSkillRet>((int)Command.ChangeSkill, OnChangeSkill);
        data.RegHandle<MsgWillAddCellObj>((int)Command.WillAddCellObj, OnShowNpcWarn);
        data.RegHandle<RetVoiceInfo>((int)Command.VoiceInfo, OnRetVoiceInfo);
        data.RegHandle<RetToSpeak>((int)Command.ToSpeak, OnToSpeak);
        data.RegHandle<RetSpeakUser>((int)Command.SpeakUser, OnRetSpeakUser);
        // Frame sync messages are queued in FrameMsgProcess rather than applied at once.
        data.RegHandle<FrameMsgSync>((int)Command.FrameMsgSync, OnFrameMsg);
        data.RegHandle<ClientHeartBeat>((int)Command.HeartBeat, OnHeartBeat);
        data.RegHandle<MsgPlayerSoulCount>((int)Command.PlayerSoulCount, OnMsgSoulCount);
    }

    /// <summary>
    /// Forwards the upcoming-object notice so that NpcMgr can warn before the object appears.
    /// </summary>
    public static void OnShowNpcWarn(MsgWillAddCellObj msg)
    {
        Singleton<NpcMgr>.Instance.CreateNpcWarn(msg);
    }

    /// <summary>
    /// Null messages are dropped. Any other message is shown as a kill tip.
    /// </summary>
    public static void OnKillTip(RetKillTip msg)
    {
        if (msg == null)
            return;
        Singleton<KillTipsMgr>.Instance.ShowKillTips(msg);
    }

    /// <summary>
    /// Rather than calling a model directly, it wraps the reply in a HERO_CHANGE_SKILL BattleEvent
    /// and dispatches it, so every listener of that event receives it.
    /// </summary>
    public static void OnChangeSkill(MsgChangeSkillRet msg)
    {
        if (msg == null)
            return;
        BattleEvent changeSkill = new BattleEvent(BattleEvent.HERO_CHANGE_SKILL);
        changeSkill.m_msgChangeSkillRet = msg;
        EventDispatcher.Instance.DispatchEvent(changeSkill);
    }

    /// <summary>
    /// Stores onok for OnToSpeak and sends an empty ToSpeak request on the room socket. A second
    /// call before the reply replaces the stored callback.
    /// </summary>
    public void ToSpeak(Action<int> onok)
    {
        Debuger.Log("ToSpeak");
        OnOk = onok;
        ReqToSpeak req = new ReqToSpeak();
        NetManager.instance.Send((int)Command.ToSpeak, req);
    }

    /// <summary>
    /// Acts only when the mic is open and the hero is the local player's own. On RetCode 0 it
    /// starts recording for speak.Time, gives the stored callback the Money value once, and starts
    /// sending through either the plugin path or the built-in path, matching isUsePluginsAudio.
    /// </summary>
    private static void OnToSpeak(RetToSpeak speak)
    {
        if (!MicPhoneCenter.isOpenMic)
            return;
        if (Singleton<PlayerMgr>.Instance.blIsHeroSelf)
        {
            Debuger.Log("OnToSpeak:" + speak.RetCode);
            if (speak.RetCode == 0)
            {
                MicPhoneCenter.instance.StartRecordMic(speak.Time);
                if (OnOk != null)
                {
                    OnOk((int)speak.Money);
                    OnOk = null;
                }
                if (MicPhoneCenterPlugins.isUsePluginsAudio)
                {
                    MicPhoneCenterPlugins.instance.StartSendNetSpeak();
                }
                else
                {
                    MicPhoneCenter.instance.StartSendNetSpeak();
                }
            }
        }
    }

    /// <summary>
    /// Always records the current speaker's id, name and ban flag while the mic is open. Playback
    /// and receiving start only when the speaker is not the local player, so a player's own voice
    /// is not played back to them.
    /// </summary>
    private static void OnRetSpeakUser(RetSpeakUser user)
    {
        if (!MicPhoneCenter.isOpenMic)
            return;
        Debuger.Log("OnRetSpeakUser:" + user.Name);
        MicPhoneCenter.instance.TalkingPlayerID = user.Id;
        MicPhoneCenter.instance.TalkingPlayerName = user.Name;
        MicPhoneCenter.instance.IsBaned = user.IsBaned;
        if (string.IsNullOrEmpty(user.Name))
        {
            Debug.LogWarning("OnRetSpeakUser:" + user.Name);
        }
        if (user.Id != LocalDataManager.ID)
        {
            // OverTime is the absolute end of the other player's turn. For example, NeedTm 8 at
            // Time.time 100 gives 108.
            MicPhoneCenter.instance.OverTime = Time.time + user.NeedTm;
            MicPhoneCenter.instance.StartPlayMic(user.TotalTm, user.NeedTm);
            // Receiving through the network starts only when talk is switched on locally, although
            // playback setup above runs either way.
            if (LocalDataManager.IsTalkON)
            {
                if (MicPhoneCenterPlugins.isUsePluginsAudio)
                {
                    MicPhoneCenterPlugins.instance.StartReciveNetSpeak(user.TotalTm);
                }
                else
                {
                    MicPhoneCenter.instance.StartReciveNetSpeak();
                }
            }
        }
    }

    /// <summary>
    /// Reacts only when the room id differs from the stored one. A repeated voice info for the same
    /// room is ignored, and the mic is registered again only on a room change with talk switched
    /// on.
    /// </summary>
    private static void OnRetVoiceInfo(RetVoiceInfo info)
    {
        if (!MicPhoneCenter.isOpenMic)
            return;
        Debuger.Log("OnRetVoiceInfo:" + info.Address);
        if (Singleton<BattleDataModel>.Instance.m_uintRoomID != info.RoomId)
        {
            MicPhoneCenter.instance.SetIP(info.Address);
            Singleton<BattleDataModel>.Instance.m_uintRoomID = info.RoomId;
            if (LocalDataManager.IsTalkON)
            {
                MicPhoneCenter.instance.RegisterMic();
            }
        }
    }

    /// <summary>
    /// Null messages are dropped. Any other message goes to BallCmdModel as a skill start.
    /// </summary>
    public static void OnStartSkill(MsgSkill msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.OnPlayerStartSkill(msg);
    }

    /// <summary>
    /// Null messages are dropped before the buff start is forwarded.
    /// </summary>
    public static void OnBuffStart(MsgStartBuff msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.OnBuffStart(msg);
    }

    /// <summary>
    /// Null messages are dropped before the buff end is forwarded.
    /// </summary>
    public static void OnBuffEnd(MsgEndBuff msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.OnBuffEnd(msg);
    }

    /// <summary>
    /// The room heartbeat reply goes to BallCmdModel. SendClientHeartBeat records the matching send
    /// time in m_sendDataTime.
    /// </summary>
    public static void OnHeartBeat(ClientHeartBeat msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.OnClientHeartBeat(msg);
    }

    /// <summary>
    /// Null messages are dropped. Any other message refreshes the room leaderboard in
    /// BattleDataModel.
    /// </summary>
    public static void OnMsgTop(MsgTop msg)
    {
        if (msg == null)
            return;
        Singleton<BattleDataModel>.Instance.UpdateTopPlayers(msg);
    }

    /// <summary>
    /// Same pattern for the team leaderboard.
    /// </summary>
    public static void OnMsgTeamTop(RetTeamRankList msg)
    {
        if (msg == null)
            return;
        Singleton<BattleDataModel>.Instance.UpdateTeamTopPlayer(msg);
    }

    /// <summary>
    /// Only the objs collection is passed on to BallCmdModel.AddCellObj.
    /// </summary>
    public static void OnAddSceneObj(MsgAddCellObj msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.AddCellObj(msg.objs);
    }

    /// <summary>
    /// Movement is queued in BallCmdModel as a message, without conversion here.
    /// </summary>
    public static void OnPlayerMove(MsgPlayerMove msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.AddPlayerMove(msg);
    }

    /// <summary>
    /// Stop messages are forwarded unchanged for BallCmdModel to apply.
    /// </summary>
    public static void OnPlayerStop(MsgPlayerStop msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.AddPlayerStop(msg);
    }

    /// <summary>
    /// Server-forced position corrections are forwarded unchanged.
    /// </summary>
    public static void OnForcePlayerPosition(MsgForceSetPlayerPosition msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.ForceSetPlayerPosition(msg);
    }

    /// <summary>
    /// Server positions are in hundredths. For example, Realposx 1250 gives x 12.5. The target is
    /// 60 units along the normalised (X, Z) direction, and a zero direction stays zero, so start
    /// and target coincide. Speed is scaled by the same factor of 100.
    /// </summary>
    public static void OnBulletCreate(MsgObjBeginMove msg)
    {
        Vector3 startPos = new Vector3(msg.Realposx / 100f, 0, msg.Realposz / 100f);
        Vector3 dir = new Vector3(msg.X, 0, msg.Z);
        dir.Normalize();
        Vector3 targetPos = startPos + dir * 60f;
        BulletMgr.Instance.OnCreateBullet(msg.ObjId, (BulletType)msg.ObjType, startPos, targetPos, 0, msg.Speed / 100f, 0);
    }

    public static void OnBulletDestroy(MsgObjEndMove msg)
    {
        // When the bullet still exists, its target is first moved to the server's end position, so
        // that the destroy call below finishes it where the server says it stopped.
        Bullet bullet = BulletMgr.Instance.GetBullet(msg.ObjId, (BulletType)msg.ObjType);
        if (bullet != null)
        {
            bullet.m_kTargetPos = new Vector3(msg.Realposx / 100f, 0, msg.Realposz / 100f);
        }
        BulletMgr.Instance.OnDestroyBullet(msg.ObjId, (BulletType)msg.ObjType, msg.Realposx / 100f, msg.Realposz / 100f);
    }

    /// <summary>
    /// A flying object gets Vector3.zero as its start, the scaled server position as its target,
    /// msg.Way as passed, and the same speed scaling as other bullets.
    /// </summary>
    public static void OnBulletObjBindCreate(MsgObjFly msg)
    {
        Vector3 targetPos = new Vector3(msg.Realposx / 100f, 0, msg.Realposz / 100f);
        BulletMgr.Instance.OnCreateBullet(msg.ObjId, (BulletType)msg.ObjType, Vector3.zero, targetPos, msg.Way, msg.Speed / 100f, 30f);
    }

    /// <summary>
    /// Speed arrives in hundredths. For example, 550 becomes 5.5 before it is handed to
    /// BallCmdModel.
    /// </summary>
    public static void OnSetPlayerSpeed(MsgForceSetPlayerSpeed msg)
    {
        float speed = msg.speed / 100f;
        Singleton<BallCmdModel>.Instance.SetPlayerSpeed(msg.Id, speed);
    }

    /// <summary>
    /// Null frame messages are dropped before they are queued.
    /// </summary>
    public static void OnFrameMsg(FrameMsgSync msg)
    {
        if (msg == null)
            return;
        Singleton<FrameMsgProcess>.Instance.AddFrameMsg(msg);
    }

    /// <summary>
    /// The room-end message goes to BallCmdModel.RoomEnd, and nulls are dropped.
    /// </summary>
    public static void OnEndRoom(MsgEndRoom msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.RoomEnd(msg);
    }

    /// <summary>
    /// Null revive messages are dropped. Any other message is queued as a revive in BallCmdModel.
    /// </summary>
    public static void OnPlayerReLife(MsgRelife msg)
    {
        if (msg == null)
            return;
        Singleton<BallCmdModel>.Instance.AddPlayerReLife(msg);
    }

    /// <summary>
    /// On success the model is updated first, then the main connection is marked logged in, which
    /// allows room heartbeats in SendHeartPack, and the battle mode is taken from curModel. A
    /// failed login is only logged.
    /// </summary>
    public static void OnMsgLoginResult(MsgLoginResult result)
    {
        if (result.ok)
        {
            Singleton<BallCmdModel>.Instance.OnLoginResult(result);
            NetManager.instance.LoginOk = true;
            Singleton<BattleDataModel>.Instance.m_intBattleMode = instance.curModel;
        }
        else
        {
            Debuger.Log("[NetWorkupdater.OnMsgLoginResult() => 登录场景失败]");
        }
    }

    /// <summary>
    /// Forwards the scene result to BallCmdModel.OnSceneResult.
    /// </summary>
    public static void OnSceneResultMsg(MsgSceneResult msg)
    {
        Singleton<BallCmdModel>.Instance.OnSceneResult(msg);
    }

    /// <summary>
    /// Only the sitems list is passed on.
    /// </summary>
    private static void OnMsgAddSceneItem(MsgAddSceneItem item)
    {
        Singleton<BallCmdModel>.Instance.AddSceneItem(item.sitems);
    }

    /// <summary>
    /// Only DelInfos is passed on to RemoveSceneItem.
    /// </summary>
    private static void OnMsgRemoveSceneItem(MsgRemoveSceneItem item)
    {
        Singleton<BallCmdModel>.Instance.RemoveSceneItem(item.DelInfos);
    }

    private static void OnMsgSoulCount(MsgPlayerSoulCount msg)
    {
        Singleton<BallCmdModel>.Instance.RefreshPlayerSoul(msg);
    }

    /// <summary>
    /// Only the bombs list is passed on. Explosions go through OnMsgBombExp with the whole message.
    /// </summary>
    private static void OnMsgBombAdd(MsgBombAdd result)
    {
        Singleton<BallCmdModel>.Instance.AddBomb(result.bombs);
    }

    private static void OnMsgBombExp(MsgBombExp result)
    {
        Singleton<BallCmdModel>.Instance.RemoveBomb(result);
    }

    /// <summary>
    /// Only the killed object's Id reaches BallCmdModel.
    /// </summary>
    private static void OnMsgKillObj(MsgKillCellObj result)
    {
        Singleton<BallCmdModel>.Instance.OnKillObj(result.Id);
    }

    /// <summary>
    /// Removes the player by the id in the message.
    /// </summary>
    private static void OnMsgRemovePlayer(MsgRemovePlayer player)
    {
        Singleton<BallCmdModel>.Instance.RemovesPlayer(player.id);
    }

    /// <summary>
    /// Adds the player record in the message's player field.
    /// </summary>
    private static void OnMsgAddPlayer(MsgAddPlayer player)
    {
        Singleton<BallCmdModel>.Instance.AddPlayer(player.player);
    }

    private static void OnMsgDeath(MsgDeath death)
    {
        Singleton<BallCmdModel>.Instance.AddPlayerDeath(death);
    }

    private static void OnMsgHeroDeath(DeathBox death)
    {
        Singleton<BallCmdModel>.Instance.AddHeroDeath(death);
    }

    /// <summary>
    /// Cache behind HttpLoginSecretKey. While it equals string.Empty, the getter loads it again.
    /// </summary>
    public static string _HttpLoginSecretKey = string.Empty;
    /// <summary>
    /// Lazily built on first read and reused afterwards. Both login signatures append it as the
    /// last piece of the hashed text.
    /// </summary>
    public static string HttpLoginSecretKey
    {
        get
        {
            if (_HttpLoginSecretKey == string.Empty)
            {
                short[] bytes = new short[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                BitCryto crypto = new BitCryto(bytes);
                TextAsset text = null;
                if (text == null)
                {
                    // Loaded from the Resources asset named "key". The bytes are decoded in place,
                    // one at a time, by the BitCryto built above.
                    text = Resources.Load<TextAsset>("key");
                }
                if (text != null)
                {
                    byte[] readBytes = text.bytes;
                    // Reset is called once before the byte loop. Each byte is then replaced by
                    // crypto.Decode of itself, and the decoded bytes are read as UTF-8 text.
                    crypto.Reset();
                    int len = readBytes.Length;
                    for (int i = 0; i < len; ++i)
                    {
                        readBytes[i] = crypto.Decode(readBytes[i]);
                    }
                    _HttpLoginSecretKey = Encoding.UTF8.GetString(readBytes);
                }
                else {
                    // Used when the resource cannot be loaded. Since this value is not empty,
                    // later reads return it without trying the resource again.
                    _HttpLoginSecretKey = "YOUR_HTTP_LOGIN_SECRET_KEY";
                }
            }
            // Returns the cached string from the first successful build.
            return _HttpLoginSecretKey;
        }
    }

    /// <summary>
    /// Account login over HTTP, command 1 on HttpMsgURL. It first drops the room socket and cancels
    /// coroutines, fills missing credentials, hashes the password, signs the request, caches the
    /// account and password in LogoAccount and LogoPassword, and sends fields a, p, ver, dev,
    /// device, r, sign and clientid. ErrCodeTips code 7 calls it with null credentials.
    /// </summary>
    public void HttpReqLogo(Action<usercmd.RetLoginMsg, RetErrorMsg> callBack, string account = null, string password = null, int newaccount = 0)
    {
        NetManager.instance.Disconnect(true);
        StopAllCoroutines();

        // If either argument is null, both are replaced.
        if (account == null || password == null)
        {
            // Stored credentials are used only when a stored account exists and the account list
            // is non-empty. Otherwise both become empty strings.
            if (LocalDataManager.PlayerAccount.Length > 0 && LocalDataManager.GetAccountList().Length > 0)
            {
                account = LocalDataManager.PlayerAccount;
                password = LocalDataManager.PlayerPassword;
            }
            else
            {
                account = string.Empty;
                password = string.Empty;
            }
        }

        // A length of 32 is taken to be an already hashed value and is sent as is. Any other
        // non-empty value is hashed with MD5. For example, "abc" has length 3, so it is hashed. An
        // empty password stays empty.
        if (password.Length != 32 && password.Length > 0)
        {
            password = SecretInfo.ToMd5(password);
        }
        // The int 1 plus the account string concatenates to text, so the hashed input starts with
        // "1", then account, VERSION, device id, escaped platform string and the secret key, in
        // that order. The server's check depends on this exact order.
        string sign = SecretInfo.ToMd5(1 + account + VERSION + GetDeviceInfo() + Uri.EscapeDataString(platform.platformString) + HttpLoginSecretKey);

        string clientID = string.Empty;
        LogoAccount = account;
        LogoPassword = password;
        Debug.Log("Login... " + HttpMsgURL + " a:" + account + " ver:" + VERSION + " dev:" + GetDeviceInfo() + " device:" + Uri.EscapeDataString(platform.platformString) + " r:" + newaccount + " sign:" + sign + " clientid:" + clientID);

        // Field order and names here must match what the server reads. The numeric newaccount
        // value is sent as r.
        NetManager.instance.httpRequest<usercmd.RetLoginMsg, RetErrorMsg>(HttpMsgURL, 1, callBack,
            'a', account,
            'p', password,
            "ver", VERSION,
            "dev", GetDeviceInfo(),
            "device", Uri.EscapeDataString(platform.platformString),
            "r", newaccount,
            "sign", sign,
            "clientid", clientID);
    }

    /// <summary>
    /// Public entry point that only forwards to RequestLogin with the same defaults.
    /// </summary>
    public void login(string playername, int model = (int)Models.LOGIN, ulong oid = 0, int tickets = 0, bool showLoading = false)
    {
        RequestLogin(playername, model, oid, tickets, showLoading);
    }

    /// <summary>
    /// Builds the room login URL with a query from the stored account, password, name, version,
    /// device, platform, mode and oid. It adds ticket only for TICKETS mode and a signature without
    /// the leading "1" used in HttpReqLogo. It then resets the retry counters and starts
    /// HttpRequestLogining.
    /// </summary>
    private void RequestLogin(string playername, int model, ulong oid, int tickets = 0, bool showLoading = false)
    {
        if (showLoading)
            Singleton<LoadingMgr>.Instance.ShowLoadingContent("正在登录服务器");
        curPlayerName = playername;
        Debuger.LogWarning(":::::::::PlayerName:::::::::" + curPlayerName);

        curModel = model;
        curDev = GetDeviceInfo();
        Debuger.LogWarning("------------------url------------------" + LoginURL);
        MForm form = new MForm(LoginURL);
        // Account, password, name, device and platform values are URI-escaped before being added.
        // ver, model and oid are added as they are.
        form.AddField("a", Uri.EscapeDataString(LocalDataManager.PlayerAccount));
        form.AddField("p", Uri.EscapeDataString(LocalDataManager.PlayerPassword));
        form.AddField("u", Uri.EscapeDataString(curPlayerName));
        form.AddField("ver", VERSION);
        Debuger.LogWarning("dev:" + curDev);
        form.AddField("dev", Uri.EscapeDataString(curDev));
        form.AddField("device", Uri.EscapeDataString(platform.platformString));
        form.AddField("model", curModel);
        form.AddField("oid", oid.ToString());
        if (model == (int)Models.TICKETS)
        {
            form.AddField("ticket", tickets);
        }
        // This signature uses the stored PlayerAccount and the device id captured above, so it
        // matches the a and dev fields sent in this same request.
        string sign = SecretInfo.ToMd5(LocalDataManager.PlayerAccount + VERSION + curDev + Uri.EscapeDataString(platform.platformString) + HttpLoginSecretKey);
        form.AddField("sign", sign);

        // Cancels any earlier retry coroutine. The fresh curLoginKey makes any response still in
        // flight from an earlier attempt be discarded.
        StopAllCoroutines();
        curLoginKey = UnityEngine.Random.Range(0, 99999);
        // Three HTTP retries and one extra round after a failed room connect are granted for each
        // login started here.
        CheckCount = 3;
        RoomRetryCount = 1;
        HttpRequestLogining(form.ToUString(), OnLoginOK, curLoginKey);
    }

    /// <summary>
    /// Runs a blocking GET on a background thread through Loom.RunAsync, and in parallel starts a
    /// watchdog coroutine that retries if no answer has stopped it within 2.2 s. A response that
    /// arrives in time is handed back to the main thread.
    /// </summary>
    private void HttpRequestLogining(string url, Action<string> onOk, int key = 0)
    {
        Debuger.LogWarning("[NetworkUpdater.HttpRequestLogining() => " + LoginURL + "]");
        curLoginUrl = url;
        // The watchdog is started before the request, so a request that hangs still leads to a
        // retry or to OnConnectErr.
        StartCoroutine(CheckHttpRequestLogining(url, onOk));
        Action action = () =>
        {
            HttpWebResponse resp = null;
            try
            {
                resp = CreateGetHttpResponse(url);
            }
            catch (WebException ex)
            {
                // HTTP error statuses arrive as WebException. Its Response is kept so that the
                // status code can be shown below. Other exceptions leave resp null, and the
                // attempt is dropped, which leaves the watchdog to retry.
                resp = ex.Response as HttpWebResponse;
            }
            catch (Exception)
            {
            }
            // key was captured when this attempt started. If a retry has drawn a new curLoginKey
            // since then, this older response is closed and ignored.
            if (curLoginKey != key || resp == null)
            {
                if (resp != null)
                    resp.Close();
                return;
            }
            // Unity APIs and UI calls are made only on the main thread, so the result is handled
            // in a closure queued there.
            Action mainCheck = () =>
            {
                // Stops the watchdog and every other coroutine on this component as soon as any
                // response is handled.
                StopAllCoroutines();
                // Only status 200 reads the body and passes it to onOk, with CheckCount reset to
                // 3. Any other status shows the code and closes loading, without calling onOk.
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    CheckCount = 3;
                    if (onOk != null)
                    {
                        using (Stream stream = resp.GetResponseStream())
                        {
                            using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                            {
                                onOk(streamReader.ReadToEnd());
                            }
                        }
                    }
                }
                else
                {
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("StatusCode：" + resp.StatusCode.ToString(), PopType.Common);
                    Singleton<LoadingMgr>.Instance.CloseLoading(true);
                }

                if (resp != null)
                {
                    resp.Close();
                    resp = null;
                }
            };
            Loom.QueueOnMainThread(mainCheck);
        };
        Loom.RunAsync(action);
    }

    /// <summary>
    /// Plain GET with an empty cookie container. A null or empty URL throws before any request is
    /// made. Error statuses surface as WebException from GetResponse.
    /// </summary>
    public static HttpWebResponse CreateGetHttpResponse(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentNullException("url");
        }
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.CookieContainer = new CookieContainer();
        return request.GetResponse() as HttpWebResponse;
    }

    /// <summary>
    /// Starts at -100 so that the first watchdog check always passes the two-second spacing test.
    /// </summary>
    float lastRequestTime = -100;
    /// <summary>
    /// Watchdog for one HTTP login attempt. After 2.2 s, if attempts remain and more than 2 s have
    /// passed since the last retry, it draws a new key and starts another attempt, which brings its
    /// own watchdog. The count is decremented before the test. With CheckCount 3, retries happen at
    /// 3→2, 2→1 and 1→0, and the fourth expiry sees 0, which makes it -1 and calls OnConnectErr. If
    /// the spacing test fails while attempts remain, this coroutine ends without a retry.
    /// </summary>
    private IEnumerator CheckHttpRequestLogining(string url, Action<string> onOk, int key = 0)
    {
        yield return new WaitForSeconds(2.2f);
        if (CheckCount-- > 0 && (Time.time - lastRequestTime) > 2)
        {
            lastRequestTime = Time.time;
            Debuger.LogWarning("重连中..." + CheckCount);
            curLoginKey = UnityEngine.Random.Range(0, 99999);
            HttpRequestLogining(url, onOk, curLoginKey);
        }
        else if (CheckCount <= 0)
        {
            OnConnectErr("couldn't connect to hos");
        }
    }

    /// <summary>
    /// Handles the HTTP login body, a JSON object with Err, Address and Key. A non-zero Err only
    /// shows its tip. Err 0 stores the name, address and key, requires host:port, then connects the
    /// room socket with five attempts. On final failure it resends the same HTTP login once,
    /// because RoomRetryCount is 1, before reporting the connection error.
    /// </summary>
    private void OnLoginOK(string text)
    {
        if (text == null) return;
        Debuger.LogWarning("------Http-----:" + text);
        JsonData jd = JsonMapper.ToObject(text);
        // Err is read as text and parsed. A missing field or a value that is not a number throws
        // here, before any state changes.
        int err = int.Parse(jd["Err"].ToString());
        if (err != 0)
        {
            ErrCodeTips(uint.Parse(jd["Err"].ToString()));
        }
        else
        {
            PlayerName = curPlayerName;
            ServerIP = jd["Address"].ToString();
            LoginKey = jd["Key"].ToString();
            Debuger.Log("LoginKey:" + LoginKey);
            // An address without a colon is rejected here, before anything is split, so the split
            // below always has a second part.
            if (!ServerIP.Contains(":"))
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("房间服务器地址错误", PopType.Common);
                Singleton<LoadingMgr>.Instance.CloseLoading(true);
                return;
            }
            Singleton<LoadingMgr>.Instance.ShowLoadingContent("正在连接房间");
            // The port is read before ServerIP is cut down to its host. For example,
            // "roomhost:7100" gives port 7100 and then ServerIP "roomhost".
            ServerPort = int.Parse(ServerIP.Split(':')[1]);
            ServerIP = ServerIP.Split(':')[0];
            Debuger.LogWarning("RoomIP: " + ServerIP + ":" + ServerPort);
            // On success the client sends MsgLogin with the stored name and key. On failure it
            // draws a new key and resends curLoginUrl through this same OnLoginOK while
            // RoomRetryCount-- is still above 0, so one extra HTTP round happens. After that it
            // gives up with an error text, which shows the relogin panel.
            StartCoroutine(CheckConnectedNet(NetManager.instance, ServerIP, ServerPort, () => { MsgLogin(PlayerName, LoginKey, true); }, () =>
            {
                if (RoomRetryCount-- > 0)
                {
                    curLoginKey = UnityEngine.Random.Range(0, 99999);
                    HttpRequestLogining(curLoginUrl, OnLoginOK, curLoginKey);
                }
                else
                {
                    OnConnectErr("couldn't connect to hos");
                }
            }));
        }
    }

    /// <summary>
    /// One connection attempt per call. It disconnects, waits a frame, calls Connect, and if
    /// Connect returns true it polls each frame for up to about 4 seconds of deltaTime. Once the
    /// socket is connected it waits one more frame and runs LoginAC. A failed attempt calls itself
    /// with times - 1, so times = 5 gives at most five attempts, about 20 s in total when every
    /// attempt waits out its timeout. The last attempt runs FailAC, or closes loading when there is
    /// no FailAC and showWaiting is true. The parameter named instance hides the static field here,
    /// so every call goes to the connection that was passed in.
    /// </summary>
    private IEnumerator CheckConnectedNet(NetManager instance, string ip, int port, Action LoginAC, Action FailAC = null, int times = 5, bool showWaiting = true)
    {
        instance.Disconnect(true);
        yield return new WaitForEndOfFrame();

        if (instance.Connect(ip, port))
        {
            float time = 4;
            while (time > 0)
            {
                yield return new WaitForEndOfFrame();
                if (instance.isConnected)
                {
                    yield return new WaitForEndOfFrame();
                    LoginAC();
                    yield break;
                }
                else
                    time -= Time.deltaTime;
            }
        }
        if (times > 1)
            yield return StartCoroutine(CheckConnectedNet(instance, ip, port, LoginAC, FailAC, times - 1, showWaiting));
        else if (FailAC != null)
            FailAC();
        else if (showWaiting)
            Singleton<LoadingMgr>.Instance.CloseLoading(true);
    }

    /// <summary>
    /// Immediate UDP reconnect on the given connection, with no wait or retry. The old UDP link is
    /// dropped before ConnectUDP is called with conv.
    /// </summary>
    public static void CheckConnectedUDP(NetManager instance, string ip, int port, uint conv)
    {
        instance.DisconnectUDP(true);
        instance.ConnectUDP(ip, port, conv);
    }

    /// <summary>
    /// Shared error sink for HTTP, room and team errors. It always closes the loading screen first,
    /// then shows the text for err. Codes 0 and 79995 show nothing, and codes with no case, such as
    /// 46 or 90, show an unknown-error text that includes the number. msg is accepted but not read.
    /// </summary>
    public static void ErrCodeTips(uint err, RetErrorMsg msg = null)
    {
        Singleton<LoadingMgr>.Instance.CloseLoading(true);

        switch (err)
        {
            default:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未知错误(" + err + ")", PopType.Common);
                break;
            case 0:
                break;
            case 1:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("名字非法", PopType.Common);
                break;
            case 2:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("版本号错误", PopType.Common);
                break;
            case 3:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未找到房间", PopType.Common);
                break;
            case 4:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("数据库错误", PopType.Common);
                break;
            case 5:
                // Code 5 also opens the account login UI before the tip, so the user can enter
                // other credentials.
                Singleton<AccountLoginMgr>.Instance.ShowAccountLogin();
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("密码错误", PopType.Common);
                break;
            case 6:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("参数错误", PopType.Common);
                break;
            case 7:
                // Code 7 shows no tip. It re-runs HttpReqLogo with null credentials, so the stored
                // account is reused and PlayerHandle receives the result. OnConnectErr with an
                // empty text reaches this path too.
                instance.HttpReqLogo(Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo, null, null);
                break;
            case 8:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("解码错误", PopType.Common);
                break;
            case 9:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未知指令", PopType.Common);
                break;
            case 10:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("账号名已存在", PopType.Common);
                break;
            case 11:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("账号不存在", PopType.Common);
                break;
            case 12:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("玩家离线", PopType.Common);
                break;
            case 13:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("房间已满，暂时无法加入", PopType.Common);
                break;
            case 14:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("玩家不在游戏", PopType.Common);
                break;
            case 15:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("关注人数满", PopType.Common);
                break;
            case 16:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能关注自己", PopType.Common);
                break;
            case 17:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("验证失败", PopType.Common);
                break;
            case 18:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("操作太快", PopType.Common);
                break;
            case 19:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("邮箱已绑定", PopType.Common);
                break;
            case 20:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("邮箱不合法", PopType.Common);
                break;
            case 21:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("其它地方登录", PopType.Common);
                break;
            case 22:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("金币不足", PopType.Common);
                break;
            case 23:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("麦上有人", PopType.Common);
                break;
            case 24:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("语音服务器出错", PopType.Common);
                break;
            case 25:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未找到组队服务器", PopType.Common);
                break;
            case 26:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("组队模式暂不能加入", PopType.Common);
                break;
            case 27:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已在组队游戏中", PopType.Common);
                break;
            case 28:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("队伍已满", PopType.Common);
                break;
            case 29:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("邀请已超时", PopType.Common);
                break;
            case 30:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("只有队长才能点开始游戏", PopType.Common);
                break;
            case 31:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不在组队状态", PopType.Common);
                break;
            case 32:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未找到目标房间", PopType.Common);
                break;
            case 33:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未找到目标队伍", PopType.Common);
                break;
            case 34:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未购买物品", PopType.Common);
                break;
            case 35:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("验证码错误", PopType.Common);
                break;
            case 36:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("短信服务器出错", PopType.Common);
                break;
            case 37:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未绑定手机", PopType.Common);
                break;
            case 38:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("手机号错误", PopType.Common);
                break;
            case 39:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经别人加过了", PopType.Common);
                break;
            case 40:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("游戏次数不够", PopType.Common);
                break;
            case 41:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("手机号已被绑定", PopType.Common);
                break;
            case 42:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能找回自己", PopType.Common);
                break;
            case 43:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("今天短信次数已用完", PopType.Common);
                break;
            case 44:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("错误已超过最大限制", PopType.Common);
                break;
            case 45:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("数量不足", PopType.Common);
                break;
            case 47:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("门票不足", PopType.Common);
                break;
            case 48:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("生命数不足", PopType.Common);
                break;
            case 49:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("泡泡糖不足", PopType.Common);
                break;
            case 50:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("购买次数已用完", PopType.Common);
                break;
            case 51:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("材料不足", PopType.Common);
                break;
            case 52:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("闪电战房间不能加入", PopType.Common);
                break;
            case 53:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("账号被封", PopType.Common);
                break;
            case 54:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("等级不够", PopType.Common);
                break;
            case 55:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("闪电战暂不能加入", PopType.Common);
                break;
            case 56:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("使用次数已用完", PopType.Common);
                break;
            case 57:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("文件太大", PopType.Common);
                break;
            case 58:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("文件上传失败", PopType.Common);
                break;
            case 59:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经点赞", PopType.Common);
                break;
            case 60:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("没有点赞", PopType.Common);
                break;
            case 61:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("语音已经听过", PopType.Common);
                break;
            case 62:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("照片太多", PopType.Common);
                break;
            case 63:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("留言间隔太短", PopType.Common);
                break;
            case 64:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能给自己点赞", PopType.Common);
                break;
            case 65:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能喜欢自己", PopType.Common);
                break;
            case 66:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("操作太快", PopType.Common);
                break;
            case 67:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("喜欢扣金币成功", PopType.Common);
                break;
            case 68:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已关注", PopType.Common);
                break;
            case 69:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("小号关注太多", PopType.Common);
                break;
            case 70:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("防止小号刷喜欢数量", PopType.Common);
                break;
            case 71:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能签到", PopType.Common);
                break;
            case 72:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("你已经被增加到黑名单", PopType.Common);
                break;
            case 73:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("赛季切换", PopType.Common);
                break;
            case 74:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经给你加过泡泡糖了", PopType.Common);
                break;
            case 75:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经加过泡泡糖了", PopType.Common);
                break;
            case 76:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("增加黑名单数量太多", PopType.Common);
                break;
            case 77:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("萌新不能邀请", PopType.Common);
                break;
            case 78:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("修改用户名", PopType.Common);
                break;
            case 79:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("同手机注册号或黑名单", PopType.Common);
                break;
            case 80:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("该房间平均段位太低,无法加入", PopType.Common);
                break;
            case 81:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("暂未开放", PopType.Common);
                break;
            case 82:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不在自建房间中", PopType.Common);
                break;
            case 83:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间不是房主", PopType.Common);
                break;
            case 84:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间人数不够", PopType.Common);
                break;
            case 85:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间权限不够", PopType.Common);
                break;
            case 86:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间还未结束", PopType.Common);
                break;
            case 87:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("加入自建房间列表", PopType.Common);
                break;
            case 88:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间不是好友", PopType.Common);
                break;
            case 89:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间模式不能加入", PopType.Common);
                break;
            case 91:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("泡泡糖冻结中", PopType.Common);
                break;
            case 92:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("进化等级不够", PopType.Common);
                break;
            case 93:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("审核中", PopType.Common);
                break;
            case 94:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("封禁中", PopType.Common);
                break;
            case 95:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("邮箱错误", PopType.Common);
                break;
            case 96:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("发送邮件失败", PopType.Common);
                break;
            case 97:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("模拟器用户", PopType.Common);
                break;
            case 98:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间密码错误", PopType.Common);
                break;
            case 99:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间权限不够加入失败", PopType.Common);
                break;
            case 100:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("二维码过期", PopType.Common);
                break;
            case 101:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间人数或队伍数量错误", PopType.Common);
                break;
            case 102:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自建房间已被踢出房间", PopType.Common);
                break;
            case 103:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("自由模式不能加入", PopType.Common);
                break;
            case 104:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("语音已被屏蔽24小时", PopType.Common);
                break;
            case 105:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("语音已被屏蔽20分钟", PopType.Common);
                break;
            case 111:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("玩家在线", PopType.Common);
                break;
            case 112:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("玩家正在游戏", PopType.Common);
                break;
            case 113:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("玩家正在组队", PopType.Common);
                break;
            case 114:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("非法设备", PopType.Common);
                break;
            case 115:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("一个月内重复修改账号", PopType.Common);
                break;
            case 116:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("请求发送验证码过于频繁", PopType.Common);
                break;
            case 117:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("验证失效，请重新验证", PopType.Common);
                break;
            case 118:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("无法同时加入另一个房间", PopType.Common);
                break;
            case 120:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("经纬度错误", PopType.Common);
                break;
            case 200:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("卡号码无效", PopType.Common);
                break;
            case 201:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("账号已经领过奖励", PopType.Common);
                break;
            case 202:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("今日红包发送次数已用完", PopType.Common);
                break;
            case 203:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("没有留言权限", PopType.Common);
                break;
            case 210:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("领取召回奖励对方游戏次数不够", PopType.Common);
                break;
            case 211:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("领取召回奖励达最大次数", PopType.Common);
                break;
            case 212:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("领取完成,不能再领取", PopType.Common);
                break;
            case 213:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("被别人召回了", PopType.Common);
                break;
            case 301:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不是群主", PopType.Common);
                break;
            case 302:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("群组不存在或已关闭", PopType.Common);
                break;
            case 303:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("你已加入该群组", PopType.Common);
                break;
            case 304:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("你无权限创建此类房间", PopType.Common);
                break;
            case 305:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("群组人数已达上限", PopType.Common);
                break;
            case 400:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("战队已不存在", PopType.Common);
                break;
            case 401:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("战队已满", PopType.Common);
                break;
            case 402:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("没被邀请加入战队", PopType.Common);
                break;
            case 403:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("退出战队一段时间之内不能加入战队", PopType.Common);
                break;
            case 404:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经加入战队", PopType.Common);
                break;
            case 405:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("战队名字已经存在", PopType.Common);
                break;
            case 406:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("邀请超时", PopType.Common);
                break;
            case 407:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("没有位置", PopType.Common);
                break;
            case 408:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("扣金币失败", PopType.Common);
                break;
            case 409:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能提升队员上限", PopType.Common);
                break;
            case 410:
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("达到邀请上线", PopType.Common);
                break;
            // 79995 is handled silently, like 0, so it never reaches the unknown-error tip.
            case 79995:
                break;
        }
    }


    /// <summary>
    /// Pumps the room socket, then NetSurveyMgr, then the team socket every frame. Heartbeats are
    /// sent after that, so their due check sees this frame's connection state.
    /// </summary>
    private void Update()
    {
        NetManager.instance.Update();
        NetSurveyMgr.Instance.Update();
        NetManager.instanceTeam.Update();

        SendHeartPack();
    }

    /// <summary>
    /// The static instance must exist before Start registers handlers, and the handlers use it.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Binds the room handlers, then the team handlers, once per component lifetime.
    /// </summary>
    private void Start()
    {
        NetManagerInit();
        NetManagerTeamInit();

    }

    /// <summary>
    /// Closes both sockets on quit.
    /// </summary>
    private void OnApplicationQuit()
    {
        NetManager.instance.Disconnect(true);
        NetManager.instanceTeam.Disconnect(true);
    }
    /// <summary>
    /// Sends a team heartbeat on both pause and resume, because status is not checked.
    /// </summary>
    void OnApplicationPause(bool status)
    {
        SendReqHeartBeat();
    }
    /// <summary>
    /// Every argument is copied into MsgSkillCastReq. targetID is cast to uint, so a negative value
    /// wraps, for example -1 becomes 4294967295.
    /// </summary>
    public void ReqCastSkill(uint skillID, int vectX = 0, int vectZ = 0, int realPosX = 0, int realPosZ = 0, int targetID = 0, uint way = 0)
    {
        MsgSkillCastReq req = new MsgSkillCastReq();
        req.SkillId = skillID;
        req.X = vectX;
        req.Z = vectZ;
        req.Realposx = realPosX;
        req.Realposz = realPosZ;
        req.TargetId = (uint)targetID;
        req.Way = way;
        NetManager.instance.Send((int)Command.SkillCastReq, req);
    }

    /// <summary>
    /// Pushes a scene object: uid and the direction value go out as Id and Way.
    /// </summary>
    public void ReqPushNpc(uint uid, uint dir)
    {
        MsgSceneObjPush req = new MsgSceneObjPush();
        req.Id = uid;
        req.Way = dir;
        NetManager.instance.Send((int)Command.SceneObjPush, req);
    }

    /// <summary>
    /// The move direction, current position and client time are sent as they are given on the room
    /// socket, with no scaling here.
    /// </summary>
    public void ReqPlayerMove(int moveX, int moveZ, int currPosX, int currPosZ, float time)
    {
        MsgMove req = new MsgMove();
        req.X = moveX;
        req.Z = moveZ;
        req.Realposx = currPosX;
        req.Realposz = currPosZ;
        req.Time = time;
        NetManager.instance.Send((int)Command.PlayerMove, req);
    }

    /// <summary>
    /// Tells the room server that loading is finished, always with ok true and the current career
    /// id.
    /// </summary>
    public void ReqLoadSceneComplete()
    {
        MsgLoadScene req = new MsgLoadScene();
        req.ok = true;
        req.carrer = (uint)LocalDataManager.CarrerId;
        NetManager.instance.Send((int)Command.LoadSceneComplete, req);
    }

    /// <summary>
    /// Sends the hero's room id with the single skill from LocalDataManager as the only entry in
    /// the Skills list.
    /// </summary>
    public void ReqChangeSkill()
    {
        MsgChangeSkillReq req = new MsgChangeSkillReq();
        req.Id = PlayerMgr.HeroIDInRoom;
        req.Skills.Add((uint)(LocalDataManager.Skill));
        NetManager.instance.Send((int)Command.ChangeSkill, req);
    }

    /// <summary>
    /// The career argument is cast to uint for the revive request. The reply comes back through
    /// OnPlayerReLife.
    /// </summary>
    public void ReqPlayerReLife(int career)
    {
        MsgRelife req = new MsgRelife();
        req.Carrer = (uint)career;
        NetManager.instance.Send((int)Command.PlayerRelife, req);
    }

    /// <summary>
    /// Asks the room server to place a bomb at the given integer position. The answer comes back
    /// through OnMsgBombAdd.
    /// </summary>
    public void ReqMsgBombAdd(int realPosX, int realPosZ)
    {
        ReqBombAdd req = new ReqBombAdd();
        req.Realposx = realPosX;
        req.Realposz = realPosZ;
        NetManager.instance.Send((int)Command.BombAdd, req);
    }

    //
    // 处理接收的消息
    //

    public static void OnErrorMsg(RetErrorMsg msg)
    {
        // Null messages are ignored. Otherwise the code goes to the same tip table used by HTTP
        // and team errors.
        if (msg != null)
        {
            ErrCodeTips(msg.RetCode);
        }
    }

    /// <summary>
    /// Sends the room login, then initialises P2PWorkUpdate. The name and key are also stored
    /// locally, so a later reconnect reuses them. The reply arrives as MsgLoginResult under the
    /// same Login id.
    /// </summary>
    public void MsgLogin(string name, string key, bool isNew)
    {
        MsgLogin login = new MsgLogin();
        login.key = key;
        login.name = name;
        login.carrer = (uint)LocalDataManager.CarrerId;
        PlayerName = name;
        LoginKey = key;
        LocalDataManager.PlayerName = name;
        NetManager.instance.Send((int)Command.Login, login, false);
        P2PWorkUpdate.instance.Init();
    }

    /// <summary>
    /// The loading flag is set on the shared NetManager right before the request, so it applies to
    /// this call.
    /// </summary>
    public void HttpReRelationStat(Action<usercmd.RetRelationStat, RetErrorMsg> callBack, bool loading = true)
    {
        NetManager.instance.NeedLoading = loading;
        NetManager.instance.httpRequest<usercmd.RetRelationStat, RetErrorMsg>(HttpMsgURL, (int)(Command.RelationStat), callBack,
            'u', LocalDataManager.ID
            );
    }

    /// <summary>
    /// Fetches the detail info of user uid, sent as u.
    /// </summary>
    public void HttpReqDetailInfo(Action<RetDetailInfo, RetErrorMsg> callBack, ulong uid)
    {
        NetManager.instance.httpRequest<RetDetailInfo, RetErrorMsg>(HttpMsgURL, (int)(Command.DetailInfo), callBack,
            'u', uid
            );
    }

    /// <summary>
    /// Fetches the match list of user uid, sent as u.
    /// </summary>
    public void HttpReqMathList(Action<RetMatchList, RetErrorMsg> callBack, ulong uid)
    {
        NetManager.instance.httpRequest<RetMatchList, RetErrorMsg>(HttpMsgURL, (int)(Command.MatchList), callBack,
            'u', uid
            );
    }

    /// <summary>
    /// This call passes only RetErrorMsg as its type argument, so callBack receives just the error
    /// or success code.
    /// </summary>
    public void HttpReqAddStar(Action<RetErrorMsg> callBack, ulong uid)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddStar), callBack,
            'u', uid
            );
    }

    /// <summary>
    /// Sends the local user id as u, the icon index as i and an empty p field.
    /// </summary>
    public void HttpReqSetIcon(Action<RetErrorMsg> callBack, int icon)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)Command.SetIcon, callBack,
            'u', LocalDataManager.ID, 'i', icon, 'p', string.Empty
            );
    }

    /// <summary>
    /// The page range goes in p as "min,max". For example, the defaults give "0,5".
    /// </summary>
    public void HttpReqFollowList(Action<RetFollowList, RetErrorMsg> callBack, uint min = 0, uint max = 5)
    {
        NetManager.instance.httpRequest<RetFollowList, RetErrorMsg>(HttpMsgURL, (int)(Command.FollowList), callBack,
            'u', LocalDataManager.ID, 'p', string.Format("{0},{1}", min, max)
            );
    }

    /// <summary>
    /// Same "min,max" paging as the follow list, defaulting to "0,5".
    /// </summary>
    public void HttpReqFirendList(Action<RetFriendList, RetErrorMsg> callBack, uint min = 0, uint max = 5)
    {
        NetManager.instance.httpRequest<RetFriendList, RetErrorMsg>(HttpMsgURL, (int)(Command.FriendList), callBack,
            'u', LocalDataManager.ID, 'p', string.Format("{0},{1}", min, max)
            );
    }

    /// <summary>
    /// Fans use a default page of "0,6".
    /// </summary>
    public void HttpReqFansList(Action<RetFansList, RetErrorMsg> callBack, uint min = 0, uint max = 6)
    {
        NetManager.instance.httpRequest<RetFansList, RetErrorMsg>(HttpMsgURL, (int)(Command.FansList), callBack,
       'u', LocalDataManager.ID, 'p', string.Format("{0},{1}", min, max)
       );
    }
    /// <summary>
    /// Requests the enemy list, typed as RetBlackList, for the local user id.
    /// </summary>
    public void HttpReqEnemyList(Action<RetBlackList, RetErrorMsg> callBack)
    {
        NetManager.instance.httpRequest<RetBlackList, RetErrorMsg>(HttpMsgURL, (int)(Command.EnemyList), callBack,
            'u', LocalDataManager.ID
            );
    }

    /// <summary>
    /// Ban info is keyed by toid rather than u, with the local user id.
    /// </summary>
    public void HttpReqBansList(Action<RetBanInfoList, RetErrorMsg> callBack)
    {
        NetManager.instance.httpRequest<RetBanInfoList, RetErrorMsg>(HttpMsgURL, (int)(Command.OPBanInfo), callBack,
            "toid", LocalDataManager.ID
            );
    }

    /// <summary>
    /// Follows a user by account name, sent as a. The overload below uses the numeric id as u with
    /// the same command.
    /// </summary>
    public void HttpAddFollow(Action<RetErrorMsg> callBack, string usrName)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddFollow), callBack,
               'a', usrName
               );
    }

    public void HttpAddFollow(Action<RetErrorMsg> callBack, ulong Id)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddFollow), callBack,
               'u', Id
               );
    }

    /// <summary>
    /// Unfollows by numeric id, sent as u.
    /// </summary>
    public void HttpUnFollow(Action<RetErrorMsg> callBack, ulong Id)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.UnFollow), callBack,
               'u', Id
               );
    }
    /// <summary>
    /// 下清黑名单
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="id"></param>
    public void DelBanList(Action<RetErrorMsg> callback, ulong id)
    {
        // Clears the target id from the ban list, sent as toid.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.DelBan), callback,
            "toid", id
            );
    }
    /// <summary>
    /// 添加黑名单
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="id"></param>
    public void AddBanList(Action<RetErrorMsg> callback, ulong id)
    {
        // Adds the target id to the ban list with command AddBan.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddBan), callback,
            "toid", id
            );
    }

    public void AddRemark(Action<RetErrorMsg> callback, ulong id, string text)
    {
        // Note text for user id, sent as the fields u and t.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddUserNote), callback,
           "u", id, "t", text
           );
    }

    public void GetTopMessages(Action<RetGetTopMessages, RetErrorMsg> callback, ulong id)
    {
        // Pinned messages for user id. The result type is RetGetTopMessages.
        NetManager.instance.httpRequest<RetGetTopMessages, RetErrorMsg>(HttpMsgURL, (int)(Command.GetTopMessages), callback,
           "u", id
           );
    }
    /// <summary>
    /// 下一页留言
    /// </summary>
    public void RetNextMessage(Action<RetRecentMessages, RetErrorMsg> callback, ulong id, string mid)
    {
        // Pages older messages from mid onward for user id.
        NetManager.instance.httpRequest<RetRecentMessages, RetErrorMsg>(HttpMsgURL, (int)(Command.GetRecentMessages), callback,
           "u", id, "mid", mid
           );
    }
    /// <summary>
    /// 获取新的留言
    /// </summary>
    public void GetNewMessages(Action<RetNewMessages, RetErrorMsg> callback, ulong id, string mid)
    {
        // Asks for messages newer than mid for user id.
        NetManager.instance.httpRequest<RetNewMessages, RetErrorMsg>(HttpMsgURL, (int)(Command.GetNewMessages), callback,
           "u", id, "mid", mid
           );
    }

    public void RetLeaveMessage(Action<RetErrorMsg> callBack, ulong id, string content)
    {
        // Posts content as t on user id's message board.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.LeaveMessage), callBack,
           "u", id, "t", content
           );
    }

    public void RetReplayMessage(Action<RetErrorMsg> callBack, string mid, string content)
    {
        // Replies to the message mid with content.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.ReplayMessage), callBack,
           "mid", mid, "t", content
           );
    }

    public void RetAddMesStar(Action<RetErrorMsg> callBack, string mid)
    {
        // Adds a like to message mid, and the call below removes it.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.AddMsgStar), callBack,
           "mid", mid
           );
    }

    public void RetDelMsgStar(Action<RetErrorMsg> callBack, string mid)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.DelMsgStar), callBack,
           "mid", mid
           );
    }

    public void RetDeleteMessage(Action<RetErrorMsg> callBack, string mid)
    {
        // Deletes message mid.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.DelMessage), callBack,
           "mid", mid
           );
    }
    public void HttpAccoptCheckBindTel(Action<RetErrorMsg> callback, string tel)
    {
        // Account operations go to the /accopt path under LoginServer rather than HttpMsgURL, with
        // the command id choosing the action.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.CheckBindTel), callback,
           "tel", tel

           );
    }

    /// <summary>
    /// Asks for a binding code for tel on /accopt.
    /// </summary>
    public void HttpAccoptAskBindCode(Action<RetErrorMsg> callback, string tel)
    {
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.AskBindCode), callback,
           "tel", tel

           );
    }

    public void HttpAccoptBindTel(Action<RetErrorMsg> callback, string code, string dev, string tel, string p)
    {
        // Sends the code, device, phone number and p together to bind the phone number.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.BindTel), callback,
           "code", code,
           "dev", dev,
           "tel", tel,
           "p", p
               );
    }

    public void HttpFillInfo(Action<RetErrorMsg> callBack, params object[] args)
    {
        // args are forwarded unchanged after the command id, in the place where the other calls
        // list alternating field names and values.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.FillInfo), callBack, args);
    }

    public void HttpAccoptChangePasswd(Action<RetErrorMsg> callback, string oldStr, string newStr)
    {
        // Password change on /accopt with old and new fields.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.ChangePasswd), callback,
           "old", oldStr,
           "new", newStr
               );
    }

    public void HttpAcceptAskChangeAccount(Action<RetAskChangeAcc, RetErrorMsg> callback, string dev)
    {
        // Starts an account transfer for dev. The reply type is RetAskChangeAcc.
        NetManager.instance.httpRequest<RetAskChangeAcc, RetErrorMsg>(LoginServer + "/accopt",(int)(Command.TransferAccount), callback,
                 "dev", dev
               );
    }

    public void HttpAccoptAskTelCode(Action<RetErrorMsg> callback)
    {
        // Requests a transfer code with no extra fields.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.TransferAskCode), callback
               );
    }

    public void HttpAccoptSubmitTelCode(Action<RetErrorMsg> callback, string dev, string code)
    {
        // Submits the transfer code for dev.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.TransferSubmitCode), callback,
            "dev", dev,
            "code", code
            );
    }

    public void HttpAccoptCheckAccount(Action<CheckAccountRet, RetErrorMsg> callback, string name)
    {
        // Checks a transfer target name. The reply comes as CheckAccountRet.
        NetManager.instance.httpRequest<CheckAccountRet, RetErrorMsg>(LoginServer + "/accopt", (int)(Command.CheckTransferName), callback,
            "name", name
            );
    }
    public void AccoptChangeAccount(Action<RetErrorMsg> callback, string name, string dev)
    {
        // Finishes the transfer to name for dev.
        NetManager.instance.httpRequest<RetErrorMsg>(LoginServer + "/accopt", (int)(Command.TransferTo), callback,
            "name", name, "dev", dev
            );
    }

    public void ChangetelAskTel(Action<usercmd.UserTel, RetErrorMsg> callback)
    {
        // Reads the bound phone from the /changetel path, with no fields.
        NetManager.instance.httpRequest<usercmd.UserTel, RetErrorMsg>(LoginServer + "/changetel", (int)(Command.ChangeTelAskPhone), callback
               );
    }
    /// <summary>
    /// 检查关注者列表是否有变化
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="follows"></param>
    public void HttpCheckFollows(Action<RetCheckFollows, RetErrorMsg> callBack, string follows)
    {
        // No request is made for a null or empty follows string, and callBack is then never
        // called.
        if (!string.IsNullOrEmpty(follows))
        {
            NetManager.instance.httpRequest<RetCheckFollows, RetErrorMsg>(HttpMsgURL, (int)(Command.CheckFollow), callBack,
                   'f', follows
                   );
        }
    }
    /// <summary>
    /// 禁麦
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="pid"></param>
    /// <param name="rid"></param>
    public void ToBanVoice(Action<RetErrorMsg> callback, ulong pid, uint rid)
    {
        // Mutes player pid in room rid, sent as u and rid.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.BanVoice), callback,
            "u", pid, "rid", rid);
    }
    /// <summary>
    /// 解除禁麦
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="pid"></param>
    /// <param name="rid"></param>
    public void ToUnBanVoice(Action<RetErrorMsg> callback, ulong pid, uint rid)
    {
        // Same fields as ToBanVoice, with the UnBanVoice command.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.UnBanVoice), callback,
            "u", pid, "rid", rid);
    }
    /// <summary>
    /// 全服前三击杀排行榜
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="day"></param>
    public void HttpKillerNumRankList(Action<RetEatNumRankList, RetErrorMsg> callBack, int day)
    {

        // The day value is sent as t. The reply type is shared with the soul ranking below.
        NetManager.instance.httpRequest<RetEatNumRankList, RetErrorMsg>(HttpMsgURL, (int)(Command.EatNumRankList), callBack,
           't', day
           );
    }
    /// <summary>
    /// 全服前三粉丝排行榜
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="day"></param>
    public void HttpRetFansNumRankList(Action<RetFansNumRankList, RetErrorMsg> callBack, int day)
    {

        // Fan ranking for the given day, sent as t.
        NetManager.instance.httpRequest<RetFansNumRankList, RetErrorMsg>(HttpMsgURL, (int)(Command.FanNumRankList), callBack,
           't', day
           );
    }
    /// <summary>
    /// 全服前三泡泡糖排行榜
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="day"></param>
    public void HttpRetSoulNumRankList(Action<RetEatNumRankList, RetErrorMsg> callBack, int day)
    {
        // Uses the same RetEatNumRankList reply type as the kill ranking, with the SoulNumRankList
        // command.
        NetManager.instance.httpRequest<RetEatNumRankList, RetErrorMsg>(HttpMsgURL, (int)(Command.SoulNumRankList), callBack,
            't', day
            );
    }

    /// <summary>
    /// 全服段位前三排行榜
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="day"></param>
    public void HttpRetLevelNumRankList(Action<RetGLevelRankList, RetErrorMsg> callBack, int day)
    {
        NetManager.instance.httpRequest<RetGLevelRankList, RetErrorMsg>(HttpMsgURL, (int)Command.GlevelRank, callBack,
            't', 3
            );
    }
    /// <summary>
    /// 购买皮肤
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="item_id"></param>
    public void RetBuyWidget(Action<RetErrorMsg> callBack, int item_id)
    {
        // Buys the item whose id is sent as id.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)Command.BuyItem, callBack,
             "id", item_id
             );
    }

    public void RetUseWidget(Action<RetErrorMsg> callBack, int item_id)
    {
        // Uses the item by id with command UseItem.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)Command.UseItem, callBack,
            "id", item_id
            );
    }

    public void RetUnloadWidget(Action<RetErrorMsg> callBack, int item_id)
    {
        // Sends the item id with command CarryItem.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)Command.CarryItem, callBack,
            "id", item_id
            );
    }

    /// <summary>
    /// 请求商店信息
    /// </summary>
    /// <param name="callBack"></param>
    public void RequestShopItemsInfo(Action<RetWidgetShop, RetErrorMsg> callBack)
    {
        // Shop data needs no fields, only the command id.
        NetManager.instance.httpRequest<RetWidgetShop, RetErrorMsg>(HttpMsgURL, (int)Command.WidgetShop, callBack);
    }

    public void GetWeixinReward(Action<RetErrorMsg> callback, string code)
    {
        // Sends the code with a fixed type field of 1.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.GetBindTelWeixinReward), callback,
            "code", code, "type", 1
            );
    }

    public void FindEMoney(Action<RetErrorMsg> callBack, string account, string phone)
    {
        // Sends account as a and phone as tel.
        NetManager.instance.httpRequest<RetErrorMsg>(HttpMsgURL, (int)(Command.FindEMoney), callBack,
            "a", account, "tel", phone);
    }

    public void RetEMoneyState(Action<RetEMoneyState, RetErrorMsg> callback)
    {
        // Queries the state with no fields.
        NetManager.instance.httpRequest<RetEMoneyState, RetErrorMsg>(HttpMsgURL, (int)(Command.RetEMoneyState), callback);
    }

    /// <summary>
    /// Called each frame from Update. A connection sends its heartbeat only when it is connected
    /// and logged in and the real time since startup has reached its next send time, so each send
    /// pushes that time forward.
    /// </summary>
    private void SendHeartPack()
    {
        if (NetManager.instance.isConnectedLoginOK && Time.realtimeSinceStartup >= NetManager.instance.SendHeartTime)
        {
            SendClientHeartBeat();
        }


        if (NetManager.instanceTeam.isConnectedLoginOK && Time.realtimeSinceStartup >= NetManager.instanceTeam.SendHeartTime)
        {
            SendReqHeartBeat();
        }
    }

    /// <summary>
    /// Sends a team heartbeat, schedules the next one, then queues a check after HeartPackTime ×
    /// 0.6. That check reconnects if the last reply is older than HeartPackTime × 0.7. For example,
    /// with a HeartPackTime of 10 s, the check runs 6 s later and reconnects when no reply has come
    /// for over 7 s.
    /// </summary>
    public void SendReqHeartBeat()
    {
        ReqHeartBeat req = new ReqHeartBeat();
        NetManager.instanceTeam.Send((int)Command.HeartBeatTeam, req);
        NetManager.instanceTeam.setSendHeartTime();
        Loom.QueueOnMainThread(() =>
        {
            if (Time.time - NetManager.instanceTeam.GetHeartTime > NetManager.HeartPackTime * 0.7f)
            {
                OnLostTeamConnect();
            }
        }, NetManager.HeartPackTime * 0.6f);
    }

    /// <summary>
    /// The room heartbeat is sent with the flag true. After setSendHeartTime, the send moment is
    /// stored in BallCmdModel.m_sendDataTime for the model to use with the reply.
    /// </summary>
    public void SendClientHeartBeat()
    {
        ClientHeartBeat req = new ClientHeartBeat();
        NetManager.instance.Send((int)Command.HeartBeat, req, true);
        NetManager.instance.setSendHeartTime();
        Singleton<BallCmdModel>.Instance.m_sendDataTime = System.DateTime.Now;
    }

    /// <summary>
    /// Handles a dropped room socket. It disconnects, cancels coroutines, unregisters the mic and
    /// shows a single-button alert. When the alert is confirmed, the end-room flag is cleared, the
    /// battle UI is closed, and the client returns to the login panel and stage.
    /// </summary>
    public static void OnLostConnect()
    {
        NetManager.instance.Disconnect(true);
        instance.StopAllCoroutines();
        Action<bool> onok = (value) =>
        {
            Singleton<BattleDataModel>.Instance.m_blIsEndRoom = false;
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleUI);
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login, null);
            Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Login);
        };
        MicPhoneCenter.instance.DegisterMic();
        Singleton<UIAlertMgr>.Instance.ShowTitleConfirm("断线提示", "服务器已断开链接，请重新登录", ConfirmType.SingleBtn, false, onok);
    }

    /// <summary>
    /// The device id sent as dev and used in both signatures is Unity's
    /// SystemInfo.deviceUniqueIdentifier.
    /// </summary>
    public static string GetDeviceInfo()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    private string GetClientID()
    {
        string retStr = string.Empty;
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        retStr = currentActivity.Call<string>("GetClientId");
        return retStr;
    }

    /// <summary>
    /// 复制到剪贴板
    /// </summary>
    /// <param name="copyStr"></param>
    public void PasteBoard(string copyStr)
    {
        // Goes through Unity's Android Java bridge and calls the Java method PasteBoard on the
        // current activity with copyStr.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("PasteBoard", copyStr);
    }
}
