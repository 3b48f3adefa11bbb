/*
 * Builds the relation screen from two child views: RelationTabView with four tabs and
 * RelationListView with the rows. A tab click travels from Tab.m_callBack to
 * RelationTabView.OnTabChange, then through m_tabChangeCallBack to RelationPanel.OnTabChange,
 * which updates both views with the same tab. Each opening reloads the per-tab totals and new
 * counts from RelationDataModel and re-shows the current tab.
 */
using UnityEngine;
using usercmd;

public class RelationPanel : UIbase
{
    GameObject _addAttentObj;
    GameObject _closeObj;

    RelationTabView _tabView;
    RelationListView _listView;

    /// <summary>
    /// Init creates the child views and wires the callbacks once; ShowUI reruns the data loading on
    /// each opening.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _addAttentObj = _OPLogicBase.GetGameObject("Button_Add");
        _closeObj = _OPLogicBase.GetGameObject("Button_Back");
        _tabView = new RelationTabView();
        _tabView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Tab"));
        // Tab clicks are routed back here so the tab strip and the list always change together.
        _tabView.m_tabChangeCallBack = OnTabChange;
        _listView = new RelationListView();
        _listView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_List"));
        UIEventListener.Get(_closeObj).onClick = OnCloseClick;
        UIEventListener.Get(_addAttentObj).onClick = OnAddAttent;
    }

    void OnAddAttent(GameObject go)
    {
        Singleton<UIComInputPanelMgr>.Instance.ShowAddFriendInput();
    }

    void OnCloseClick(GameObject go)
    {
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Relation);
    }

    /// <summary>
    /// ResetTabCount runs first so that ChangeStatu, which sets each tab's hint visibility from
    /// _addCount, sees the fresh new counts.
    /// </summary>
    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        _tabView.ResetTabCount();
        // m_curTabType is kept on the tab view between openings, so the screen reopens on the last
        // tab shown.
        OnTabChange(_tabView.m_curTabType);
        Singleton<AddFollowTipsMgr>.Instance.RemoveAddTips();
    }

    void OnTabChange(RelationTabType tabType)
    {
        _tabView.Show(tabType);
        _listView.Show(tabType);
    }
}


/// <summary>
/// Tab strip that owns the four Tab views, forwards their clicks through m_tabChangeCallBack and
/// plays the strip's tween on each count reset.
/// </summary>
public class RelationTabView : UIBaseView
{
    public delegate void RelationTabChangeCallBack(RelationTabType tabType);
    /// <summary>
    /// Set by RelationPanel. While it is null, tab clicks are ignored.
    /// </summary>
    public RelationTabChangeCallBack m_tabChangeCallBack;

    Tab _attentTab;
    Tab _fansTab;
    Tab _enemyTab;
    Tab _blackTab;

    public RelationTabType m_curTabType;
    private UIPlayTween _playerTwenn;

    protected override void InitView()
    {
        base.InitView();
        _attentTab = new Tab(RelationTabType.Attent);
        _attentTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Follow"));
        _fansTab = new Tab(RelationTabType.Fans);
        _fansTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Fans"));
        _enemyTab = new Tab(RelationTabType.Enemy);
        _enemyTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Rivals"));
        _blackTab = new Tab(RelationTabType.Black);
        _blackTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Blacklist"));

        _attentTab.m_callBack = OnTabChange;
        _fansTab.m_callBack = OnTabChange;
        _enemyTab.m_callBack = OnTabChange;
        _blackTab.m_callBack = OnTabChange;

        // Reuses a UIPlayTween already on the strip or adds one. Tween group 0 with children
        // included plays every child tween in that group.
        _playerTwenn = DisplayObject.GetComponent<UIPlayTween>();
        if (_playerTwenn == null)
        {
            _playerTwenn = DisplayObject.AddComponent<UIPlayTween>();
        }
        _playerTwenn.tweenGroup = 0;
        _playerTwenn.includeChildren = true;
    }

    void OnTabChange(RelationTabType tabType) 
    {
        if (m_tabChangeCallBack != null)
        {
            m_tabChangeCallBack(tabType);
        }
    }
    
    
    /// <summary>
    /// Loads each tab's total and new-item count from the model, then replays the tween forward
    /// from its start because resetOnPlay is set.
    /// </summary>
    public void ResetTabCount()
    {
        RetRelationStat relationStatus = Singleton<RelationDataModel>.Instance.m_relationStatuData;
        _attentTab.ResetCount(relationStatus.FollowNum, Singleton<RelationDataModel>.Instance.m_uintFollowsAddNum);
        _fansTab.ResetCount(relationStatus.FansNum, Singleton<RelationDataModel>.Instance.m_uintFansAddNum);
        _enemyTab.ResetCount(relationStatus.BlackNum, Singleton<RelationDataModel>.Instance.m_uintEnemyAddNum);
        _blackTab.ResetCount(relationStatus.BansNum, Singleton<RelationDataModel>.Instance.m_uintBansAddNum);

        _playerTwenn.resetOnPlay = true;
        _playerTwenn.includeChildren = true;
        _playerTwenn.Play(true);
    }

   

