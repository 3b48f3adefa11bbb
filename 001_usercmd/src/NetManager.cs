/*
 * Keeps one TCP and one UDP client that share a MessageParse, drains both receive pools every
 * frame in Update, and sends each outgoing message over UDP when it is connected, unless TCP is
 * requested. Update declares the link lost and calls the callback registered with listenClose in
 * two cases: TCP stays disconnected for more than 50 checked frames, or, once StartTimeNetCheck
 * has run, no traffic passes for the timeout. Each of the two lazily created instances has its own
 * clients and parser. Connect resets the loss state, and Disconnect with manual true suppresses
 * loss reports until the next Connect.
 */
using UnityEngine;
using System;
using UnityNetwork;

/// <summary>
/// The codes are not contiguous: 8 to 10 are skipped and the last two jump to 68 and 63, so compare
/// against these constants rather than ranges.
/// </summary>
public class NetErrorCode {
    public const uint ErrorCode_OK = 0;
    public const uint ErrorCode_NameErr = 1;
    public const uint ErrorCode_Version = 2;
    public const uint ErrorCode_Room = 3;
    public const uint ErrorCode_Db = 4;
    public const uint ErrorCode_Pass = 5;
    public const uint ErrorCode_Param = 6;
    public const uint ErrorCode_Session = 7;
    public const uint ErrorCode_NotExist = 11;
    public const uint ErrorCode_Offline = 12;
    public const uint ErrorCode_IsFull = 13;
    public const uint ErrorCode_UnPlay = 14;
    public const uint ErrorCode_Follow_Full = 15;
    public const uint ErrorCode_Self = 16;
    public const uint ErrorCode_Verify = 17;//转看、查看需要密码时返回
    public const uint ErrorCode_TooQuick = 18;//点赞太快
    public const uint ErrorCode_Followed = 68; //已经成功关注该频道
    public const uint ErrorCode_RMsgTQuick = 63;//发送私聊消息过快
}

public class NetManager {
    private static NetManager _instance;
    private static NetManager _instanceTeam;       // 战队消息镜像池

    public System.Action OnHttpMsgLoadStart = null;
    public System.Action OnHttpMsgLoadOver = null;

    public System.Action<object> OnHttpMsgErrCallBack = null;
    public System.Action<string> OnHttpMsgConnectErrCallBack = null;

    System.Action closeCallBack = null;


    UnityNetwork.NetTCPClient net;
    UnityNetwork.NetUDPClient udp;
    bool isLinkOk = false;
    bool isManualCloseLink = false;
    System.Type errType;

    private bool needloading = true;

    int LinkCount = 0;
    public MessageParse curMessageParse = null;
    private float _lastSendTime = 0;
    private NetPacketRecv packet;
    /// <summary>
    /// Seconds without traffic before the link counts as lost; the constructor raises it to 300
    /// when MainEntry.m_flIsDev is set.
    /// </summary>
    private float _timeOut = 10f;

    public static NetManager instance {
        get {
            if (_instance == null) {
                _instance = new NetManager();
            }
            return _instance;
        }
    }
    #region
    public static NetManager instanceTeam {
        get {
            if (_instanceTeam == null) {
                _instanceTeam = new NetManager();
            }
            return _instanceTeam;
        }
    }
    #endregion

    public NetManager() {
        isLinkOk = false;
        isManualCloseLink = false;
        curMessageParse = new MessageParse();
        net = new NetTCPClient(curMessageParse);
        udp = new NetUDPClient(curMessageParse);
        if (MainEntry.m_flIsDev) {
            _timeOut = 300f;
        }
    }

    /// <summary>
    /// Parses one message at offset 0 and runs it at once, outside the pools drained in Update; an
    /// unknown id is logged and dropped.
    /// </summary>
    public void DoFrameMsg(int msgID, byte[] data) {
        NetPacketRecv recv = curMessageParse.Read(msgID, data, 0);
        if (recv == null) {
            Debuger.LogWarning("[NetManager.DoFrameMsg() => 未找到msgID" + msgID + "消息逻辑对象!!!]");
            return;
        }
        recv.exce();
        recv = null;
    }

    public UnityNetwork.MessageData getMessageData {
        get {
            return curMessageParse.curMessageData;
        }
    }

