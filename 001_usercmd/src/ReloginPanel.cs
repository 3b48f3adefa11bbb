/*
 * Shows a fixed connection error with a reconnect button. Init replaces the base popup's texts,
 * and a click closes this panel and sends the HTTP login request again with the player handler's
 * callback.
 */
using UnityEngine;

public class ReloginPanel : Pop_NoticePanel
{
    UILabel title;
    public ReloginPanel()
    {

    }

    public override void Init()
    {
        base.Init();
        title = _OPLogicBase.GetGameObject("NoticeTitle").GetComponent<UILabel>();
        UIEventListener.Get(Button_Land).onClick = OnClickClosed;
        title.text = "错误";
        Label_NoticeContent.text = "无法连接上服务器，请检查网络后，点击重新连接";
        Button_Land.GetComponentInChildren<UILabel>().text = "重新连接";
    }

    void OnClickClosed(GameObject go)
    {
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.ReloginPanel);
        NetworkUpdater.instance.HttpReqLogo(Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo);
    }
}
