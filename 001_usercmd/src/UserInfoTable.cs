/*
 * Manages the three tab buttons of the user center panel and tracks the current tab. A click on
 * any tab other than the current one stores the new tab type and dispatches USER_TAB_CHANGE so
 * listeners can swap content. It then restyles all three buttons so the chosen one stands out. The
 * constructor styles the buttons without dispatching.
 */
using UnityEngine;

public class UserInfoTable
{
    private UISprite _userInfoTable;
    private UISprite _mathLstTable;
    private UILabel _userInfoLabel;
    private UILabel _mathLstLabel;

    private UISprite _userAccoutTable;
    private UILabel _userAccoutLabel;

    /// <summary>
    /// Read by UserCenterPanel in its tab-change handler. It holds the enum's default value until a
    /// tab is clicked.
    /// </summary>
    public UserInfoTabType m_curTabType;

    /// <summary>
    /// Finds the buttons and their labels by fixed child paths under the given transform. A missing
    /// path makes GetComponent run on null and throw, which stops construction.
    /// </summary>
    public UserInfoTable(Transform trans)
    {
        _userInfoTable = trans.Find("Button_PersonalData").GetComponent<UISprite>();
        _mathLstTable = trans.Find("Button_GameRecord").GetComponent<UISprite>();
        _userInfoLabel = trans.Find("Button_PersonalData/PersonalData").GetComponent<UILabel>();
        _mathLstLabel = trans.Find("Button_GameRecord/GameRecord").GetComponent<UILabel>();

        _userAccoutTable = trans.Find("Button_UserInformation").GetComponent<UISprite>();
        _userAccoutLabel = trans.Find("Button_UserInformation/UserInformation").GetComponent<UILabel>();

        UIEventListener.Get(_userInfoTable.gameObject).onClick = OnClickedUserInfoTable;
        UIEventListener.Get(_mathLstTable.gameObject).onClick = OnClickedMathTable;

        UIEventListener.Get(_userAccoutTable.gameObject).onClick = OnClickedAccoutTable;

        // Styles the buttons without dispatching. UserCenterPanel registers its listener only
        // after building the strip and calls its own handler from ShowUI instead.
        ShowUI(false);
    }

    /// <summary>
    /// The event is dispatched before restyling, with m_curTabType already updated, so listeners
    /// see the new tab.
    /// </summary>
    private void ShowUI(bool dispathEvent = true)
    {
        if (dispathEvent)
        {
            PersionalDataEvent evt = new PersionalDataEvent(PersionalDataEvent.USER_TAB_CHANGE);
            EventDispatcher.Instance.DispatchEvent(evt);
        }
        
        // In each branch the active tab gets depth 3, sprite slide_04, height 78, y 286 and an
        // underlined label 5 units down. The other two get depth 1, slide_03, height 70, y 283 and
        // labels 2 units down. The x positions stay fixed at -465, -219 and 26.
        if(m_curTabType == UserInfoTabType.PersonalData)
        {
            _userInfoTable.depth = 3;
            _userInfoTable.spriteName = "slide_04";
            _userInfoTable.height = 78;
            _userInfoTable.gameObject.transform.localPosition = new Vector3(-465, 286, 0);
            // The UIButton's normal sprite is set too, so the button's own state changes keep the
            // sprite just chosen.
            _userInfoTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_04";

            _userAccoutTable.depth = 1;
            _userAccoutTable.spriteName = "slide_03";
            _userAccoutTable.height = 70;
            _userAccoutTable.gameObject.transform.localPosition = new Vector3(-219, 283, 0);
            _userAccoutTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";

            _mathLstTable.depth = 1;
            _mathLstTable.spriteName = "slide_03";
            _mathLstTable.height = 70;
            _mathLstTable.gameObject.transform.localPosition = new Vector3(26, 283, 0);
            _mathLstTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";
            // [u] and [/u] are NGUI markup that underlines the active tab's label.
            _userInfoLabel.text = "[u]个人资料[/u]";
            _userInfoLabel.transform.localPosition = new Vector3(0, -5, 0);
            _userAccoutLabel.text = "用户信息";
            _userAccoutLabel.transform.localPosition = new Vector3(0, -2, 0);
            _mathLstLabel.text = "比赛记录";
            _mathLstLabel.transform.localPosition = new Vector3(0, -2, 0);
        }
        else if(m_curTabType == UserInfoTabType.UserAccout)
        {
            _userInfoTable.depth = 1;
            _userInfoTable.spriteName = "slide_03";
            _userInfoTable.height = 70;
            _userInfoTable.gameObject.transform.localPosition = new Vector3(-465, 283, 0);
            _userInfoTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";

            _mathLstTable.depth = 1;
            _mathLstTable.spriteName = "slide_03";
            _mathLstTable.height = 70;
            _mathLstTable.gameObject.transform.localPosition = new Vector3(26, 283, 0);
            _mathLstTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";

            _userAccoutTable.depth = 3;
            _userAccoutTable.spriteName = "slide_04";
            _userAccoutTable.height = 78;
            _userAccoutTable.gameObject.transform.localPosition = new Vector3(-219, 286, 0);
            _userAccoutTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_04";
            _userInfoLabel.text = "个人资料";
            _userInfoLabel.transform.localPosition = new Vector3(0, -2, 0);
            _userAccoutLabel.text = "[u]用户信息[/u]";
            _userAccoutLabel.transform.localPosition = new Vector3(0, -5, 0);
            _mathLstLabel.text = "比赛记录";
            _mathLstLabel.transform.localPosition = new Vector3(0, -2, 0);
        }
        else
        {
            _userInfoTable.depth = 1;
            _userInfoTable.spriteName = "slide_03";
            _userInfoTable.height = 70;
            _userInfoTable.gameObject.transform.localPosition = new Vector3(-465, 283, 0);
            _userInfoTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";

            _userAccoutTable.depth = 1;
            _userAccoutTable.spriteName = "slide_03";
            _userAccoutTable.height = 70;
            _userAccoutTable.gameObject.transform.localPosition = new Vector3(-219, 283, 0);
            _userAccoutTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_03";
        
            _mathLstTable.depth = 3;
            _mathLstTable.spriteName = "slide_04";
            _mathLstTable.height = 78;
            _mathLstTable.gameObject.transform.localPosition = new Vector3(26, 286, 0);
            _mathLstTable.gameObject.GetComponent<UIButton>().normalSprite = "slide_04";
            _userInfoLabel.text = "个人资料";
            _userInfoLabel.transform.localPosition = new Vector3(0, -2, 0);
            _userAccoutLabel.text = "用户信息";
            _userAccoutLabel.transform.localPosition = new Vector3(0, -2, 0);
            _mathLstLabel.text = "[u]比赛记录[/u]";
            _mathLstLabel.transform.localPosition = new Vector3(0, -5, 0);
        }
    }

    /// <summary>
    /// Each click handler ignores the tab already shown, so no event is dispatched for it.
    /// </summary>
    private void OnClickedUserInfoTable(GameObject go)
    {
        if (m_curTabType == UserInfoTabType.PersonalData)
            return;
        m_curTabType = UserInfoTabType.PersonalData;
        ShowUI();
    }

    private void OnClickedMathTable(GameObject go)
    {
        if (m_curTabType == UserInfoTabType.MathRecord)
            return;
        m_curTabType = UserInfoTabType.MathRecord;
        ShowUI();
    }

    private void OnClickedAccoutTable(GameObject go)
    {
        if (m_curTabType == UserInfoTabType.UserAccout)
            return;
        m_curTabType = UserInfoTabType.UserAccout;
        ShowUI();
    }
}
