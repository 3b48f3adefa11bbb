/*
 * Drives voice chat through native methods on the Android current activity, keeping in-game sound
 * muted while the microphone records or others speak. Live mode and timed recording share the
 * isRecord flag. Starting either one mutes SoundManager and arms a 0.5 s delay, after which Update
 * calls StartMicRecoder; EndRecordMic restores volume and stops the native recorder. Update also
 * counts down leftTime, which the timed recording and the incoming-speech fade share, and re-rolls
 * RecordVolume. Register, shield and UDP setup pass '|'-joined strings to the native side, and
 * SendSpeakCheck reports a speech status with device and room details over HTTP.
 */
using UnityEngine;
using System.Collections;
using MoPhoGames.USpeak;
using MoPhoGames.USpeak.Codec;
using MoPhoGames.USpeak.Core;
using MoPhoGames.USpeak.Interface;
using MoPhoGames.USpeak.Transports;

public class MicPhoneCenterPlugins : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other code sees the most recently awakened component.
    /// </summary>
    public static MicPhoneCenterPlugins instance { get; private set; }
    bool isFadeMusic = false;
    bool isBeginDelay = false;
    float serverRecordVolume;

    public static int RTime = 7;
    public static bool isUsePluginsAudio = true;
    public static bool isUseNoMicNew = true;

    void Awake()
    {
        instance = this;
        isUsePluginsAudio = true;
        Init();

        // The config value is forwarded to the native side as-is. isUseNoMicNew is true only when
        // its config parses to 1, and int.Parse throws on a non-numeric value.
        if (Singleton<ConfigManager>.Instance.GetGameConfig("SetCheckMicOpen") != null)
        {
            SetCheckMicOpen(Singleton<ConfigManager>.Instance.GetGameConfig("SetCheckMicOpen").Config);
        }

        if (Singleton<ConfigManager>.Instance.GetGameConfig("isUseNoMicNew") != null)
        {
            isUseNoMicNew = int.Parse(Singleton<ConfigManager>.Instance.GetGameConfig("isUseNoMicNew").Config) == 1 ? true : false;
        }

        RefreshIOSMicModel();
    }

    void Start()
    {

    }

    public void Init()
    {
        isRecord = false;
        leftTime = 0;
    }

    public bool isLiving { get; private set; }

    public bool isRecording { get; private set; }

    public bool isRecord { get; private set; }

    /// <summary>
    /// Seconds remaining; both the timed recording countdown and the incoming-speech fade in Update
    /// read and decrement it.
    /// </summary>
    public float leftTime { get; private set; }

    /// <summary>
    /// Countdown to the next RecordVolume refresh; it resets to 0.1 s each time it runs out.
    /// </summary>
    public float duatTime = 0.2f;
    /// <summary>
    /// A value between 0.3 and 1, re-rolled about every 0.1 s while isRecord is set.
    /// </summary>
    public float RecordVolume { get; private set; }

    public void StartLive()
    {
        isLiving = true;
        // Every native call follows this pattern: look up UnityPlayer, fetch its static
        // currentActivity, and call the method of that name on it.
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("StartLive");
            }
        }
        // A time of 0 starts recording with no countdown, so it lasts until StopLive ends it.
        StartRecordMic(0);
    }

    public void StopLive()
    {
        isLiving = false;
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("StopLive");
            }
        }
        EndRecordMic();
    }

    public void StartRecordMic(uint time)
    {
        // A positive time first ends any live session, which clears isRecord, so the block below
        // always runs and the countdown starts. StartRecordMic(5) records for about 5 s, and then
        // Update calls EndRecordMic.
        if (!isRecording && time > 0)
        {
            StopLive();
            isRecording = true;
            leftTime = time;
        }

        if (!isRecord)
        {
            isRecord = true;

            SoundManager.instance.setAllVol(0);

            leftTime = time;

            // Game sound is muted at once, but native recording starts only after about 0.5 s,
            // counted down in Update.
            isBeginDelay = true;
            soundDelayTime = 0.5f;
        }
    }

    public void EndRecordMic()
    {
        // Game volume returns to 1 and the native recorder stops whether or not a countdown was
        // running.
        isRecording = false;
        if (!isRecording)
        {
            SoundManager.instance.setAllVol(1);
        }
        
        isRecord = false;
        StopMicRecoder();
    }

    public void Update()
    {
        if (isRecord)
        {
            if (isRecording)
            {
                // The countdown ends only once leftTime drops below zero, so recording can run one
                // frame past the requested time.
                if (leftTime < 0)
                {
                    isRecording = false;
                    EndRecordMic();
                    return;
                }
                else
                {
                    leftTime -= Time.deltaTime;
                }
            }

            if (duatTime < 0)
            {
                duatTime = 0.1f;
                RecordVolume = UnityEngine.Random.RandomRange(0.3f, 1) * 1;
            }
            duatTime -= Time.deltaTime;
        }

        // Incoming-speech fade: when leftTime runs out, volume returns to 1 and the native side is
        // told that speech stopped. This uses the same leftTime as the recording countdown above.
        if (isFadeMusic)
        {
            if (leftTime < 0)
            {
                isFadeMusic = false;
                SoundManager.instance.setAllVol(1);

                NoticeStopSpeak();
                return;
            }
            else
            {
                leftTime -= Time.deltaTime;
            }
        }

        if (isBeginDelay)
        {
            if (soundDelayTime < 0)
            {
                soundDelayTime = 0.5f;
                isBeginDelay = false;
                StartMicRecoder();
            }
            soundDelayTime -= Time.deltaTime;
        }
    }

    string IPStr = string.Empty;

    public void SetUDPIP(string param)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("SetUDPIP", param);
            }
        }

        // Only the part before the first '|' is kept, for the speech report; a string without '|'
        // is kept whole.
        IPStr = param.Split('|')[0];
    }
    public void InitUDPAudio()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("InitUDPAudio");
            }
        }
    }

    public void RegisterMic()
    {
        // The native registration key is room|team|uid. The team is 0 unless HeroTeamID is above
        // zero, and the uid is 0 when blIsHeroSelf is true. Room 12, team 3 and blIsHeroSelf true
        // give "12|3|0".
        string readType = Singleton<BattleDataModel>.Instance.m_uintRoomID.ToString();

        if (PlayerMgr.HeroTeamID > 0)
        {
            readType += "|" + PlayerMgr.HeroTeamID;
        }
        else
        {
            readType += "|0";
        }

        if (!Singleton<PlayerMgr>.Instance.blIsHeroSelf)
        {
            readType += "|" + PlayerMgr.HeroUID;
        }
        else
        {
            readType += "|0";
        }

        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("RegisterMic", readType);
            }
        }
    }

    public void DegisterMic()
    {
        string roomID = Singleton<BattleDataModel>.Instance.m_uintRoomID.ToString();

        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("DegisterMic", roomID);
            }
        }

        // Unregistering also tells the native side that speech stopped.
        NoticeStopSpeak();
    }

    public void StartMicRecoder()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("StartMicRecoder");
            }
        }
    }

    public void StopMicRecoder()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("StopMicRecoder");
            }
        }
    }

    public void NoticeStartSpeak()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("NoticeStartSpeak");
            }
        }
    }

    public void NoticeStopSpeak()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("NoticeStopSpeak");
            }
        }
    }

    public void ShieldSpeakMic(ulong _userID)
    {
        // The key is the local id and the target user id joined by '|', the same format
        // BackShieldSpeakMic uses.
        string readType = LocalDataManager.ID.ToString() + "|" + _userID.ToString();

        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("ShieldSpeakMic", readType);
            }
        }
    }

    public void BackShieldSpeakMic(ulong _userID)
    {
        string readType = LocalDataManager.ID.ToString() + "|" + _userID.ToString();

        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("BackShieldSpeakMic", readType);
            }
        }
    }

    public void SetCheckMicOpen(string option)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jo != null)
        {
            AndroidJavaObject jp = jo.GetStatic<AndroidJavaObject>("currentActivity");
            if (jp != null)
            {
                jp.Call("SetCheckMicOpen", option);
            }
        }
    }

    public void SetRecordModel(string option)
    {
    }

    void CheckSpeak()
    {
        if (!isUsePluginsAudio)
        {
            return;
        }

        // After StartSendNetSpeak or StartReciveNetSpeak, this waits out waitTime (5 s) and then
        // reports. It sends state 0 if no send buffer was flagged, 2 if one was, and 3 if no
        // receive buffer was flagged; a receive that has a buffer sends nothing. Both branches
        // decrement the same waitTime.
        if (isNetStartSendSpeak)
        {
            if (waitTime <= 0)
            {
                isNetStartSendSpeak = false;

                if (!isSendSoundBuffer)
                {
                    SendSpeakCheck(0);
                }
                else
                {
                    SendSpeakCheck(2);
                }
            }
            waitTime -= Time.deltaTime;
        }

        if (isNetStartReciveSpeak)
        {
            if (waitTime <= 0)
            {
                isNetStartReciveSpeak = false;

                if (!isReciveSoundBuffer)
                {
                    SendSpeakCheck(3);
                }
            }
            waitTime -= Time.deltaTime;
        }
    }

    void SendSpeakCheck(int state)
    {
        // Fourteen fields go into the report in this order. The device model, network type,
        // remaining time and account are percent-escaped, and any reachability other than
        // local-area network is labelled as mobile.
        StartCoroutine(HttpBugRequest(
            LocalDataManager.ID,
            Singleton<BattleDataModel>.Instance.m_uintRoomID,
            NetworkUpdater.instance.ServerIP,
            NetworkUpdater.instance.ServerPort,
            System.Uri.EscapeDataString(SystemInfo.deviceModel).Trim(','),
            Application.platform,
            System.Uri.EscapeDataString(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "WiFi" : "2G/3G/4G"),
            Singleton<BattleDataModel>.Instance.m_intBattleMode.ToString(),
            System.Uri.EscapeDataString(QQMath.GetCountTime(Singleton<BattleDataModel>.Instance.GetLastTime())),
            state,
            IPStr,
            "NewSpeak",
            MicPhoneCenter.instance.TalkingPlayerID,
            System.Uri.EscapeDataString(LocalDataManager.PlayerAccount)
            ));
    }

    public void StartReciveNetSpeak(uint _leftTime)
    {
        // Arms the 5 s receive check, mutes game sound for _leftTime seconds through the fade
        // countdown in Update, and tells the native side that speech started.
        isNetStartReciveSpeak = true;
        waitTime = 5;
        isReciveSoundBuffer = false;

        leftTime = _leftTime;
        isFadeMusic = true;

        SoundManager.instance.setAllVol(0);
        NoticeStartSpeak();
    }

    public void StartSendNetSpeak()
    {
        isNetStartSendSpeak = true;
        waitTime = 5;
        isSendSoundBuffer = false;
    }

    float soundDelayTime = 0.5f;

    // 通知缓存
    bool isReciveSoundBuffer = false;
    bool isSendSoundBuffer = false;

    bool isNetStartSendSpeak = false;
    bool isNetStartReciveSpeak = false;

    float waitTime = 5.0f;

    IEnumerator HttpBugRequest(params object[] args)
    {
        string url = "http://report.example/report?type=2&params=";
        // Arguments are joined with commas and no trailing comma, so (7, 8, 9) gives "7,8,9". At
        // least one argument is required, because the last one is read separately.
        for (int i = 0, length = args.Length - 1; i < length; i++)
        {
            url = url + args[i].ToString() + ",";
        }
        url = url + args[args.Length - 1].ToString();

        WWW www = new WWW(url);

        Debuger.Log("[语音反馈]" + www.url);

        // Waits for the request, logs its text and error, and disposes it.
        yield return www;

        if (null != www.text) Debuger.Log("[语音反馈]" + www.text);
        if (null != www.error) Debuger.Log("[语音反馈]" + www.error);
        www.Dispose();
    }

    public void RefreshIOSMicModel()
    {
        // The iOS mic flag is passed on as "1" or "0".
        SetRecordModel(LocalDataManager.IOSMicModel ? "1" : "0");
    }
}
