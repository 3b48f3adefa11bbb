/*
 * Unity component that drives the voice transport. Awake publishes the component as instance. Init
 * picks between the plugin audio path and P2PManager. Update pumps P2PManager each frame so queued
 * datagrams are handled on the main thread. Handle dispatches each protocol byte to
 * MicPhoneCenter. OnDestroy stops listening when P2PManager is in use.
 */
using UnityEngine;

public class P2PWorkUpdate : MonoBehaviour
{
    public static P2PWorkUpdate instance { get; private set; }
    private void Awake()
    {
        // HandleMessage reaches this component through instance, so this must run before any
        // queued message is drained.
        instance = this;
    }

    public void Init()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.instance.InitUDPAudio();
        }
        else
        {
            Singleton<P2PManager>.Instance.Init();
        }
    }
    void Update()
    {
        if (!MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            Singleton<P2PManager>.Instance.Update();
        }
    }

    public void Handle(byte protocal, P2PReadStream stream)
    {
        Debuger.Log("收到语音协议：" + protocal);
        // Reports the whole datagram length, including the protocol byte that was already read.
        NetSurveyMgr.Instance.OnReciveMsg(NetSurveyItemType.Udp, protocal, stream.GetLength());
        switch (protocal)
        {
            // Case 1 passes the raw stream on; cases 2, 4 and 7 decode a P2PMicInfo first. Cases 2
            // and 4 differ only in the number passed, 8000 or 16000.
            case 1:
                MicPhoneCenter.instance.OnRegisterMic(stream);
                break;
            case 2:
                MicPhoneCenter.instance.ReceiveMic(stream.ReadData<P2PMicInfo>(), 8000);
                break;
            // Protocol 3 is accepted without an error log and does nothing.
            case 3:
                break;
            case 4:
                MicPhoneCenter.instance.ReceiveMic(stream.ReadData<P2PMicInfo>(), 16000);
                break;
            case 7:
                MicPhoneCenter.instance.ReceiveLiveMic(stream.ReadData<P2PMicInfo>(), 8000);
                break;
            default:
                Debuger.LogError("未知协议号:" + protocal);
                break;
        }
    }

    public void OnDestroy()
    {
        if (!MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            Singleton<P2PManager>.Instance.StopListen();
        }
    }
}
