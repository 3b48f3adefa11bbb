/*
 * Wraps one tab button made of Selected and UnSelected children. Only the UnSelected child is
 * clickable, and a click reports this tab's index through m_tabCallBack, leaving the owner to call
 * ChangeSelectedStatu on the tabs.
 */
using UnityEngine;


/// <summary>
/// 个人相关的Tab    
/// 这个代码可以在别的地方复用到
/// </summary>
class PersionalGameTab : UIBaseView
{

    private int _index;

    public int _tabIndex
    {
        get { return _index; }
        private set { _index = value; }
    }

    private GameObject _selectedObj;
    private GameObject _unselectedObj;

    private bool _isSeleted;
    /// <summary>
    /// Set by the owning view after construction; while it is null, clicks do nothing.
    /// </summary>
    public PersionalMatchView.TabChangeCallBack m_tabCallBack;

    public PersionalGameTab(int tabIndex,bool isSelected)
    {
        _tabIndex = tabIndex;
        _isSeleted = isSelected;
    }
    protected override void InitView()
    {
        base.InitView();
        _selectedObj = _opLogicBase.GetGameObject("Selected");
        _unselectedObj = _opLogicBase.GetGameObject("UnSelected");
        UIEventListener.Get(_unselectedObj).onClick = OnClickedSelected;
        
    }

    public void ChangeSelectedStatu(bool isSelected)
    {
        _selectedObj.SetActive(isSelected);
        _unselectedObj.SetActive(!isSelected);
    }


    private void OnClickedSelected(GameObject go)
    {
        if (null != m_tabCallBack)
        {
            m_tabCallBack(_tabIndex);
        }
    }
}
