/*
 * One tab button with a selected and an unselected child object. Clicks on the unselected object
 * report m_tabType through m_tabCallBack, and the owner decides the selection by calling
 * SetSelected.
 */
using UnityEngine;

class PersionalTab : UIBaseView
{
	public delegate void TabCallBack(TabType tab);
	public TabCallBack m_tabCallBack;

	public TabType m_tabType;

	bool _blSelected;

	GameObject _selected;
	GameObject _unSelected;

	public PersionalTab(TabType tab,bool value=false)
	{
		this.m_tabType = tab;
		this._blSelected = value;
	}

	protected override void InitView ()
	{
		base.InitView ();
		_selected = _opLogicBase.GetGameObject ("Selected");
		_unSelected = _opLogicBase.GetGameObject ("UnSeleted");
		UIEventListener.Get (_unSelected).onClick = OnClicked;
		// Applies the constructor's starting state once the child objects are found.
		this.SetSelected(_blSelected);
	}
	   
	void OnClicked(GameObject go)
	{
		if (_blSelected)
			return;
		if (this.m_tabCallBack != null)
			m_tabCallBack(m_tabType);
	}

	public void SetSelected(bool selected)
	{
		_blSelected = selected;
		_selected.SetActive (_blSelected);
		_unSelected.SetActive (!_blSelected);
	}
}