    /// <summary>
    /// Marks the tab as current and lets every Tab switch between its selected and unselected look.
    /// The selected tab also clears its new count.
    /// </summary>
    public void Show(RelationTabType tab)
    {
        m_curTabType = tab;
        _attentTab.ChangeStatu(m_curTabType);
        _fansTab.ChangeStatu(m_curTabType);
        _enemyTab.ChangeStatu(m_curTabType);
        _blackTab.ChangeStatu(m_curTabType);
    }

    /// <summary>
    /// Drops the callback and disposes each Tab before the base view.
    /// </summary>
    public override void Dispose()
    {
        if (m_tabChangeCallBack != null)
        {
            m_tabChangeCallBack = null;
        }
        if (_attentTab != null)
        {
            _attentTab.Dispose();
            _attentTab = null;
        }
        if (_fansTab != null)
        {
            _fansTab.Dispose();
            _fansTab = null;
        }
        if (_enemyTab != null)
        {
            _enemyTab.Dispose();
            _enemyTab = null;
        }
        if (_blackTab != null)
        {
            _blackTab.Dispose();
            _blackTab = null;
        }
        base.Dispose();
    }
}


/// <summary>
/// One tab button with a selected and an unselected look, each with a total label and a new-count
/// hint.
/// </summary>
class Tab : UIBaseView
{
    public delegate void TabCallBack(RelationTabType tabType);

    public TabCallBack m_callBack;

    RelationTabType _tabType;

    GameObject _selectObj;
    GameObject _unSelectObj;
   
    UILabel _selectTabCountLabel;
    UILabel _unSelectCountLabel;
    UILabel _selectedAddCountLabel;
    UILabel _unSelectedAddCountLabl;

    GameObject _selectedAddObj;
    GameObject _unselectedAddObj;

    /// <summary>
    /// Last nonzero new count. It drives the unselected hint and is zeroed when the tab is
    /// selected.
    /// </summary>
    private uint _addCount;

    public Tab(RelationTabType type)
    {
        _tabType = type;
    }

    protected override void InitView()
    {
        base.InitView();
        _unSelectObj = _opLogicBase.GetGameObject("UnSeleted");
        _unSelectCountLabel = _opLogicBase.GetComponent<UILabel>("Label_NumUnSelected");
        _selectObj = _opLogicBase.GetGameObject("Selected");
        _selectTabCountLabel = _opLogicBase.GetComponent<UILabel>("Label_NumSelected");
        // Only the unselected look listens for clicks, so clicking the current tab sends nothing.
        UIEventListener.Get(_unSelectObj).onClick = OnSelected;

        _selectedAddCountLabel = _opLogicBase.GetComponent<UILabel>("Label_SelectedHint");
        _selectedAddObj = _opLogicBase.GetGameObject("Texture_SelectedHint");
        _unSelectedAddCountLabl = _opLogicBase.GetComponent<UILabel>("Label_UnSelectedHint");
        _unselectedAddObj = _opLogicBase.GetGameObject("Texture_UnSelectedHint");
    }

    void OnSelected(GameObject go)
    {
        if (m_callBack != null)
        {
            m_callBack(_tabType);
        }
    }

    /// <summary>
    /// Totals are written to both looks. A zero addValue leaves _addCount and the hint labels as
    /// they were, so an old count survives until the tab is selected.
    /// </summary>
    public void ResetCount(uint value,uint addValue)
    {
        _unSelectCountLabel.text = value.ToString();
        _selectTabCountLabel.text = value.ToString();
        if (addValue > 0)
        {
            _addCount = addValue;             
            _unSelectedAddCountLabl.text = addValue.ToString();
            _selectedAddCountLabel.text = addValue.ToString();
        }
    }

    public void ChangeStatu(RelationTabType selectedTab)
    {
        bool isSelected = selectedTab == _tabType;
        _unSelectObj.SetActive(!isSelected);
        _selectObj.SetActive(isSelected);
        if (isSelected)
        {
            // Selecting a tab clears its new count in the model too, so the next ResetTabCount
            // reads 0 for it.
            Singleton<RelationDataModel>.Instance.ClearAddNumByType(_tabType);
            _addCount = 0;
        }

        // The hint appears only on a tab that is not selected and still has a new count.
        if (_addCount > 0)
        {
            _unselectedAddObj.SetActive(true);
        }
        else
        {
            _unselectedAddObj.SetActive(false);
        }

    }

    /// <summary>
    /// Clears the callback so the tab no longer calls into the strip after disposal.
    /// </summary>
    public override void Dispose()
    {
        if (m_callBack != null)
        {
            m_callBack = null;
        }
        base.Dispose();
    }

   
}
