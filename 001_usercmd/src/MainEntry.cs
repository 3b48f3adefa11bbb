/*
 * Unity entry component for the client. Start adds the runtime components, loads resources and
 * then runs the login setup, while Update and LateUpdate drive the game's singleton managers every
 * frame. It also averages the frame rate into FPSStr about once per second, forces a garbage
 * collection after every 180 seconds of accumulated frame time, and handles the Escape key.
 */
using UnityEngine;
using System;
using ClientServerCommon;

public class MainEntry : MonoBehaviour
{
    
    public static MainEntry Instance { get; set; }

    public static bool MoveByServer = false;
    public static bool m_flIsDev = true;

    /// <summary>
    /// 内存回收计时
    /// </summary>
    float lastEsccape = 0;

    void InitMonoComponet()
    {
        // Components are added before resources load, so they already exist when StartLogin runs.
        gameObject.AddComponent<NetworkUpdater>();
        gameObject.AddComponent<SoundManager>();

        //取麦组件
        gameObject.AddComponent<MicPhoneCenterPlugins>();
        //语音播放通道
        gameObject.AddComponent<MicPhoneCenter>();
        //语音流程处理
        gameObject.AddComponent<P2PWorkUpdate>();
        gameObject.AddComponent<ShareTool>();
    }

    void Start()
    {
        Debuger.EnableLog = false;

        Instance = this;
        if (platform.IsRunInMobile)
        {
            m_flIsDev = false;
        }

        InitMonoComponet();

        try
        {
            // StartLogin runs from the load callback; if LoadRes throws, the catch runs it
            // directly so the login screen still appears.
            ResManager.LoadRes(() => 
            {
                StartLogin();
            });
        }
        catch
        {
            StartLogin();
        }
    }

    void StartLogin()
    {
        Singleton<GameStageMachine>.Instance.Init();

        //配置表
        Singleton<ConfigManager>.Instance.Parse();

        // 初始化本地数据持久化
        LocalDataManager.Init();

        //SDK 登录初始化
        Singleton<GameAnalysisMgr>.Instance.SetUp();
        Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Login);

        //上报
        ReportTool.SendGameStep(GameStep.Open_LoginPanel);

        //加载测试界面
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login);

        StartCoroutine(VersionTool.Instance.H_RequestVersion());
        //加载公告
        Singleton<NoticeDataMgr>.Instance.NoticeSetUp();

        // The loading screen is released only after the login panel is shown and the version and
        // notice requests are started.
        LoadingUIManager.instance.Dispose();
    }

    public static string FPSStr { get; set; }

    void Update()
    {
        _flPassTime += Time.deltaTime;
        if (_flPassTime >= 180)
        {
            // Forced collection once accumulated frame time reaches 180 seconds, after which the
            // timer restarts from zero.
            GC.Collect();
            _flPassTime = 0;
        }

        Singleton<GameStageMachine>.Instance.Update();
        AvatarManager.Instance.Update();
        Singleton<EffectManager>.Instance.Update();
        Singleton<FrameMsgProcess>.Instance.Update();
        Singleton<UIManager>.Instance.Update();
        TimerHeap.Tick();

        CalcuFPS();
        Singleton<PopMessageItemMgr>.Instance.Update();

        // Escape opens the exit panel outside battle, and shows the battle exit tips during a
        // fight.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!Singleton<BattleDataModel>.Instance.IsFighting())
            {
                Singleton<UIManager>.Instance.ShowUI(GamePanelResName.ExitGamePanel);
            }
            else
            {
                HeroDeadPanel.ShowFightingExitTips();
            }
        }
    }

    void LateUpdate()
    {
        Singleton<GameStageMachine>.Instance.LateUpdate();
    }
    /// <summary>
    /// 内存优化计时
    /// </summary>
    float _flPassTime = 0;

    uint _continue = 0;
    uint _mut = 0;

    float _timeLeft;      // Left time for current interval   
    float _accum = 0;       // FPS accumulated over the interval    
    int _frames = 0;         // Frames drawn over the interval    
    float _updateInterval = 1.0f;   //更新间隔

    void CalcuFPS()
    {
        _timeLeft -= Time.deltaTime;
        // Adds this frame's rate scaled by timeScale; at 60 frames per second with timeScale 1,
        // each frame adds about 60, so the interval average is about 60.
        _accum += Time.timeScale / Time.deltaTime;
        ++_frames;
        // Interval ended - update FPS text and start new interval
        if (_timeLeft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = _accum / _frames;
            FPSStr = string.Format("{0:F2}", fps); 

            // _timeLeft starts at 0, so the first interval ends after a single frame, and later
            // intervals last _updateInterval seconds.
            _timeLeft = _updateInterval;
            _accum = 0.0f;
            _frames = 0;
        }
    }
}
