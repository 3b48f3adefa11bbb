/*
 * Reports each GameStep milestone to a remote endpoint at most once per device, tracked by a
 * FirstSendGameStep_ key in PlayerPrefs. SendGameStep builds a comma-separated parameter list and
 * runs the request as a coroutine on Driver.Instance. From step 7 onward, the code version, player
 * ID and account are added. When Driver.Instance is null nothing is sent, but the step is still
 * marked as sent. RemoveFirstSendGameData clears the marks so every step can report again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReportTool
{

    #region 游戏统计
    /// <summary>
    /// Returns true only on the first call for a step and records it at once; every later call
    /// returns false.
    /// </summary>
    public static bool isFirstSendStep(int step)
    {
        // 如果游戏中的这个步数分析已经访问过了, 返回false。
        if (PlayerPrefs.HasKey("FirstSendGameStep_" + step))
        {
            return false;
        }
        PlayerPrefs.SetString("FirstSendGameStep_" + step, "true");
        return true;
    }

    public static ulong LocalDataManagerID;
    public static string LocalDataManagerPlayerAccount = string.Empty;
    public static string GameDllCodeVersion = string.Empty;

    public static void RemoveFirstSendGameData()
    {
        // Covers steps 1 through GameStep.TeamGame_Over (13).
        for (int i = 1; i <= GameStep.TeamGame_Over; i++)
        {
            string key = "FirstSendGameStep_" + i;
            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }
        }
    }

    public static void SendGameStep(int step)
    {
        if (!isFirstSendStep(step))
        {
            return;
        }
        // Steps below AccountLogin_Success (7) send only device, network and app version fields.
        if (step < 7)
        {
            if (Driver.Instance != null)
            {
                Driver.Instance.StartCoroutine(HttpBugRequest(
                    "yingyongbao",
                    step,
                    Time.realtimeSinceStartup,
                     Uri.EscapeDataString(SystemInfo.deviceModel).Trim(','),
                 Application.platform,
                 Uri.EscapeDataString(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "WiFi" : "2G/3G/4G"),
                 Uri.EscapeDataString(SystemInfo.deviceUniqueIdentifier),
                 Driver.APP_UPDATE_VERSION
                 ));
            }
        }
        else
        {
            if (Driver.Instance != null)
            {
                Driver.Instance.StartCoroutine(HttpBugRequest(
                    "yingyongbao",
                    step,
                    Time.realtimeSinceStartup,
                     Uri.EscapeDataString(SystemInfo.deviceModel).Trim(','),
                 Application.platform,
                 Uri.EscapeDataString(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "WiFi" : "2G/3G/4G"),
                 Uri.EscapeDataString(SystemInfo.deviceUniqueIdentifier),
                 Driver.APP_UPDATE_VERSION,
                 GameDllCodeVersion,
                 LocalDataManagerID,
                 Uri.EscapeDataString(LocalDataManagerPlayerAccount)
                 ));
            }
        }
    }

    static IEnumerator HttpBugRequest(params object[] args)
    {
        string url = "http://report.gamestudio.example/report?type=5&params=";
        int i = 0;
        // Joins the arguments with commas and no trailing separator, so (a, 2, b) gives
        // params=a,2,b. At least one argument is required.
        for (int length = args.Length - 1; i < length; i++)
        {
            url += args[i] + ",";
        }
        url += args[i];

        WWW www = new WWW(url);
        Debuger.Log("[report反馈]" + www.url);

        yield return www;

        // The response text and error are only logged; a failed report is not retried.
        if (www.text != null)
        {
            Debuger.Log("[report反馈]" + www.text);
        }
        if (www.error != null)
        {
            Debuger.Log("[report反馈]" + www.error);
        }
        www.Dispose();
    }

    #endregion
}