    /// <summary>
    /// Must run once per frame, because LinkCount counts frames, not seconds, and the timeout check
    /// only happens here.
    /// </summary>
    public void Update() {
        //===Do Recv Net Msg
        while ((packet = net.curNetPool.GetRecvPacket()) != null) {
            packet.exce();
            packet = null;
            // Received packets also refresh the timestamp, so the timeout measures silence in both
            // directions.
            this._lastSendTime = Time.realtimeSinceStartup;
        }

        while ((packet = udp.curNetPool.GetRecvPacket()) != null) {
            packet.exce();
            packet = null;
            this._lastSendTime = Time.realtimeSinceStartup;
        }

        if (isLinkOk && !isManualCloseLink) {
            if (net.isConnected == false) {
                LinkCount++;
                // For example, at 60 frames per second, 51 disconnected frames take about 0.85
                // seconds. Clearing isLinkOk means the callback fires only once, until LoginOk is
                // set true again.
                if (LinkCount > 50) {
                    isLinkOk = false;
                    if (closeCallBack != null) {
                        closeCallBack();
                    }
                    LinkCount = 0;
                }
            }
            else {
                // For example, with the 10 second timeout, if the last traffic was at 100.0 and
                // the time is now 110.5, then 10.5 > 10 and the link is reported lost.
                if (this._startTimeCheckNet && Time.realtimeSinceStartup - this._lastSendTime > this._timeOut) {
                    isLinkOk = false;
                    if (closeCallBack != null) {
                        closeCallBack();
                    }
                }
            }
        }
    }
    private bool _startTimeCheckNet = false;

    /**
     *  启动长连接时间监测
     */
    public void StartTimeNetCheck() {
        this._startTimeCheckNet = true;
        this._lastSendTime = Time.realtimeSinceStartup;
    }

    public void RegHttpErrorType(System.Type ErrType) {
        errType = ErrType;
    }

    /// <summary>
    /// Shows the Loading panel before sending and passes T's type name to HttpClient.New; reading
    /// NeedLoading here consumes its one-shot value.
    /// </summary>
    public bool httpRequest<T, ErrType>(string url, int msg, Action<T, ErrType> callBack, params object[] args) {
        UIManager.Instance.ShowUI(GamePanelResName.Loading, null);

        return HttpClient.New(url, typeof(T).Name, NeedLoading).Request(msg, callBack, args);
    }

    /// <summary>
    /// Returns false without sending unless T is exactly the type registered through
    /// RegHttpErrorType; no loading panel is shown on this path.
    /// </summary>
    public bool httpRequest<T>(string url, int msg, Action<T> callBack, params object[] args) {
        if (typeof(T) != errType)
            return false;
        return HttpClient.New(url, typeof(T).Name, NeedLoading).Request(msg, callBack, args);
    }

    public static readonly float HeartPackTime = 5.0f;
    public float SendHeartTime = 0;
    public float HaertTimeScale = 1.0f;
    public float GetHeartTime = float.MaxValue;
    /// <summary>
    /// Reading returns the stored value and resets it to true, so setting false affects only the
    /// next read, which means one request.
    /// </summary>
    public bool NeedLoading {
        get {
            var rtn = needloading;
            needloading = true;

            return rtn;
        }
        set {
            needloading = value;
        }
    }
    /// <summary>
    /// Loss detection in Update runs only after a caller sets this to true; setting it to false
    /// also clears the disconnected-frame counter.
    /// </summary>
    public bool LoginOk{
        get {
            return isLinkOk;
        }
        set {
            isLinkOk = value;
            if (value == false)
                LinkCount = 0;
        }
    }

    public bool Connect(string ip, int port) {
        isManualCloseLink = false;
        isLinkOk = false;
        LinkCount = 0;
        return net.Connect(ip, port);
    }

    public bool ConnectUDP(string ip, int port, uint conv) {
        return udp.Connect(ip, port, conv);
    }

    public bool isConnected {
        get {
            return net.isConnected;
        }    
    }

    public bool isConnectedLoginOK {
        get {
            return net.isConnected && isLinkOk;
        }
    }

    /// <summary>
    /// If neither client is connected, the message is dropped without notice and the traffic
    /// timestamp is not refreshed.
    /// </summary>
    public void Send(int msgNo, object obj, bool tcp = false) {
        NetPool curSendPool = null;
        if (!tcp && udp.isConnected) {
            curSendPool = udp.curNetPool;
        }
        else if (net.isConnected) {
            curSendPool = net.curNetPool;
        }
        if (curSendPool != null) {
            curSendPool.AddSendPacket(msgNo, obj);
            _lastSendTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Passing true stops Update from reporting loss until Connect runs again. The traffic timeout
    /// is also switched off, and GetHeartTime is pushed to float.MaxValue.
    /// </summary>
    public void Disconnect(bool manual = false) {
        isManualCloseLink = manual;
        _startTimeCheckNet = false;
        GetHeartTime = float.MaxValue;
        if (net != null) {
            net.Close();
        }
        if (udp != null) {
            udp.Close();
        }
    }
    /// <summary>
    /// Closes only UDP and leaves TCP and the loss-detection state untouched, so later Send calls
    /// go over TCP.
    /// </summary>
    public void DisconnectUDP(bool manual = false) {
        if (udp != null) {
            udp.Close();
        }
    }

    /// <summary>
    /// For example, with a scale of 1, a call at 20.0 seconds sets SendHeartTime to 25.0.
    /// </summary>
    public void setSendHeartTime() {
        SendHeartTime = Time.realtimeSinceStartup + HeartPackTime * HaertTimeScale;
    }

    public void listenClose(System.Action OnLostConnect) {
        closeCallBack = OnLostConnect;
    }
}
