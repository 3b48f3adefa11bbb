/*
 * Checks the installed app version against one fetched from a configured address and prompts for
 * an update when the server's version is newer. H_RequestVersion is a coroutine that downloads the
 * version text and passes it to CheckVersion, which also sets isForced. It then opens a one- or
 * two-button dialog whose confirm opens the configured Android download page. A transport failure
 * calls onCheckVersionFail instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VersionTool
{
    private static VersionTool instance;
    public static VersionTool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new VersionTool();
            }
            return instance;
        }
    }
    private UnityEngine.Events.UnityAction onCheckVersionOK;
    public UnityEngine.Events.UnityAction onCheckVersionFail;
    /// <summary>
    /// Set by CheckVersion and read right after by the update dialog, so it holds meaning only
    /// after a check.
    /// </summary>
    private bool isForced = false; //true强制更新，false提示更新

    /// <summary>检测版本</summary>
    public bool CheckVersion(string version)
    {
        string[] vers = Driver.APP_UPDATE_VERSION.Split('.');
        string[] newVer = version.Split('.');
        // Anything other than exactly three parts returns false, which the caller treats as
        // needing an update, and leaves isForced unchanged.
        if (vers.Length != 3 || newVer.Length != 3)
        {
            return false;
        }

        int ver = 0, newV = 0;
        // Packs major.minor.patch into one int with three decimal digits per field, e.g. 1.2.3
        // becomes 1002003; a field of 1000 or more overlaps the next one.
        ver = (int.Parse(vers[0])) * 1000000 + (int.Parse(vers[1])) * 1000 + int.Parse(vers[2]);
        newV = (int.Parse(newVer[0])) * 1000000 + (int.Parse(newVer[1])) * 1000 + int.Parse(newVer[2]);
        // The update is forced only when the server's minor number is higher, e.g. 1.2.3 against
        // 1.3.0 gives 1002003 < 1003000 and a forced update.
        isForced = int.Parse(newVer[1]) > int.Parse(vers[1]);
        // True means the installed version is the same or newer.
        return ver >= newV;
    }

    /// <summary>下载新版本</summary>
    void DownNewVersion()
    {
        Application.OpenURL(Singleton<ConfigManager>.Instance.GetGameConfig("APPLICATION_DOWNLOAD_URL_ANDROID").Config);
    }

    public IEnumerator H_RequestVersion()
    {
        Debuger.Log("H_RequestVersion");
        // Milliseconds since 1970, appended as a query, make each request URL unique so that a
        // cached reply is not reused.
        string nowTime = System.DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();
        string severurl = Singleton<ConfigManager>.Instance.GetGameConfig("APPLICATION_DOWNLOAD_VERSION_ANDROID").Config + "?" + nowTime;
        WWW www = new WWW(severurl);
        yield return www;
        if (www.error == null && www.text != null)
        {
            Debuger.Log(www.text);
            string version = www.text;
            if (!CheckVersion(version))        //检查不通过
            {
                string content = LanguageManager.GetLanguage("158");
                VersionBoxOpen(isForced, content);
            }
            else
            {
                Debuger.Log("版本验证正确！" + Driver.APP_UPDATE_VERSION);
                if (onCheckVersionOK != null)
                {
                    onCheckVersionOK();
                }
            }
        }
        else
        {
            if (onCheckVersionFail != null)
            {
                onCheckVersionFail();
            }
            Debuger.LogWarning(www.error);
        }
        www.Dispose();
    }
    /// <summary> 
    /// 版本更新  
    /// </summary>  
    /// <param name="_isForced"></param>  
    /// <param name="content"></param>  
    public void VersionBoxOpen(bool _isForced, string content)
    {
        Action<bool> act = (value) =>
        {
            if (value)
            {
                DownNewVersion();
            }
        };
        // Forced updates get a single-button dialog; confirm opens the download page and cancel
        // does nothing.
        UIAlertMgr.Instance.ShowDownLoadConfirm(_isForced, "版本更新", content, _isForced ? ConfirmType.One : ConfirmType.Two, false, act, "确定", "取消");
    }
}
