/*
 * Holds the match page of a profile, with three sub-tabs: data, match records and level.
 * BtnDataDic maps each tab index to its tab button and page. OnChangeTab unselects and hides the
 * page under _tabType, selects and shows the new one with the stored user id, then lays out the
 * stacked children again. Show stores the id and reopens the last chosen tab.
 */
using System.Collections.Generic;

/// <summary>
/// 个人比赛 
/// </summary>
public class PersionalMatchView : UIBaseView
{
    //页签切换回调
    public delegate void TabChangeCallBack(int tabIndex);    

    /// <summary>
    /// Index of the tab shown last; it keeps its value across Hide, so the next Show returns to it,
    /// and it starts at 0.
    /// </summary>
    private int _tabType = 0;
    //数据TAB
    private UITexture _dataViewTabIcon;
    //比赛TAB
    private UITexture _matchViewTabIcon;
    private UIPlayTween _playTween;
    private PersionalDataView _dataView;
    private MatchView _matchView;

    private ulong _uid;
    private PersionalGameTab _dataTab;
    private PersionalGameTab _matchTab;

    private Dictionary<int,KeyValuePair<PersionalGameTab,UIBaseView>> BtnDataDic = new Dictionary<int, KeyValuePair<PersionalGameTab, UIBaseView>>();

    private MyTableNew _myTableNew;

    protected override void InitView()
    {
        base.InitView();
        _dataView = new PersionalDataView();
        _dataView.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_UserInfoView"));
        _matchView = new MatchView();
        _matchView.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_MatchRankView"));

        //数据页签
        _dataTab = new PersionalGameTab(0, true);
        _dataTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Data"));
        _dataTab.m_tabCallBack = OnChangeTab;
        //比赛页签
        _matchTab = new PersionalGameTab(1, false);
        _matchTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Record"));
        _matchTab.m_tabCallBack = OnChangeTab;
        //动画组件
        _playTween = DisplayObject.GetComponent<UIPlayTween>();

        _myTableNew = DisplayObject.GetComponent<MyTableNew>();
        // When the object has no layout component, adds one that stacks children downward in one
        // column with a vertical padding of -5.
        if (_myTableNew == null)
        {
            _myTableNew = DisplayObject.AddComponent<MyTableNew>();
            _myTableNew.direction = MyTableNew.Direction.Down;
            _myTableNew.vdirection = MyTableNew.VDirection.Centre;
            _myTableNew.columns = 1;
            _myTableNew.padding = new UnityEngine.Vector2(0, -5f);
        }
        // Clearing first keeps a repeated InitView from throwing on duplicate keys.
        BtnDataDic.Clear();
        BtnDataDic.Add(_dataTab._tabIndex, new KeyValuePair<PersionalGameTab, UIBaseView>(_dataTab, _dataView));
        BtnDataDic.Add(_matchTab._tabIndex, new KeyValuePair<PersionalGameTab, UIBaseView>(_matchTab, _matchView ));


        LevelView lview = new LevelView();
        lview.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_LevelView"));
        //等级称号 页签
        PersionalGameTab LevelTab = new PersionalGameTab(2, false);
        LevelTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Level"));
        LevelTab.m_tabCallBack = OnChangeTab;
        // Index 2 must differ from the other two, since Add rejects a key already present.
        BtnDataDic.Add(LevelTab._tabIndex, new KeyValuePair<PersionalGameTab, UIBaseView>(LevelTab, lview));


        //给页签一个默认值

        foreach(KeyValuePair<PersionalGameTab, UIBaseView> pair in BtnDataDic.Values)
        {
            // Every tab starts unselected and every page hidden; the first Show then selects tab
            // 0.
            pair.Key.ChangeSelectedStatu(false);
            pair.Value.Hide();
        }
        
    }

    private void OnChangeTab(int tabIndex)
    {
       
        {
            KeyValuePair<PersionalGameTab, UIBaseView> pair;
            // A missing index is skipped, so an unknown tabIndex leaves nothing selected.
            if (BtnDataDic.TryGetValue( _tabType,out pair ))
            {
                pair.Key.ChangeSelectedStatu(false);
                pair.Value.Hide();
            }
        }
        _tabType = tabIndex;
        KeyValuePair<PersionalGameTab, UIBaseView> curPair;
        if (BtnDataDic.TryGetValue(_tabType, out curPair))
        {
            curPair.Key.ChangeSelectedStatu(true);
            curPair.Value.Show(_uid);
        }
        _myTableNew.Reposition();
    }

    public override void Show(object arg = null)
    {
        _uid = ulong.Parse(arg.ToString());
        base.Show(arg);
        DisplayObject.SetActive(true);
        OnChangeTab(_tabType);
        if (_playTween != null)
        {
            _playTween.resetOnPlay = true;
            _playTween.Play(true);
        }
    }

    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        DisplayObject.SetActive(false);
    }
}
