/*
 * The tab bar of the profile panel. It builds three PersionalTab items for Info, Match and Note,
 * starts on Info, and sends every tab click through TabChange. TabChange marks only the matching
 * tab as selected and passes the new type to m_tabChange. The back button closes the PersionalInfo
 * panel through UIManager.
 */
using QQMinigame;
using usercmd;
using Cmd;
using UnityEngine;

public class PersionalTabView : UIBaseView
{
	GameObject _closeBtn;

	public delegate void PerionalTabChange(TabType type);
	public PerionalTabChange m_tabChange;

	TabType _curTabType;
	PersionalTab _homeTab;
	PersionalTab _mathTab;
	PersionalTab _noteTab;

	protected override void InitView()
	{
		base.InitView ();
		// Only the home tab starts selected, matching _curTabType set to Info below.
		_homeTab = new PersionalTab(TabType.Info, true);
		_homeTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Home"));
		_mathTab = new PersionalTab(TabType.Match);
		_mathTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Game"));
		_noteTab = new PersionalTab(TabType.Note);
		_noteTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Note"));
		_closeBtn = _opLogicBase.GetGameObject ("Button_Back");
		UIEventListener.Get (_closeBtn).onClick = OnClosePanel;
		_homeTab.m_tabCallBack = TabChange;
		_mathTab.m_tabCallBack = TabChange;
		_noteTab.m_tabCallBack = TabChange;
		_curTabType = TabType.Info;
	}

	void OnClosePanel(GameObject go)
	{
		Singleton<UIManager>.Instance.CloseUI(GamePanelResName.PersionalInfo);
	}

	/// <summary>
	/// Returns the tabs to Info without calling m_tabChange.
	/// </summary>
	public void ResetTab()
	{
		_curTabType = TabType.Info;
		_homeTab.SetSelected(_curTabType == _homeTab.m_tabType);
		_mathTab.SetSelected(_curTabType == _mathTab.m_tabType);
		_noteTab.SetSelected(_curTabType == _noteTab.m_tabType);
	}

	void TabChange(TabType tab)
	{
		// Repeating the current tab is ignored, so m_tabChange fires only on a real change.
		if (tab == _curTabType)
			return;
		_curTabType = tab;
		_homeTab.SetSelected (_curTabType == _homeTab.m_tabType);
		_mathTab.SetSelected (_curTabType == _mathTab.m_tabType);
		_noteTab.SetSelected (_curTabType == _noteTab.m_tabType);
		if (m_tabChange != null)
			m_tabChange (_curTabType);
	}
}
