/*
 * Fetches announcement XML from a configured server and decides whether to show the notice panel.
 * NoticeSetUp builds the URLs from GameConfig and then runs CheckNotice, which loads the XML
 * through LoadingNotice and picks texts from NoticeConfig. LoadingNotice either downloads the XML
 * directly, or compares a remote version string with the one in PlayerPrefs and reuses a Base64
 * copy of the XML cached there. The scrolling banner also calls LoadingNotice in forced mode.
 */
using System;
using System.Collections;
using UnityEngine;


public class NoticeDataMgr : Singleton<NoticeDataMgr>
{
    string _noticeUrl = string.Empty;
    string _noticeVersionUrl = string.Empty;

    public string NoticeUrl
    {
        get
        {
            // Appends milliseconds since 1970-1-1 (local time) as a query string, so each request
            // URL differs and is not served from a cache.
            string timeStampStr = DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();
            return _noticeUrl + "?" + timeStampStr;
        }
    }

    public string NoticeVersionUrl
    {
        get
        {
            string timeStampStr = DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();
            return _noticeVersionUrl + "?" + timeStampStr;
        }
    }

    public int NoticeLevel;
    /// <summary>
    /// Set by CheckNotice: 0 shows nothing, 2 means only the regular notice is new, and 1 means a
    /// first notice is present.
    /// </summary>
    public int m_curStep = 1;
    
    public string NoticText = string.Empty;
    public string FirstNoticText = string.Empty;



    void InitNoticeUrl()
    {

        // Both are reset first, so without NoticeLevel in GameConfig the level stays 0 and
        // CheckNotice skips loading.
        NoticeLevel = 0;
        _noticeUrl = string.Empty;
 
        if (GameConfig.Get("NoticeLevel") != null)
        {
            NoticeLevel = int.Parse(GameConfig.Get("NoticeLevel").Config);
            string timeStampStr = DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();


            if (GameConfig.Get("NoticeUrl_ANDROID") != null)
            {
                _noticeVersionUrl =  GameConfig.Get("NoticeUrl_ANDROID").Config + "/Version.txt";
                // The XML file name follows the current language, next to Version.txt under the
                // same base address.
                _noticeUrl = GameConfig.Get("NoticeUrl_ANDROID").Config + "/" + LanguageManager.currLanguage.ToString() + ".xml";

            }
        }
    }

    void CheckNotice()
    {
        if (NoticeLevel > 0 && NoticeUrl.Length > 0)
        {
            Driver.Instance.StartCoroutine(LoadingNotice(false, delegate()
            {
                string md5Str = null;

                NoticText = string.Empty;
                FirstNoticText = string.Empty;
                m_curStep = 0;

                // Entry 0 is skipped in the first game. Otherwise it is shown only when its MD5
                // differs from the saved one, and that MD5 is then saved so the same text shows
                // only once.
                if (NoticeConfig.GetText(0) != null && NoticeConfig.GetText(0).Length > 0 && !LocalDataManager.IsFirstGame)
                {
                    md5Str = SecretInfo.ToMd5(NoticeConfig.GetText(0));
                    if (!PlayerPrefs.GetString("NoticeMd5", string.Empty).Equals(md5Str))
                    {

                        NoticText = NoticeConfig.GetText(0);
                        // Turns literal backslash-n sequences from the XML into line breaks.
                        NoticText = Singleton<NoticeDataMgr>.Instance.NoticText.Replace(@"\n", "\n");
                        m_curStep = 2;

                        if (md5Str != null)
                        {
                            PlayerPrefs.SetString("NoticeMd5", md5Str);
                        }

                    }
                }

                if (NoticeConfig.GetText(1) != null && NoticeConfig.GetText(1).Length > 0)
                {
                    FirstNoticText = NoticeConfig.GetText(1);
                    FirstNoticText = Singleton<NoticeDataMgr>.Instance.FirstNoticText.Replace(@"\n", "\n");
                    // Entry 1 sets the step to 1 even when entry 0 has set it to 2.
                    m_curStep = 1;
                }

                if (m_curStep > 0)
                {
                    Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Notice, null);
                }

            }));
        }
    }

    public IEnumerator LoadingNotice(bool force, Action ok = null)
    {
        string version = string.Empty;
        string text = string.Empty;
        string error = null;
        WWW www;

        // Non-forced loads download the XML only when the remote version is empty or differs from
        // the saved one; otherwise the cached copy is decoded.
        if (!force)
        {
            www = new WWW(NoticeVersionUrl);
            yield return www;
            if (www.error == null && !string.IsNullOrEmpty(www.text))
            {
                version = www.text;
            }

            if (version.Length == 0 || !version.Equals(PlayerPrefs.GetString("NoticeVersion", string.Empty)))
            {
                PlayerPrefs.SetString("NoticeVersion", version);
                www = new WWW(Singleton<NoticeDataMgr>.Instance.NoticeUrl);
                yield return www;
                // A failed download leaves text empty, so nothing is parsed and ok is not called.
                if (www.error == null && !string.IsNullOrEmpty(www.text))
                {
                    text = www.text;
                    PlayerPrefs.SetString("NoticeXml", SecretInfo.ToBase64(text));
                }
            }
            else
            {

                text = SecretInfo.FromBase64(PlayerPrefs.GetString("NoticeXml", string.Empty));

            }
        }
        else
        {
            // Forced loads skip the version check and the cache, and keep the request error, so
            // any error stops the parse.
            www = new WWW(Singleton<NoticeDataMgr>.Instance.NoticeUrl);
            yield return www;
            error = www.error;
            text = www.text;

        }

        // ok runs only after NoticeConfig has parsed non-empty text.
        if (error == null && !string.IsNullOrEmpty(text))
        {
            NoticeConfig.Parse(text);
            if (ok != null)
            {
                ok();
            }
        }


    }

    public void NoticeSetUp()
    {

        // Must run first: CheckNotice reads the NoticeLevel and URLs set here.
        InitNoticeUrl();
        CheckNotice();
    }
}
