/*
 * Confirmation panel shown before leaving the game: Init wires three buttons to join a chat group
 * through the Android activity, to quit the application, or to close this panel and go back to
 * play.
 */
using UnityEngine;

public class ExitGamePanel : UIbase
{
    public ExitGamePanel() { }

    public override void Init()
    {
        var addQQGroupBtn = _OPLogicBase.GetGameObject("Button_AddQQGroup");
        var yesBtn = _OPLogicBase.GetGameObject("Button_DoubleConfirm");
        var noBtn = _OPLogicBase.GetGameObject("Button_DoubleCancel");
        UIEventListener.Get(addQQGroupBtn).onClick = OnAddQQGroup;
        UIEventListener.Get(yesBtn).onClick = OnExitGame;
        UIEventListener.Get(noBtn).onClick = OnReturnGame;
    }

    private void OnAddQQGroup(GameObject go)
    {
        // The using blocks dispose both Java references. The activity method called here returns
        // whether joining worked, and a false result pops up a message.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            bool isSuccess = jo.Call<bool>("JoinQQGroup");
            if (!isSuccess)
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("未安装手机QQ或安装的版本不支持", PopType.Common);
        }
    }

    private void OnExitGame(GameObject go)
    {
        Debuger.Log("退出游戏...");
        Application.Quit();
    }

    private void OnReturnGame(GameObject go)
    {
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.ExitGamePanel);
    }
}
