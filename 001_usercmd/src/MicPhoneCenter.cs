/*
 * Carries in-game voice chat over P2P messages. While recording, each Update reads the newly
 * captured samples from a looping one-second microphone clip. Those samples are compressed on a
 * background thread through Loom and sent on the main thread as timed speech or live speech.
 * Incoming packets are decompressed off the main thread and written into a playback clip at their
 * sample offset; a coroutine starts playback half a second after the first packet and lowers other
 * game sounds until it ends. When MicPhoneCenterPlugins.isUsePluginsAudio is set, most public
 * calls are forwarded to MicPhoneCenterPlugins. Otherwise a registration heartbeat is resent while
 * idle, and a five-second check can report missing audio to an HTTP endpoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each value is cast to a byte and written first in every outgoing packet, so values must stay
/// within a byte.
/// </summary>
public enum MicProtocal : ushort
{
    Register = 1,
    Speek = 2,
    Degister = 3,
    Test = 4,
    Live = 7,
    ShieldSpeak = 8,
    BackShieldSpeak = 9,
}

/// <summary>
/// Singleton assigned in Awake. The sending state (isRecord, isRecording, isLiving) and the
/// receiving state (isRegisted, isdelay, isliveDelay) are shared between Update, the public calls
/// and the playback coroutines.
/// </summary>
public class MicPhoneCenter : MonoBehaviour {
    public static MicPhoneCenter instance { get; private set; }
    /// <summary>
    /// Sample rate of the microphone, and the length in samples of the one-second looping record
    /// clip. Because of this, recordIndex % Freq maps an ever-growing sample count onto a position
    /// in that clip.
    /// </summary>
    public static int Freq = 8000;
    /// <summary>
    /// Seconds of audio the receive clip holds: Start makes 8000 * 7 = 56000 samples, and
    /// ReceiveMic remakes it as curFreq * RTime + curFreq / 4.
    /// </summary>
    public static int RTime = 7;
    /// <summary>
    /// When false, register, deregister and shield packets are not sent.
    /// </summary>
    public static bool isOpenMic = true;
    private string[] Mics;
    public AudioDecoder OldAudioDecoder;
    public AudioDecoder NewAudioDecoder;
#region 包处理

    public System.Net.IPEndPoint IP { get; private set; }
    /// <summary>
    /// Expects "host:port", where host must parse as an IP address literal and port as an int. In
    /// plugin mode the local player ID is appended after "|" and IP stays unset, so SendSpeakCheck
    /// does nothing.
    /// </summary>
    public void SetIP(string ipport)
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.SetUDPIP(ipport+"|"+LocalDataManager.ID);
            return;
        }
        var ipp = ipport.Split(':');
        IP = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ipp[0]), int.Parse(ipp[1]));
    }
#endregion

#region 初始化
    void Awake()
    {
        instance = this;
        Mics = Microphone.devices;
        // Create(false) compresses all outgoing audio and decodes packets not at 16000 Hz;
        // Create(true) decodes 16000 Hz packets.
        OldAudioDecoder = AudioDecoder.Create(false);
        NewAudioDecoder = AudioDecoder.Create(true);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Start () {

        aud = gameObject.AddComponent<AudioSource>();
        aud.clip = AudioClip.Create("Mic", Freq * RTime, 1, Freq, false, false);
        liveAud = gameObject.AddComponent<AudioSource>();
        // One second of live audio at Freq; both clips are replaced with larger ones when audio
        // first arrives.
        liveAud.clip = AudioClip.Create("Live", Freq * 1, 1, Freq, false, false);
        isRecord = false;
        // Opening the microphone here lets Microphone.GetPosition already advance before the first
        // recording starts.
        StartMic();
	}
    /// <summary>
    /// Starts a looping one-second capture on the first device only. With no device, RecordClip
    /// stays unset; exceptions are only logged.
    /// </summary>
    void MicrophoneStart()
    {
        if (Mics != null && Mics.Length > 0)
        {
            try
            {
                RecordClip = Microphone.Start(Mics[0], true, 1, Freq);
            }
            catch (Exception e)
            {
                Debuger.Log("Exception:" + e);
            }
        }
    }
    /// <summary>
    /// Resets per-session state and restores full game volume. IP becomes null, so SendSpeakCheck
    /// is skipped until SetIP runs again.
    /// </summary>
    public void Init()
    {
        isdelay = false;
        OverTime = 0;
        TalkingPlayerID = 0;
        TalkingPlayerName = string.Empty;
        recordIndex = 0;
        offsetIndex = 0;
        isRecord = false;
        isRecording = false;
        isLiving = false;
        leftTime = 0;
        recordLength = 0;
        IP = null;
        SoundManager.instance.setAllVol(1);
        if (NoSpeakList!=null)
        {
            NoSpeakList.Clear();
        }
        if (SpeakBanedDic != null)
        {
            SpeakBanedDic.Clear();
        }
    }
#endregion

#region  记录样本，广播音频
    private AudioSource aud;
    private AudioSource liveAud;
    /// <summary>
    /// isTalking stays true until Time.time passes this value; it is set outside this class and
    /// reset to 0 in Init.
    /// </summary>
    public float OverTime;
    public bool isLiving { get; private set; }
    public bool isRecording { get; private set; }
    public bool isRecord { get; private set; }
    public AudioClip RecordClip;
    private int recordLength;
    /// <summary>
    /// Counts samples consumed since capture began and only grows. offsetIndex is its value when
    /// recording started, so recordIndex - offsetIndex is the sample position within the current
    /// broadcast.
    /// </summary>
    private int recordIndex;
    private int offsetIndex;
    /// <summary>
    /// Peak of the first 30 samples of the latest block, multiplied by 1.5.
    /// </summary>
    public float RecordVolume;
    /// <summary>
    /// 总录制时间
    /// </summary>
    private float recordTime;
    /// <summary>
    /// 剩余可录制时间
    /// </summary>
    public float leftTime { get; private set; }
    /// <summary>
    /// While true, Update skips the registration heartbeat.
    /// </summary>
    public bool isTalking
    {
        get
        {
            return Time.time < OverTime || aud.isPlaying;
        }
    }
    public ulong TalkingPlayerID;
    public List<ulong> NoSpeakList = new List<ulong>();
    public Dictionary<ulong, int> SpeakBanedDic = new Dictionary<ulong, int>();
    public uint IsBaned;

    public string TalkingPlayerName = string.Empty;

    /// <summary>
    /// 开始直播语音(实时直播)
    /// </summary>
    public void StartLive()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            if (MicPhoneCenterPlugins.instance.isLiving)
                return;
            MicPhoneCenterPlugins.instance.StartLive();
            return;
        }

        if (isLiving)
            return;
        isLiving = true;
        StartRecordMic(0);
    }

    /// <summary>
    /// 结束直播语音
    /// </summary>
    public void StopLive()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            if (!MicPhoneCenterPlugins.instance.isLiving)
                return;
            MicPhoneCenterPlugins.instance.StopLive();
            return;
        }

        if (!isLiving)
            return;
        isLiving = false;
        EndRecordMic();
    }
    /// <summary>
    /// 开始广播语音
    /// </summary>
    /// <param name="time">(秒)语音总时长</param>
    public void StartRecordMic(uint time)
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.StartRecordMic(time);
            return;
        }

        if (IsMicBug())
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("你的设备版本不支持实时语音", PopType.Common);
            return;
        }

        // StopLive must come before the isRecord check below. If a live session is running, it
        // calls EndRecordMic, which clears isRecord and lets the timed recording start fresh.
        if (!isRecording && time > 0)
        {
            isRecording = true;
            leftTime = time;
            recordTime = 0;
            complength = 0f;
            decomplength = 0f;
            TalkingPlayerName = LocalDataManager.PlayerName;
            StopLive();
        }
        if (!isRecord)
        {
            if (Mics != null && Mics.Length > 0)
            {
                aud.Stop();
                liveAud.Stop();
                // Game sound is muted while capturing; EndRecordMic restores it.
                SoundManager.instance.setAllVol(0);
                // Queued to the main thread. recordIndex and offsetIndex both take the current
                // microphone position, so the first Update only sends samples captured after this
                // point.
                Loom.QueueOnMainThread(() =>
                {
                    isRecord = true;
                    if (!Microphone.IsRecording(Mics[0]))
                    {
                        MicrophoneStart();
                    }
                    recordIndex = offsetIndex = Microphone.GetPosition(Mics[0]);
                });
            }
        }
    }
    /// <summary>
    /// Bytes sent in the current session, logged in KB by EndRecordMic.
    /// </summary>
    float complength = 0f;
    /// <summary>
    /// 结束广播语音
    /// </summary>
    public void EndRecordMic()
    {
        SoundManager.instance.setAllVol(1);
        Debuger.Log("已发送：" + complength / 1024f + "KB");
        complength = 0f;
        isRecord = false;
        TalkingPlayerName = string.Empty;
    }

    public void StartPlayMic(uint totaltime, uint lefttime)
    {
        // Only the total is used; it sizes the next receive clip built in ReceiveMic.
        RTime = (int)totaltime;
    }



    public void Update()
    {
        if (isRecord)
        {
            if (isRecording)
            {
                // A timed recording ends on the first frame after leftTime drops below zero, e.g.
                // after a little more than five seconds of deltaTime for time 5.
                if (leftTime < 0)
                {
                    recordTime = 0;
                    isRecording = false;
                    EndRecordMic();
                    return;
                }
                recordTime += Time.deltaTime;
                leftTime -= Time.deltaTime;
            }
            if (Mics != null && Mics.Length > 0)
            {
                // % binds before -, so only recordIndex is wrapped. Example: Freq 8000,
                // recordIndex 15000 (clip position 7000), microphone at 500 gives (500 - 7000 +
                // 8000) % 8000 = 1500 new samples across the wrap. Adding Freq keeps the result
                // non-negative.
                recordLength = (Microphone.GetPosition(Mics[0]) - recordIndex % Freq + Freq) % Freq;
            }
            Debuger.Log("recordLength: " + recordLength);
            if (recordLength > 0)
            {
                float[] samples = new float[recordLength];
                // The array goes to PreSendMic, which copies it on a background thread.
                // recordIndex is then advanced so the next frame starts after these samples.
                RecordClip.GetData(samples, recordIndex % Freq);
                RecordVolume = GetVolume(samples) * 1.5f;
                PreSendMic(recordIndex, recordLength, samples);
                recordIndex += recordLength;
            }
        }
        else
        {
            // Heartbeat fires only when a hero exists and is alive, 30 seconds have passed since
            // the last one, and no one is talking. heartTime starts at -10, so the first fires
            // once Time.time exceeds 20.
            if (Singleton<PlayerMgr>.Instance.m_hero != null && Singleton<PlayerMgr>.Instance.m_hero.BHTreeData != null && !Singleton<PlayerMgr>.Instance.m_hero.BHTreeData.m_blIsDead && Time.time - heartTime > 30 && !isTalking)
            {
                heartTime = Time.time;
                RegisterMic();
            }
        }
        // Runs every frame in both branches.
        CheckSpeak();
    }
    /// <summary>
    /// 获取采样数组最响的值
    /// </summary>
    /// <param name="samples"></param>
    /// <returns></returns>
    public float GetVolume(float[] samples)
    {
        float vol = 0;
        int nLen = 0;
        // Only the first 30 samples are scanned, so the result is the peak absolute value of that
        // prefix; an empty array gives 0.
        for (nLen = 0; nLen < 30 && nLen < samples.Length; nLen++)
        {
            if (vol < Mathf.Abs(samples[nLen]))
            {
                vol = Mathf.Abs(samples[nLen]);
            }
        }
        return vol;
    }

    public byte[] Sample2Byte(float[] samples)
    {
        return OldAudioDecoder.CompressAudioData(samples);
    }

    public float[] Byte2Sample(byte[] inData, bool isNew = true)
    {
        // ReceiveMic and ReceiveLiveMic pass curFreq == 16000 here, so only 16000 Hz packets use
        // the new decoder.
        if (isNew)
            return NewAudioDecoder.DecompressAudioData(inData);
        else
            return OldAudioDecoder.DecompressAudioData(inData);
    }

    /// <summary>
    /// Gates delayed playback in both coroutines, and drops packets carrying the local ID while
    /// false.
    /// </summary>
    bool isRegisted;
    /// <summary>
    /// True while a delayed-play coroutine is waiting or playing, so later packets do not recreate
    /// the clip.
    /// </summary>
    bool isdelay;
    bool isliveDelay;

    float heartTime = -10;
    public void RegisterMic()
    {
        if(MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.RegisterMic();
            return;
        }
        Debuger.Log("注册1");
        if (!isOpenMic) return;
        var writeStream = new P2PWriteStream();
        // Layout: protocol byte, local ID, room ID, team ID (0 when HeroTeamID is not above zero),
        // then HeroUID only when blIsHeroSelf is false.
        writeStream.WriteProtocal((byte)(int)MicProtocal.Register);
        writeStream.WriteULong(LocalDataManager.ID);
        writeStream.WriteUInt(Singleton<BattleDataModel>.Instance.m_uintRoomID);
        if (PlayerMgr.HeroTeamID>0)
        {
            writeStream.WriteUInt(PlayerMgr.HeroTeamID);
        }
        else
        {
            writeStream.WriteUInt(0);
        }
        if (!Singleton<PlayerMgr>.Instance.blIsHeroSelf)
            writeStream.WriteULong(PlayerMgr.HeroUID);
        Singleton<P2PMessageManager>.Instance.SendMessage(writeStream, IP);
        // Marked registered as soon as the packet is sent; OnRegisterMic only logs the reply.
        isRegisted = true;
        isdelay = false;
        Debuger.Log("注册2");
    }
    public void DegisterMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.DegisterMic();
            return;
        }
        if (!isOpenMic) return;
        Debuger.Log("反注册");
        var writeStream = new P2PWriteStream();
        // Layout: protocol byte, local ID, room ID. Afterwards both playback sources are stopped
        // and recording is ended, so nothing plays or sends after leaving.
        writeStream.WriteProtocal((byte)(int)MicProtocal.Degister);
        writeStream.WriteULong(LocalDataManager.ID);
        writeStream.WriteUInt(Singleton<BattleDataModel>.Instance.m_uintRoomID);
        Singleton<P2PMessageManager>.Instance.SendMessage(writeStream, IP);
        isRegisted = false;
        isdelay = false;
        if (aud.isPlaying)
            aud.Stop();
        if (liveAud.isPlaying)
            liveAud.Stop();
        EndRecordMic();
    }

    public void ShieldSpeakMic(ulong userID)
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.ShieldSpeakMic(userID);
            return;
        }
        if (!isOpenMic) return;
        var writeStream = new P2PWriteStream();
        // Layout: protocol byte, local ID, then the target user ID; BackShieldSpeakMic uses the
        // same layout with the other protocol.
        writeStream.WriteProtocal((byte)(int)MicProtocal.ShieldSpeak);
        writeStream.WriteULong(LocalDataManager.ID);
        writeStream.WriteULong(userID);
        Singleton<P2PMessageManager>.Instance.SendMessage(writeStream, IP);
    }
    public void BackShieldSpeakMic(ulong userID)
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.BackShieldSpeakMic(userID);
            return;
        }
        if (!isOpenMic) return;
        var writeStream = new P2PWriteStream();
        writeStream.WriteProtocal((byte)(int)MicProtocal.BackShieldSpeak);
        writeStream.WriteULong(LocalDataManager.ID);
        writeStream.WriteULong(userID);
        Singleton<P2PMessageManager>.Instance.SendMessage(writeStream, IP);
    }
    public void OnRegisterMic(P2PReadStream stream)
    {
        // Only the first ID is read, and nothing changes beyond a log.
        var id = stream.ReadULong();
        if (id == LocalDataManager.ID)
        {
            Debuger.Log("注册成功");
        }
    }

    private void PreSendMic(int index, int length ,float[] samples)
    {
        // Compression runs on a background thread and the send is queued back to the main thread.
        // offsetIndex is read when the send runs, not when the samples were taken.
        Loom.RunAsync(() =>
        {
            var index_0 = index;
            var length_0 = length;
            var clipData = new float[length_0];
            Array.Copy(samples, clipData, length_0);
            byte[] datas = Sample2Byte(clipData);
            Loom.QueueOnMainThread(()=>
            {
                SendMic(index_0 - offsetIndex, index_0 - offsetIndex, datas);
            });
        });
    }

    public void SendMic(int index, int offset, byte[] datas)
    {
        Debuger.Log("SendMic");
        // Both index and offset carry the sample position since recording began. Live or Speek is
        // chosen by isLiving at the moment of sending.
        complength += datas.Length;
        var micInfo = new P2PMicInfo(LocalDataManager.ID, index, offset, datas);
        var writeStream = new P2PWriteStream();
        if (isLiving)
            writeStream.WriteProtocal((byte)(int)MicProtocal.Live);
        else
            writeStream.WriteProtocal((byte)(int)MicProtocal.Speek);
        writeStream.WriteData(micInfo);
        Singleton<P2PMessageManager>.Instance.SendMessage(writeStream, IP);
        if(datas != null && datas.Length != 0)
        {
            // Lets CheckSpeak report whether any non-empty audio went out during its window.
            isSendSoundBuffer = true;
        }
    }

    public void ReceiveMic(P2PMicInfo info, int curFreq = 16000)
    {
        // Set for every packet, even one dropped below, so CheckSpeak counts it as received.
        isReciveSoundBuffer = true;
        if (info.PlayerID == LocalDataManager.ID && !isRegisted)
        {
            Debuger.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            return;
        }
        // A new clip is made only when nothing is playing and no delayed start is pending. At
        // 16000 Hz with RTime 7 it holds 16000 * 7 + 4000 = 116000 samples, a quarter second
        // beyond RTime.
        if (!aud.isPlaying && !isdelay)
        {
            Debuger.Log("收到语音");
            decomplength = 0f;
            Destroy(aud.clip);
            aud.clip = AudioClip.Create("Mic", curFreq * RTime + curFreq / 4, 1, curFreq, false, false);
            // Playback later starts at this first packet's offset rather than at zero.
            StartCoroutine(delayPlay(info.Offset));
        }
        decomplength += info.Datas.Length;
        // Decoding runs off the main thread; SetData runs on it. Any exception is logged and that
        // packet is dropped.
        Loom.RunAsync(() =>
        {
            var temp = Byte2Sample(info.Datas, curFreq == 16000);
            Loom.QueueOnMainThread(() =>
            {
                try
                {
                    if (temp != null)
                    {
                        aud.clip.SetData(temp, info.Offset);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Log(e.Message);
                }
            });
        });
    }
    float decomplength = 0f;
    /// <summary>
    /// 延迟播放
    /// </summary>
    /// <param name="offset"></param>
    /// <returns></returns>
    IEnumerator delayPlay(int offset)
    {
        // Buffers half a second before playing; if not registered by then, nothing plays and only
        // isdelay is cleared.
        isdelay = true;
        yield return new WaitForSeconds(0.5f);
        if (isRegisted)
        {
            aud.Play();
            aud.timeSamples = offset;
            isdelay = false;
            // Ducking to 0.3 is skipped while broadcasting live or while a live clip is in its
            // playing state.
            if(!isLiving && !isLivePlayingState)
            SoundManager.instance.setAllVol(0.3f);
            if (liveAud != null && liveAud.isPlaying)
            {
                liveAud.volume = 0.3f;
            }
            // Polls at each frame end until the clip stops, then restores volume and clears
            // TalkingPlayerID.
            while (true)
            {
                yield return new WaitForEndOfFrame();
                if (!aud.isPlaying)
                {
                    if (!isLiving && !isLivePlayingState)
                        SoundManager.instance.setAllVol(1);

                    if(liveAud != null && liveAud.isPlaying)
                    {
                        liveAud.volume = 1;
                    }
                    TalkingPlayerID = 0;
                    isdelay = false;
                    // Makes the next ReceiveLiveMic stop liveAud and rebuild its clip.
                    isLivePlayingStart = true;
                    Debuger.Log("已接收：" + decomplength / 1024f + "KB");
                    break;
                }
            }
        }
        isdelay = false;
        yield break;
    }
    /// <summary>
    /// 收到直播语音
    /// </summary>
    /// <param name="info"></param>
    /// <param name="curFreq"></param>
    public void ReceiveLiveMic(P2PMicInfo info, int curFreq = 16000)
    {
        if (info.PlayerID == LocalDataManager.ID && !isRegisted)
        {
            Debuger.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            return;
        }
        // Set by StartLiveAudClip or by a finished delayPlay; stopping liveAud lets the branch
        // below recreate the live clip.
        if (isLivePlayingStart)
        {
            liveAud.Stop();
        }
        if (!liveAud.isPlaying && !isliveDelay)
        {
            Debuger.Log("收到语音");
            decomplength = 0f;
            int lastTime = (int)Singleton<BattleDataModel>.Instance.GetLastTime();
            // The clip is rebuilt only while the battle's remaining time is above zero: 16000 *
            // 900 = 14,400,000 samples, i.e. 900 seconds. Otherwise packets are still written into
            // the existing clip.
            if (lastTime > 0)
            {
                ResManager.Unload();
                Destroy(liveAud.clip);
                liveAud.clip = AudioClip.Create("Live", curFreq * 900, 1, curFreq, false, false);
                StartCoroutine(liveDelayPlay(info.Offset));
            }
            isLivePlayingStart = false;
        }
        decomplength += info.Datas.Length;
        Loom.RunAsync(() =>
        {
            var temp = Byte2Sample(info.Datas, curFreq == 16000);
            Loom.QueueOnMainThread(() =>
            {
                try
                {
                    if (temp != null)
                    {
                        liveAud.clip.SetData(temp, info.Offset);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Log(e.Message);
                }
            });
        });
    }
    /// <summary>
    /// 直播语音延迟播放
    /// </summary>
    /// <param name="offset"></param>
    /// <returns></returns>
    IEnumerator liveDelayPlay(int offset)
    {
        // Same half-second buffering as delayPlay, but it always ducks game sound to 0.3 and
        // restores 1 when liveAud stops.
        isliveDelay = true;
        yield return new WaitForSeconds(0.5f);
        if (isRegisted)
        {
            liveAud.Play();
            liveAud.timeSamples = offset;
            isliveDelay = false;
            SoundManager.instance.setAllVol(0.3f);
            while (true)
            {
                yield return new WaitForEndOfFrame();
                if (!liveAud.isPlaying)
                {
                    SoundManager.instance.setAllVol(1);
                    TalkingPlayerID = 0;
                    isliveDelay = false;
                    Debuger.Log("已接收：" + decomplength / 1024f + "KB");
                    break;
                }
            }
        }
        isliveDelay = false;
        yield break;
    }
    bool isLivePlayingStart;
    bool isLivePlayingState;
    /// <summary>
    /// isLivePlayingState suppresses ducking in delayPlay; isLivePlayingStart makes the next live
    /// packet restart liveAud.
    /// </summary>
    public void StartLiveAudClip()
    {
        isLivePlayingStart = true;
        isLivePlayingState = true;
    }
    public void StopLiveAudClip()
    {
        isLivePlayingStart = false;
        isLivePlayingState = false;
        SoundManager.instance.setAllVol(1);
    }
    #endregion

    #region 服务器关闭,开启麦克风
    /// <summary>
    /// Does nothing in plugin mode or on devices matched by IsMicBug.
    /// </summary>
    public void CloseMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            return;
        }

        if (IsMicBug())
            return;
        if (Mics != null && Mics.Length > 0)
        {
            Microphone.End(Mics[0]);
        }
    }
    public void StartMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            return;
        }

        if (IsMicBug())
            return;
        MicrophoneStart();
    }

    private bool IsMicBug()
    {
        // True only when the OS string contains "4.1.2", either screen side is under 1000 pixels,
        // and the device model lacks "samsung" in lowercase (IndexOf is case-sensitive). Example:
        // a 800x480 screen on a matching OS with another model returns true.
        if (SystemInfo.operatingSystem.IndexOf("4.1.2") != -1)
        {
            if (Screen.width < 1000 || Screen.height < 1000)
            {
                if (SystemInfo.deviceModel.IndexOf("samsung") == -1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// The buffer flags record whether any audio was received or sent since a check began. waitTime
    /// is the five-second timer shared by both checks.
    /// </summary>
    bool isReciveSoundBuffer = false;
    bool isSendSoundBuffer = false;
    bool isNetStartSendSpeak = false;
    bool isNetStartReciveSpeak = false;
    bool isNetRegisterSpeak = false;
    bool isRegisterUdp = false;
    float waitTime = 5;

    public void CheckSpeak()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
            return;

        // After StartSendNetSpeak, once five seconds have elapsed this reports state 0 if nothing
        // was sent, otherwise 2.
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
                // The receive check reports 3 only when nothing arrived; success sends no report.
                if (!isReciveSoundBuffer)
                {
                    SendSpeakCheck(3);
                }
            }
            // Skipped while the send check runs, so the shared timer is not decremented twice per
            // frame.
            if (!isNetStartSendSpeak)
                waitTime -= Time.deltaTime;
        }
    }


    void SendSpeakCheck(int state)
    {
        // IP is null in plugin mode or after Init, so no report is sent then.
        if (IP ==null)
        {
            return;
        }
        StartCoroutine(HttpBugRequest
                       (
                           LocalDataManager.ID,
                           Singleton<BattleDataModel>.Instance.m_uintRoomID,
                           NetworkUpdater.instance.ServerIP,
                           NetworkUpdater.instance.ServerPort,
                           Uri.EscapeDataString(SystemInfo.deviceModel).Trim(','),
                           Application.platform,
                           Uri.EscapeDataString(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "WiFi" : "2G/3G/4G"),
                           Singleton<BattleDataModel>.Instance.m_intBattleMode.ToString(),
                           Uri.EscapeDataString(QQMath.GetCountTime(Singleton<BattleDataModel>.Instance.GetLastTime())),
                           state,IP.Address.ToString(),
                           "OldSpeak" , TalkingPlayerID,
                           Uri.EscapeDataString(LocalDataManager.PlayerAccount)
                       ));
    }

    public void StartReciveNetSpeak()
    {
        isNetStartReciveSpeak = true;
        // Restarts the shared five-second window and clears the received flag.
        waitTime = 5;
        isReciveSoundBuffer = false;
    }
    public void StartSendNetSpeak()
    {
        isNetStartSendSpeak = true;
        // Restarts the shared five-second window and clears the sent flag.
        waitTime = 5;
        isSendSoundBuffer = false;
    }


    IEnumerator HttpBugRequest(params object[] args)
    {
        string url = "http://report.example/report?type=2&params=";
        // Arguments are joined with commas after params=, e.g. a, b, c gives params=a,b,c; text
        // arguments are escaped by the caller.
        for (var i = 0; i < args.Length - 1; ++i)
        {
            url += (args[i].ToString()) + ",";
        }
        url += (args[args.Length - 1].ToString());
        WWW wWW = new WWW(url);

        Debuger.Log("[卡顿反馈]" + wWW.url);
        // Waits for the request to finish, logs its text and any error, then disposes the request.
        yield return wWW;
        if (wWW.text != null)
        {
            Debuger.Log("[卡顿反馈]" + wWW.text);
        }
        if (wWW.error != null)
        {
            Debuger.Log("[卡顿反馈]" + wWW.error);
        }
        wWW.Dispose();
    }

}
