/*
 * Singleton that fetches every "common" group resource returned by ResmgrNative.GetLocaloadRes and
 * advances the loading bar as each one succeeds. When all succeed, it saves the local version and
 * invokes FileCopyFinshFunc. BeginLoadRes starts the work. An empty list, or any failed resource,
 * skips the save and goes straight to the finish callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitFileInfoTool
{
    const string FirstEnterGame = "FirstEnterGame";
    public string[] copyGroups = new string[] { "common" };
    private static InitFileInfoTool instance;
    IList<LocalVersion.ResInfo> downLoadList;
    public static Action FileCopyFinshFunc;
    float total = 0;

    /// <summary>
    /// 是否是安装后第一次进入游戏
    /// </summary>
    /// {key:FirstEnterGame+version, Value:value}
    public bool isFirstCopy
    {
        // Reading this property has a side effect: the first read for an app version writes the
        // key, and every later read returns false. Read it once and keep the result.
        get
        {
            if (PlayerPrefs.HasKey(FirstEnterGame + Driver.APP_UPDATE_VERSION))
            {
                return false;
            }
            else
            {
                PlayerPrefs.SetString(FirstEnterGame + Driver.APP_UPDATE_VERSION, "true");
                return true;
            }
        }
    }

    public void BeginLoadRes()
    {
        downLoadList = ResmgrNative.Instance.GetLocaloadRes(copyGroups) as IList<LocalVersion.ResInfo>;
        total = downLoadList.Count;
        if (downLoadList.Count > 0)
        {
            DownLoadfiles();
        }
        else
        {
            Finish();
        }
    }

    private void DownLoadfiles()
    {
        ResmgrNative.Instance.taskState.Clear();
        foreach (LocalVersion.ResInfo info2 in downLoadList)
        {
            // Each download reports back to DownLoadCallBack, which removes the entry only on
            // success.
            info2.Download(new Action<LocalVersion.ResInfo, Exception>(DownLoadCallBack), true, true);
        }

        // Once ResmgrNative's tasks finish, this method runs again for any entries still in the
        // list.
        if (downLoadList.Count > 0)
        {
            ResmgrNative.Instance.WaitForTaskFinish(new Action(DownLoadfiles));
        }
    }

    private void DownLoadCallBack(LocalVersion.ResInfo resinfo, Exception err)
    {
        if (err == null)
        {
            lock (downLoadList)
            {
                // Progress is completed/total; for example, with total 8 and 2 left, the bar gets
                // 0.75. ResetCopyFileTime restarts the loading screen's timeout after each file.
                downLoadList.Remove(resinfo);
                LoadingUIManager.instance.loadingState.text = platform.IsLanguageChinese ? "正在解压资源，不消耗流量" : "Decompression resource...";
                LoadingUIManager.instance.SetProgressValue((total - downLoadList.Count) / total);
                LoadingUIManager.instance.ResetCopyFileTime();
                if (downLoadList.Count == 0)
                {
                    onDownLoadFinish();
                }
            }
        }
        else
        {
            // Any failure ends the copy without saving the version, but FileCopyFinshFunc still
            // runs.
            Finish();
        }
    }

    private void onDownLoadFinish()
    {
        ResmgrNative.Instance.verLocal.Save(copyGroups);
        Finish();
    }

    private void Finish()
    {
        ResmgrNative.Instance.taskState.Clear();
        if (FileCopyFinshFunc != null)
        {
            FileCopyFinshFunc();
        }
    }

    #region 静态单例模式
    public static InitFileInfoTool GetInstance()
    {
        if (instance == null)
        {
            instance = new InitFileInfoTool();
        }
        return instance;
    }
    #endregion
}
