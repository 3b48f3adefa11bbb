/*
 * What the client runs on. platformString names the build's platform (this is the Android build:
 * it goes into the resource cache path and the login's device and sign); IsRunInMobile is true
 * only on a phone, and off a phone the game runs in dev mode; IsLanguageChinese follows the
 * system language.
 */
using UnityEngine;

public static class platform
{
    public static string platformString
    {
        get { return "android"; }
    }

    public static bool IsRunInMobile
    {
        get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
    }

    public static bool IsLanguageChinese
    {
        get
        {
            SystemLanguage language = Application.systemLanguage;
            return language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional;
        }
    }
}
