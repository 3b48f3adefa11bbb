/*
 * Hosts a user profile panel with a tab bar and three pages: info, match and notes. ShowUI parses
 * the user id from its argument, stores it in the personal data model, resets the tab bar and
 * opens the info page. The tab bar then switches pages through OnChangeTab, which shows one page
 * for the stored id and hides the other two.
 */
using System;
using Assets.Script.Module;
using Assets.Script.Module.PersionalPanel.UI.Item;

/// <summary>
/// 个人信息页面
/// 分为3个Tab，信息Tab，   比赛Tab, 留言Tab
/// </summary>
public class PersionalInfoPanel : UIbase
{
    private ulong _uid = 0;
    private PersionalTabView _tabView;
    private PersionalInfoView _infoView;
    private PersionalMatchView _matchView;
    private PersionalNoteView _noteView;

    private TabType _curTabType;
    /// <summary>
    /// When this is set before the panel closes, CloseUI reopens the named panel with
    /// close_Show_PanelArg.
    /// </summary>
    public static string Close_Show_PanelName = string.Empty;
    public static object close_Show_PanelArg = null;

    public PersionalInfoPanel()
    {

    }

    public override void Init()
    {
        isFilm = true;
        base.Init();
        _tabView = new PersionalTabView();
        _tabView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Common"));

        _infoView = new PersionalInfoView();
        _infoView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Home"));

        _matchView = new PersionalMatchView();
        _matchView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Game"));

        _noteView = new PersionalNoteView();
        _noteView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Guestbook"));

        _tabView.m_tabChange = OnChangeTab;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        _uid = ulong.Parse(arg.ToString());
        base.ShowUI(uiName, arg);
        _curTabType = TabType.Info;
        _tabView.ResetTab();
        Singleton<PersionalDataModel>.Instance.m_uid = _uid;
        OnChangeTab(_curTabType);
    }

    public override void CloseUI()
    {
        base.CloseUI();
        // The follow-up panel opens only after the relation status request calls back, and the
        // static fields are cleared there, so the reopen happens once.
        if (!string.IsNullOrEmpty( Close_Show_PanelName ))
        {
            Action changeCB = () =>
            {
                Singleton<UIManager>.Instance.ShowUI(Close_Show_PanelName, close_Show_PanelArg);
                Close_Show_PanelName = string.Empty;
                close_Show_PanelArg = null; ;
            };

            Singleton<RelationDataModel>.Instance.ReqRelationStatu(changeCB,false );
        }
        
    }

    private void OnChangeTab(TabType tab)
    {
        _curTabType = tab;
        // A tab value other than the three listed leaves every page as it is.
        switch (_curTabType)
        {
            case TabType.Info:
                _infoView.Show(_uid);
                _matchView.Hide();
                _noteView.Hide();
                break;
            case TabType.Match:
                _matchView.Show(_uid);
                _infoView.Hide();
                _noteView.Hide();
                break;
            case TabType.Note:
                _noteView.Show(_uid);
                _infoView.Hide();
                _matchView.Hide();
                break;
        }
    }
}
