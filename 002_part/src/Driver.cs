/*
 * The boot scene's start behaviour, kept across scene loads. Its statics hold the app's version
 * and the resource servers' addresses. On Start it shows the loading panel, runs the
 * first-install copy when one is due (the loading panel waits for it), and adds MainEntry when
 * loading ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class Driver : MonoBehaviour
{
    public static Driver Instance;
    public static string APP_UPDATE_VERSION = "1.5.0";
    public static List<string> RES_URL_List = new List<string>() { "http://127.0.0.1:8780/" };

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        LoadingUIManager.AllFinsh = () =>
        {
            if (GetComponent<MainEntry>() == null)
            {
                gameObject.AddComponent<MainEntry>();
            }
        };

        GameObject panel = Instantiate(Resources.Load<GameObject>("UI/Pop_StartLoading")) as GameObject;
        DownLoadMgr.Instance.AddDisplayObj(panel);
        panel.SetActive(true);
        LoadingUIManager loading = panel.AddComponent<LoadingUIManager>();

        // The copy and the version check share ResmgrNative.taskState: LoadingUIManager starts
        // once the copy is over.
        InitFileInfoTool copyTool = InitFileInfoTool.GetInstance();
        if (copyTool.isFirstCopy)
        {
            loading.enabled = false;
            ReportTool.SendGameStep(GameStep.Copy_APK_Asset);
            InitFileInfoTool.FileCopyFinshFunc = () => loading.enabled = true;
            copyTool.BeginLoadRes();
        }
    }
}
