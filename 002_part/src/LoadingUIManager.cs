/*
 * Drives the loading screen. Start checks connectivity and fetches the remote version text. If the
 * remote middle version number is higher, the app-download popup opens; in every other case
 * resource initialisation begins. StartDownRes asks ResmgrNative to initialise from a server in
 * Driver.RES_URL_List, moving to the next one on each retry. OnInitResFinish then downloads the
 * needed resources, asking the player first when not on a LAN, or finishes if nothing is needed.
 * Update shows download progress and runs two timeouts, and a timeout or a failed download retries
 * through delayStart. Finish runs once and calls AllFinsh.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoadingUIManager : MonoBehaviour
{

    /// <summary>
    /// Seconds left before an unfinished initialisation is retried. StartDownRes sets it to 30, 15
    /// or 10 by attempt number, and ResetCopyFileTime restores 30.
    /// </summary>
    float loadTimeout = 30;      //加载资源超时时间
    /// <summary>
    /// Seconds allowed between successful downloads before a retry; each completed file restores it
    /// to 30.
    /// </summary>
    float upLoadTimeout = 20;    //上传资源超时时间

    string strState = string.Empty;


    public UILabel loadingText;
    public UILabel loadingState;
    public static LoadingUIManager instance { get; private set; }
    /// <summary>
    /// True from StartDownRes until OnInitResFinish, which selects the initialisation countdown in
    /// Update.
    /// </summary>
    bool isLoadTimeout;  //是否是加载超时状态
    private bool beginLoad;
    private string[] groupsWant;
    private IList<LocalVersion.ResInfo> downLoadList;
    public static Action AllFinsh;
    private bool isFinshIntoGame = false;

    private UISlider _silder;
    private float total = 0;

    /// <summary>
    /// index counts StartDownRes attempts. On the eighth call, index 7 exceeds maxCount 6, so
    /// initialisation is abandoned and loading finishes.
    /// </summary>
    private int maxCount = 6;
    private int index = 0;

    private void Awake()
    {
        instance = this;
        loadingText = transform.Find("loadingTxt").gameObject.GetComponent<UILabel>();
        loadingState = transform.Find("loadingState").gameObject.GetComponent<UILabel>();
        _silder = transform.Find("Slider/Slider_bg").GetComponent<UISlider>();
        SetProgressValue(0.0f);

        ReportTool.SendGameStep(GameStep.Active_Game);
    }

    public void Dispose()
    {
        Destroy(gameObject);
    }

    //比较版本大小
    private bool isForced;
    /// <summary>
    /// Encodes major.minor.patch as major*1000000+minor*1000+patch, so 1.2.3 becomes 1002003, and
    /// returns true when the local version is at least the remote one. It also sets isForced
    /// whenever the remote minor number is higher, whatever the major. Strings without exactly
    /// three parts return false, and non-numeric parts make int.Parse throw.
    /// </summary>
    public bool CheckVersion(string version)
    {
        string[] vers1 = Driver.APP_UPDATE_VERSION.Split('.');
        string[] vers2 = version.Split('.');
        if (vers1.Length != 3 || vers2.Length != 3)
        {
            return false;
        }
        int v1 = 0;
        int v2 = 0;
        v1 = int.Parse(vers1[0]) * 1000000 + int.Parse(vers1[1]) * 1000 + int.Parse(vers1[2]);
        v2 = int.Parse(vers2[0]) * 1000000 + int.Parse(vers2[1]) * 1000 + int.Parse(vers2[2]);
        isForced = int.Parse(vers2[1]) > int.Parse(vers1[1]);
        return v1 >= v2;
    }

    private IEnumerator ReqCheckVersion()
    {
        ReportTool.SendGameStep(GameStep.Check_Version);
        // Milliseconds since 1970 are appended as a query string so a cached copy of Version.txt
        // is not returned.
        string nowTime = DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();
        string severurl = Driver.RES_URL_List[0] + "android_ver/Version.txt?" + nowTime;
        WWW www = new WWW(severurl);
        yield return www;
        // A failed request is not fatal; resource loading starts anyway.
        if (www.error == null && www.text != null)
        {
            Debuger.Log(www.text);
            string version = www.text;
            if (!CheckVersion(version))
            {
                // Only a forced update stops here and shows the app download; other mismatches
                // continue to resource loading.
                if (isForced)
                {
                    // 弹出提示框提示，强制玩家更新apk
                    DownLoadMgr.Instance.ShowApkDownLoad();
                }
                else
                {
                    // 开始下载资源
                    StartDownRes();
                }
            }
            else
            {
                Debuger.Log("版本验证正确！" + Driver.APP_UPDATE_VERSION);
                StartDownRes();
            }
        }
        else
        {
            StartDownRes();
        }
        www.Dispose();
    }

    void Start()
    {
        beginLoad = false;
        strState = platform.IsLanguageChinese ? "正在比对游戏版本" : "Checking version...";
        loadingState.text = strState;

        // With no connection, the only path is the error popup, whose button quits.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //联网失败，没有更新资源，弹出联网对话框，让玩家退出游戏
            DownLoadMgr.Instance.ShowNetError();
        }
        else
        {
            StartCoroutine(ReqCheckVersion());
        }
    }

    /// <summary>
    /// InitFileInfoTool calls this after each copied file so the initialisation countdown restarts
    /// at 30 seconds.
    /// </summary>
    public void ResetCopyFileTime()
    {
        loadTimeout = 30;
    }

    private void StartDownRes()
    {
        if (index > maxCount)
        {
            LoadIntoMemory();
            return;
        }
        isLoadTimeout = true;
        ResmgrNative.Instance.Clear();
        if (platform.IsLanguageChinese)
        {
            strState = "正在检查版本...";
        }
        else
        {
            strState = "Checking version...";
        }
        // Shows the attempts remaining, for example "(6)" on the first try and "(0)" on the
        // seventh.
        strState += "(" + (maxCount - index) + ")";
        loadingState.text = strState;
        if (Application.isEditor)
        {
            groupsWant = new string[] { "common" };
        }
        else
        {
            groupsWant = new string[] { "common" };
        }
        // Servers rotate by attempt: with three URLs, attempts use indices 0,1,2,0,1….
        ResmgrNative.Instance.BeginInit(Driver.RES_URL_List[index % Driver.RES_URL_List.Count], new Action<Exception>(OnInitResFinish), groupsWant, 2, true);
        index++;
        // index has already been incremented, so the first attempt gets 30 s, the second 15 s and
        // every later one 10 s.
        if (index < 3)
        {
            if (index == 1)
            {
                loadTimeout = 30;
            }
            else
            {
                loadTimeout = 15;
            }
        }
        else
        {
            loadTimeout = 10;
        }
        upLoadTimeout = 30;
        Debuger.Log("尝试次数:" + index);
    }

    private void OnInitResFinish(Exception err)
    {
        isLoadTimeout = false;
        if (err != null)
        {
            strState = platform.IsLanguageChinese ? "连接服务器失败！" : "Connect to the server failed!";
            StartCoroutine(delayStart());
        }
        else
        {
            Debuger.Log("OnInitResFinish:" + index);
            downLoadList = ResmgrNative.Instance.GetNeedDownloadRes(groupsWant) as IList<LocalVersion.ResInfo>;
            total = downLoadList.Count;
            strState = platform.IsLanguageChinese ? "下载新版本" : "Download the new version";
            if (downLoadList.Count > 0)
            {
                // If the player was already prompted, a retry downloads without asking again.
                if (_blIsResTiped)
                {
                    StartDownLoadRes();
                }
                else
                {
                    DownLoadfiles();
                }
            }
            else
            {
                LoadIntoMemory();
            }
        }
    }

    bool _blIsResTiped = false;
    private void DownLoadfiles()
    {
        _blIsResTiped = true;
        // 数据网络的情况下才提示玩家开启下载新资源提示
        if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            int _intTotalBytes = ResmgrNative.Instance.m_intTotalBytes;
            // Size is in whole KB. Above 1024 KB it is shown in MB truncated to one decimal; for
            // example, 5,500,000 bytes gives 5371 KB and then "5.2MB".
            int kb = _intTotalBytes / 1024;
            string sizeTips = string.Empty;
            if (kb > 1024)
            {
                float mb = (int)(kb / 1024.0f * 10) * 0.1f;
                sizeTips = mb + "MB";
            }
            else
            {
                sizeTips = kb + "KB";
            }
            DownLoadMgr.Instance.ShowDownResTips(sizeTips, () =>
            {
                StartDownLoadRes();
            });
        }
        else
        {
            StartDownLoadRes();
        }
    }

    private void StartDownLoadRes()
    {
        ReportTool.SendGameStep(GameStep.DownLoad_Asset);
        // beginLoad turns on the progress text and the download timeout in Update.
        beginLoad = true;
        SetProgressValue(0);
        DownLoadMgr.Instance.RemoveDownResTips();
        foreach (LocalVersion.ResInfo info2 in downLoadList)
        {
            info2.Download(new Action<LocalVersion.ResInfo, Exception>(DownLoadCallBack), true, false);
        }
    }

    private void DownLoadCallBack(LocalVersion.ResInfo resinfo, Exception err)
    {
        if (err == null)
        {
            lock (downLoadList)
            {
                downLoadList.Remove(resinfo);
                strState = platform.IsLanguageChinese ? "更新中..." : "Updating...";
                // Each success restores the download timeout, so only a 30-second stall triggers a
                // retry.
                upLoadTimeout = 30;
                if (downLoadList.Count == 0)
                {
                    onDownLoadFinish();
                }
            }
        }
        else
        {
            // this != null uses Unity's check for a destroyed component. Clearing beginLoad means
            // only the first failure in a batch schedules a retry.
            if (this != null && beginLoad)
            {
                beginLoad = false;
                StartCoroutine(delayStart());
            }            
        }
    }

    private IEnumerator delayStart()
    {
        // Waiting until the end of the frame runs the retry outside the callback or Update that
        // triggered it.
        yield return new WaitForEndOfFrame();
        Debuger.LogWarning("[下载超时。。。。]");
        StartDownRes();
    }

    private void onDownLoadFinish()
    {
        //保存资源版本
        ResmgrNative.Instance.verLocal.Save(groupsWant);
        strState = platform.IsLanguageChinese ? "下载完成" : "The download is complete";
        LoadIntoMemory();
    }

    private void LoadIntoMemory()
    {
        Finish();
    }

    private void Finish()
    {
        // Runs only once; later calls return immediately. StopAllCoroutines cancels any pending
        // delayStart.
        if (isFinshIntoGame)
        {
            return;
        }
        SetProgressValue(1);
        isFinshIntoGame = true;
        StopAllCoroutines();
        beginLoad = false;
        strState = platform.IsLanguageChinese ? "资源载入完成！" : "Resource loading finished!";
        loadingState.text = strState;
        ResmgrNative.Instance.taskState.Clear();
        if (AllFinsh != null) AllFinsh();
    }

    float progressLastValue = 0;    
    public void SetProgressValue(float _value)
    {
        // The bar never moves backwards because smaller values are ignored. progressLastValue is
        // never lowered, so SetProgressValue(0) has no effect once progress has been shown.
        if (_value < progressLastValue)
        {
            return;
        }
        progressLastValue = _value;
        if (_silder != null)
        {            
            _silder.value = _value;
        }
        
    }

    private int progressValue = 0;
	void Update()
	{
	    if (beginLoad)
	    {
            // Progress in tenths of a percent: (finished files + current fraction) / task count ×
            // 1000. For example, 3 done, the current one half done, and 10 tasks gives 350, shown
            // as 35% with a bar value of 0.35.
            progressValue = (int)((ResmgrNative.Instance.taskState.downloadcount + ResmgrNative.Instance.taskState.currProcess) * 10f / ResmgrNative.Instance.taskState.taskcount * 100);
            string txtStateValue = (progressValue * 0.1f) + "%";
            loadingState.text = strState + txtStateValue;

            SetProgressValue(progressValue * 0.001f);
	    }
        if (isLoadTimeout)
        {
            // When the countdown expires, a retry is scheduled through delayStart, whose
            // StartDownRes sets a fresh timeout.
            if (loadTimeout > 0)
            {
                loadTimeout -= Time.deltaTime;		
            }
            else
            {
                if (this != null)
                {
                    StartCoroutine(delayStart());
                }  
            }
		}
        else
        {
            if (beginLoad)
            {
                // During downloads, 30 seconds without a completed file resets the timer and
                // retries initialisation.
                if (upLoadTimeout < 0)
                {
                    upLoadTimeout = 30;
                    if (this != null)
                    {
                        StartCoroutine(delayStart());
                    }
                }
                upLoadTimeout -= Time.deltaTime;
            }
        }
	}
}
