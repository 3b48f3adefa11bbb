/*
 * Wraps one shared CommonInputPanel, built from the Pop_CommonInputPanel prefab in the
 * constructor, and opens it for three uses: a plain yes/no prompt, setting a remark name for a
 * player, and following a user by name. The remark and follow flows send the typed text to
 * NetworkUpdater and report the server's reply as popup messages.
 */
using System;
using usercmd;

public class UIComInputPanelMgr : Singleton<UIComInputPanelMgr>
{
    private CommonInputPanel _inputPanel;

    public UIComInputPanelMgr()
    {
        _inputPanel = new CommonInputPanel();
        UnityEngine.GameObject commonInputLogic = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_CommonInputPanel");
        _inputPanel.SetDisplayObject(commonInputLogic);
    }

    public void Show(string title, Action<bool> callBack)
    {
        // The typed text is dropped: confirm becomes callBack(true), and cancel or a background
        // click becomes callBack(false).
        _inputPanel.Show(title, delegate(string value) { if (callBack != null) callBack(true); }, null, delegate() { if (callBack != null) callBack(false); });
    }

    /// <summary>
    /// 显示备注输入框
    /// </summary>
    public void ShowRemarkInput(ulong playerID, string oldRemarkName = null)
    {
        Action<RetErrorMsg> OnAddRemakBack = delegate(RetErrorMsg err)
        {
            // A null reply ends the handler with no message.
            if (err == null)
            {
                return;
            }

            uint  code = err.RetCode;
            switch (code)
            {
                //因业务暂无提示 暂且只能写成0
                case 0:
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("备注成功", PopType.Common);
                    // After a successful remark, the personal info panel for the same player is
                    // opened again.
                    Singleton<UIManager>.Instance.ShowUI(GamePanelResName.PersionalInfo, playerID);
                    break;
                default:
                    break;
            }
        };

        Action<string> sureAction = delegate(string value) 
        {
            value = StrUtil.TrimAll(value);
            value = StrUtil.Trim(value);
            // An empty remark skips the text check and is still sent; non-empty text that fails
            // unsafeconfig.CheckTextSafe shows message 246 instead.
            if (value.Length > 0 && !unsafeconfig.CheckTextSafe(value))
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("246"), PopType.Common);
                return;
            }

            // Length is measured by StrUtil.GetStringCharLength, and anything above 8 is refused
            // before any request is made.
            if (StrUtil.GetStringCharLength(value) > 8)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("备注名超出长度", PopType.Common);
                return;
            }
            NetworkUpdater.instance.AddRemark(OnAddRemakBack, playerID, value);
        };

        _inputPanel.Show("设置备注名", sureAction,oldRemarkName);
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    public void ShowAddFriendInput()
    {
        Action<RetErrorMsg> OnAddFollowBack = delegate(RetErrorMsg err)
        {
            // Codes other than these four show no message.
            switch (err.RetCode)
            {
                case (uint)ErrorCode.Succ:
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("关注成功", PopType.Common);
                    Singleton<RelationDataModel>.Instance.ShowRelation();
                    break;
                case (uint)ErrorCode.ErrNoSelf:
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("不能关注自己", PopType.Common);
                    break;
                case (uint)ErrorCode.ErrAccountNotExist:
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("用户名不存在", PopType.Common);
                    break;
                case (uint)ErrorCode.ErrRelationAdded:
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg("已关注", PopType.Common);
                    break;
            }
        };

        Action<string> sureAction = delegate(string value)
        {
            // The typed name goes to HttpAddFollow with no trimming or checks.
            NetworkUpdater.instance.HttpAddFollow(OnAddFollowBack, value);
        };
        _inputPanel.Show("输入对方用户名", sureAction);
    }
}
