/*
 * Hosts the user center panel with three tabs: personal data, match records and account info. Init
 * builds one view per tab over the panel's objects, plus a UserInfoTable tab strip. It also
 * listens for USER_TAB_CHANGE, which the strip dispatches on each tab switch; OnTabChange then
 * shows the selected view and closes the other two.
 */
using UnityEngine;
using usercmd;

public class UserCenterPanel : Pop_UserInfoPanel
{

    private UserDataView _userDataView;
    private UserMatchView _userMathView;
    private GameObject Button_Return;
    private UserInfoTable _tab;
    private UserAccoutView _accoutView;
    //切换到某个tab，显示当前的tab

    public override void Init()
    {
        isFilm = true;
        base.Init();
        Button_Return = _OPLogicBase.GetGameObject("Button_OFF");
        _userDataView = new UserDataView();
        _userDataView.SetObject(m_gameobj);

        _userMathView = new UserMatchView();
        _userMathView.SetObject(m_gameobj);

        _accoutView = new UserAccoutView();
        _accoutView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_UserInformation"));

        _tab = new UserInfoTable(GameObj_Common.transform);
        UIEventListener.Get(Button_Return).onClick = OnClose;

        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_TAB_CHANGE, OnTabChange);
    }

    public override void ShowUI(string uiName, object arg=null)
    {
        base.ShowUI(uiName,arg);
        // Shows the view for whatever tab the strip currently holds, because opening the panel
        // dispatches no tab event.
        OnTabChange(null);
    }

    void OnTabChange(BaseEvent e)
    {
        
        if (_tab.m_curTabType == UserInfoTabType.PersonalData)
        {
            _userDataView.ShowUI(null);
            _userMathView.CloseUI();
            _accoutView.Hide(null);
        }
        else if (_tab.m_curTabType == UserInfoTabType.UserAccout)
        {
            _userDataView.CloseUI();
            _userMathView.CloseUI();
            _accoutView.Show();
            
            // The role-icon picker, opened from the personal data view, is closed whenever another
            // tab is shown.
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SelectCarrer);
        }
        else
        {
            _userDataView.CloseUI();
            _userMathView.ShowUI(null);
            _accoutView.Hide(null);
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SelectCarrer);
        }
    }
    private void OnClose(GameObject go)
    {
        // Closes the icon picker as well, since it may have been opened from this panel.
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.UserInfo);
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SelectCarrer);
    }

}
