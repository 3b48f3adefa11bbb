/*
 * Drives the startup notice flow. ShowUI picks the title and text from the notice manager's
 * current step, 1 for the first notice and 2 for the main one. Closing at step 1 advances to step
 * 2 and reopens the panel when a main notice exists. After that, MainEntry.m_flIsDev logs in at
 * once; otherwise a coroutine fetches the server list and logs in only when it reports success.
 */
using UnityEngine;
using System.Collections;

public class NoticePanel : Pop_NoticePanel
{
    private UILabel _nameLabel;

    public NoticePanel()
    {

    }

    public override void Init()
    {
        base.Init();
        _nameLabel = _OPLogicBase.GetGameObject("NoticeTitle").GetComponent<UILabel>();
        UIEventListener.Get(Button_Land).onClick = OnClickClosed;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, null);
        // Any step other than 1 or 2 leaves both labels as they were.
        switch (Singleton<NoticeDataMgr>.Instance.m_curStep)
        {
            case 1:
                _nameLabel.text = "游戏通知";
                Label_NoticeContent.text = Singleton<NoticeDataMgr>.Instance.FirstNoticText;
                break;
            case 2:
                _nameLabel.text = "游戏公告";
                Label_NoticeContent.text = Singleton<NoticeDataMgr>.Instance.NoticText;
                break;
            default:

                break;
        }
    }

    void OnClickClosed(GameObject go)
    {
        // Example: step 1 with an empty main notice skips step 2 and goes straight on to the login
        // path below.
        if (Singleton<NoticeDataMgr>.Instance.m_curStep == 1 && Singleton<NoticeDataMgr>.Instance.NoticText.Length > 0)
        {
            Singleton<NoticeDataMgr>.Instance.m_curStep++;
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Notice);
            return;
        }

        if (MainEntry.m_flIsDev)
        {
            DoLogin();
            return;
        }

        Debug.Log("do login");
        // The coroutine runs on the title label's component, so it stops if that label's object is
        // disabled or destroyed.
        _nameLabel.StartCoroutine(CheckServer());
    }

    IEnumerator CheckServer()
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Loading);
        string checkurl = "http://center.example/get_server_list.php";
        Debug.Log("check server " + checkurl);
        WWW www = new WWW(checkurl);
        yield return www;
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Loading);
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("check server error: " + www.error);
            Label_NoticeContent.text = www.error;
            yield break;
        }
        Debug.Log("server_list: " + www.text);
        LitJson.JsonData json = null;
        try
        {
            // A parse exception is only logged; json stays null and falls into the failure branch
            // below.
            json = LitJson.JsonMapper.ToObject(www.text);
        }
        catch (System.Exception e)
        {
            Debug.LogError("server_list parse error: " + e.Message);
        }
        if (json == null || !json.IsObject || !((IDictionary)json).Contains("succ"))
        {
            Label_NoticeContent.text = "服务器列表获取失败";
            yield break;
        }
        // Only a succ value whose text is exactly 1 counts as success; any other value shows the
        // server's reason, or the fixed failure text if there is none.
        if (json["succ"].ToString() == "1")
        {
            DoLogin();
        }
        else
        {
            Label_NoticeContent.text = ((IDictionary)json).Contains("reason") ? json["reason"].ToString() : "服务器列表获取失败";
        }
    }

    void DoLogin()
    {
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Notice);
        NetworkUpdater.instance.HttpReqLogo(Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo);
    }
}
