/*
 * Loads a fixed set of five resource bundles from the local cache, updates the loading screen with
 * a running count, and keeps every loaded bundle in a shared static list. LoadRes starts all the
 * loads at once. The completion action runs from whichever callback brings the count up to the
 * list's size, so completion waits on every bundle reporting back. GetGameObj later searches that
 * same list to instantiate prefabs by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
public class ResManager
{
    static List<string> resList = new List<string>() {
        "common/ui/ui.unity3d",
        "common/ui/texture.unity3d",
        "common/ui/preview.unity3d",
        "common/xml/config.unity3d",
        "common/sound/sound.unity3d",
    };
    /// <summary>
    /// Reset at the start of each LoadRes and compared with resList.Count to detect that the last
    /// bundle has arrived.
    /// </summary>
    static int loadCount = 0;
    /// <summary>
    /// Bundles accumulate here across calls, and GetGameObj scans them in load order, so the first
    /// bundle holding a name wins.
    /// </summary>
    static List<AssetBundle> abList = new List<AssetBundle>();

    public static void LoadRes(Action completeFunc)
    {
        ReportTool.SendGameStep(GameStep.InitRes_Asset);

           loadCount = 0;
            foreach (string str in resList)
            {
                string urlStr = Path.Combine(ResmgrNative.Instance.cacheurl, str);
                string[] split = str.Split('/');
                // The bundle name is the last path segment, e.g. "common/ui/ui.unity3d" gives
                // "ui.unity3d".
                string abname = split[split.Length - 1];
                ResmgrNative.Instance.LoadAssetBundleFromCache(str, abname,
                    (AssetBundle ab, string txt) => {
                        abList.Add(ab);
                        loadCount++;
                        LoadingUIManager.instance.loadingState.text = Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese ? ("正在初始化资源，不消耗流量" + "(" + loadCount.ToString() + ")") : ("initialization..." + "(" + loadCount.ToString() + ")");
                        // Callbacks can arrive in any order and only the count matters, so the
                        // fifth callback triggers completion whichever bundle it belongs to.
                        if (loadCount == resList.Count)
                        {
                            if (completeFunc != null)
                            {
                                completeFunc();
                            }
                        }
                    });

            }
    }

    public static void Unload()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    public static GameObject GetGameObj(string resName,AssetBundle abRes=null)
    {
        // An explicit bundle is tried first; if it lacks the asset, the search falls through to
        // the shared list instead of failing.
        if (abRes != null)
        {
            UnityEngine.Object obj = abRes.LoadAsset(resName, typeof(GameObject));
            if (obj != null)
            {
                return GameObject.Instantiate(obj) as GameObject;
            }
        }
        foreach (AssetBundle item in abList)
        {
           if(item.Contains(resName))
           {
               UnityEngine.Object obj = item.LoadAsset(resName, typeof(GameObject));
               if (obj == null)
               {
                   Debug.LogWarning("AssetBunlde Instantiate resource failed: " + resName);
                   return null;
               }
               return GameObject.Instantiate(obj) as GameObject;
           }
        }

        // Null when no loaded bundle contains the name; each success returns a fresh instance, not
        // a shared object.
        return null;
    }

    public static T GetResouse<T>(string resName) where T : UnityEngine.Object
    {
        foreach (AssetBundle item in abList)
        {
            if (item.Contains(resName))
            {
                T res = item.LoadAsset(resName, typeof(T)) as T;
                if (res != null)
                {
                    return res;
                }
            }
        }
        return null;
    }
}
