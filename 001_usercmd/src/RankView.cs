/*
 * Renders a leaderboard with a main category (fans, killer, soul, level) and day, week and month
 * period tabs. Show picks the category and the header texts. RefreshView syncs the period buttons,
 * clears the old rows and asks RankDataModel for the matching list; a callback then builds one
 * BigRankItem per entry from a row prefab under the grid. Each RankSubTab reports clicks through
 * ChangeTab, which stores the chosen period and refreshes again. BigRankItem fills one row and
 * opens that player's profile on click.
 */
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class RankView : UIBaseView
{
    /// <summary>
    /// Current category and period; together they decide which data request RefreshView makes.
    /// </summary>
    private RankTabType _curTabType;
    private RankSubTabType _curSubTabType;
    private RankSubTab _dayRankTab;
    private GameObject _rankItemPrefab;
    private UIGrid _rankItemGrid;
    private GameObject _noDataFlag;
    private UIPlayTween _playTween;

    private GameObject _addLabelObj;        //增加提示对象
    /// <summary>
    /// Rows built for the current list, kept so that ClearAllRankItem can dispose them before the
    /// next load.
    /// </summary>
    private List<BigRankItem> _lstRankItem;     
    private RankSubTab _monthRankTab;
    private UIScrollView _scrollView;
    private UILabel _labelTotalDes;

    UILabel _Label_AddDes;
    UILabel _Label_LevelDes;

    private RankSubTab _weekRankTab;

    protected override void InitView()
    {
        base.InitView();

        _dayRankTab = new RankSubTab(RankSubTabType.Day, ChangeTab);
        _dayRankTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Day"));

        _weekRankTab = new RankSubTab(RankSubTabType.Week, ChangeTab);
        _weekRankTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Week"));

        _monthRankTab = new RankSubTab(RankSubTabType.Month, ChangeTab);
        _monthRankTab.SetDisplayObject(_opLogicBase.GetGameObject("Button_Month"));

        _addLabelObj = _opLogicBase.GetGameObject("Label_Add");
        _noDataFlag = _opLogicBase.GetGameObject("Label_NoData");
        _rankItemGrid = _opLogicBase.GetComponent<UIGrid>("Grid_RankList");
        _rankItemPrefab = _opLogicBase.GetGameObject("UI_RecordRankItem");
        _scrollView = _opLogicBase.GetComponent<UIScrollView>("RankListPanel");
        _labelTotalDes = _opLogicBase.GetComponent<UILabel>("Label_Total");

        _Label_AddDes = _opLogicBase.GetComponent<UILabel>("Label_Add");
        _Label_LevelDes = _opLogicBase.GetComponent<UILabel>("Label_Level");

        // May be absent; ShowTween checks it for null.
        _playTween = DisplayObject.GetComponent<UIPlayTween>();
        _lstRankItem = new List<BigRankItem>();
    }

    public void ShowTween()
    {
        if (_playTween != null)
        {
            // Makes the entry tween restart from the beginning on every call and drive the child
            // tweens as well.
            _playTween.resetOnPlay = true;
            _playTween.includeChildren = true;
            _playTween.Play(true);
        }
    } 

    private void ChangeTab(RankSubTab tab)
    {
        // Called from a RankSubTab click; only the period changes and the category stays.
        _curSubTabType = tab.m_subTabType;
        RefreshView();
    }

    public void Show(RankTabType tab)
    {
        // Switching category resets the period to Day, while showing the same category again keeps
        // the period the user last picked.
        if (_curTabType != tab)
        {
            _curTabType = tab;
            _curSubTabType = RankSubTabType.Day;
        }

        // For the four handled categories the branches below overwrite this text; the Level
        // category blanks both count headers and shows only the tier header.
        _labelTotalDes.text = tab == RankTabType.Fans ? "总粉丝人数" : "总收集灵魂";

        if (tab == RankTabType.Fans) {
            _Label_AddDes.text = "最近增加人数";
            _labelTotalDes.text = "总粉丝人数";
            _Label_LevelDes.text = string.Empty;
        }
        else if (tab == RankTabType.Killer) {
            _Label_AddDes.text = "最近增加人数";
            _labelTotalDes.text = "总击杀人数";
            _Label_LevelDes.text = string.Empty;
        }
        else if (tab == RankTabType.Soul) {
            _Label_AddDes.text = "最近收集灵魂数";
            _labelTotalDes.text = "总灵魂数";
            _Label_LevelDes.text = string.Empty;
        }
        else if (tab == RankTabType.Level) {
            _Label_AddDes.text = string.Empty;
            _labelTotalDes.text = string.Empty;
            _Label_LevelDes.text = "段位";
        }

        RefreshView();
    }

    private void RefreshView()
    {
        // All three buttons are reactivated first because the Level branch below hides them.
        // Selection is then recomputed on every tab, so the one matching the current period shows
        // as selected.
        _dayRankTab.DisplayObject.SetActive(true);
        _weekRankTab.DisplayObject.SetActive(true);
        _monthRankTab.DisplayObject.SetActive(true);

        _dayRankTab.CheckSelectedStatu(_curSubTabType);
        _weekRankTab.CheckSelectedStatu(_curSubTabType);
        _monthRankTab.CheckSelectedStatu(_curSubTabType);

        // The recent-increase header is hidden for the Month period, matching the rows, which also
        // hide their increase label when the period is Month.
        if (_curSubTabType == RankSubTabType.Month)
            _addLabelObj.SetActive(false);
        else if (!_addLabelObj.activeInHierarchy)
            _addLabelObj.SetActive(true);

        // Old rows are removed before the request, so the reply builds onto an empty grid.
        ClearAllRankItem();

        if (_curTabType == RankTabType.Killer){
            Singleton<RankDataModel>.Instance.GetKillerRankDataByType(_curSubTabType, KillerRankDataBack);
        }
        else if (_curTabType == RankTabType.Fans){
            Singleton<RankDataModel>.Instance.GetFansRankDataByType(_curSubTabType, FansRankDataBack);
        }
        else if (_curTabType == RankTabType.Soul){
            // The soul ranking reuses KillerRankDataBack, so its entries arrive as EatUser rows
            // and are filled with ShowKillerData.
            Singleton<RankDataModel>.Instance.GetSoulNumRankDataByType(_curSubTabType, KillerRankDataBack);
        }
        else if (_curTabType == RankTabType.Level)
        {
            // The level ranking only uses a monthly list: the period is forced to Month and all
            // three period buttons are hidden.
            _curSubTabType = RankSubTabType.Month;
            _dayRankTab.DisplayObject.SetActive(false);
            _weekRankTab.DisplayObject.SetActive(false);
            _monthRankTab.DisplayObject.SetActive(false);
            Singleton<RankDataModel>.Instance.GetLevelRankDataByType(RankSubTabType.Month, LevelRankDataBack);
        }
    }

    private void LevelRankDataBack(List<RetGLevelRankList.LevelUser> value)
    {
        // A null or empty list shows the no-data marker; RefreshView has already cleared the rows,
        // so the grid stays empty.
        if (value == null || value.Count == 0)
        {
            if (!_noDataFlag.activeInHierarchy)
                _noDataFlag.SetActive(true);
            return;
        }

        if (_noDataFlag.activeInHierarchy)
            _noDataFlag.SetActive(false);

        BigRankItem rankItem;
        GameObject itemObj;
        // Rank is the list position plus one, so value[0] shows as rank 1. The increase label is
        // shown unless the period is Month, which is always the case for the level ranking.
        for (int i = 0; i < value.Count; i++)
        {
            rankItem = new BigRankItem();
            itemObj = NGUITools.AddChild(_rankItemGrid.gameObject, _rankItemPrefab);
            rankItem.SetDisplayObject(itemObj);
            rankItem.ShowLevelsData(value[i], (uint)(i + 1), !(_curSubTabType == RankSubTabType.Month));
            _lstRankItem.Add(rankItem);
        }
        // Once all rows are added, the scroll view is reset and the grid repositioned so that the
        // new list is laid out from its start.
        _scrollView.ResetPosition();
        _rankItemGrid.Reposition();
    }

    /// <summary>
    /// Serves both the killer and the soul rankings and builds rows the same way as
    /// LevelRankDataBack, through ShowKillerData.
    /// </summary>
    private void KillerRankDataBack(List<RetEatNumRankList.EatUser> value)
    {
        if (value == null || value.Count == 0)
        {
            if (!_noDataFlag.activeInHierarchy)
                _noDataFlag.SetActive(true);
            return;
        }

        if (_noDataFlag.activeInHierarchy)
            _noDataFlag.SetActive(false);

        BigRankItem rankItem;
        GameObject itemObj;
        for (int i = 0; i < value.Count; i++)
        {
            rankItem = new BigRankItem();
            itemObj = NGUITools.AddChild(_rankItemGrid.gameObject, _rankItemPrefab);
            rankItem.SetDisplayObject(itemObj);
            rankItem.ShowKillerData(value[i], (uint)(i + 1), !(_curSubTabType == RankSubTabType.Month));
            _lstRankItem.Add(rankItem);
        }
        _scrollView.ResetPosition();
        _rankItemGrid.Reposition();
    }

    /// <summary>
    /// Same flow for the fan ranking, through ShowFansData.
    /// </summary>
    private void FansRankDataBack(List<RetFansNumRankList.FansUser> value)
    {
        if (value == null || value.Count == 0)
        {
            if (!_noDataFlag.activeInHierarchy)
                _noDataFlag.SetActive(true);
            return;
        }

        if (_noDataFlag.activeInHierarchy)
            _noDataFlag.SetActive(false);

        BigRankItem rankItem;
        GameObject itemObj;
        for (int i = 0; i < value.Count; i++)
        {
            rankItem = new BigRankItem();
            itemObj = NGUITools.AddChild(_rankItemGrid.gameObject, _rankItemPrefab);
            rankItem.SetDisplayObject(itemObj);
            rankItem.ShowFansData(value[i], (uint)(i + 1), !(_curSubTabType == RankSubTabType.Month));
            _lstRankItem.Add(rankItem);
        }
        _scrollView.ResetPosition();
        _rankItemGrid.Reposition();
    }

    private void ClearAllRankItem()
    {
        if (_lstRankItem.Count == 0)
            return;

        // Disposes each row, starting from the end of the list; the final Clear leaves the list
        // empty for the next load.
        for (int i = _lstRankItem.Count - 1; i >= 0; i--)
        {
            _lstRankItem[i].Dispose();
            _lstRankItem.RemoveAt(i);
        }
        _lstRankItem.Clear();
    }
}

/// <summary>
/// One leaderboard row on an instance of the row prefab; it keeps the player's id so that a click
/// opens that player's profile.
/// </summary>
class BigRankItem : UIBaseView
{
    private UISprite _backGround;
    private UILabel _rankLabel;
    private UILabel _nameLabel;
    private UILabel _addLabel;
    private UILabel _totalLabel;
    private UITexture _icon;
    private GameObject _sexManObj;
    private GameObject _sexWomenObj;

    protected override void InitView()
    {
        base.InitView();

        _backGround = DisplayObject.GetComponent<UISprite>();
        _rankLabel = _opLogicBase.GetComponent<UILabel>("Label_Ranking");
        _nameLabel = _opLogicBase.GetComponent<UILabel>("Label_Name");
        _addLabel = _opLogicBase.GetComponent<UILabel>("Label_Up");
        _totalLabel = _opLogicBase.GetComponent<UILabel>("Label_Sum");
        _icon = _opLogicBase.GetComponent<UITexture>("Texture_Head");
        _sexManObj = _opLogicBase.GetGameObject("Texture_Man");
        _sexWomenObj = _opLogicBase.GetGameObject("Texture_Women");

        // The level badge button starts hidden; only ShowLevelsData turns it on.
        _LevelInfoBtn = DisplayObject.transform.FindChild("LevelInfoBtn");
        _LevelInfoBtn.gameObject.SetActive(false);

        // The whole row is the click target.
        UIEventListener.Get(DisplayObject).onClick = OnShowPersionData;
        DisplayObject.SetActive(true);
    }

    public void ShowKillerData(RetEatNumRankList.EatUser value, uint rank, bool showAddLabel)
    {
        _LevelInfoBtn.gameObject.SetActive(false);
        _addLabel.gameObject.SetActive(showAddLabel);
        FillData(value.Id, rank, value.Account, value.Icon, value.IncEatNum, value.AllEatNum, value.Sex);
    }

    public void ShowFansData(RetFansNumRankList.FansUser value, uint rank, bool showAddLabel)
    {
        _LevelInfoBtn.gameObject.SetActive(false);
        _addLabel.gameObject.SetActive(showAddLabel);
        FillData(value.Id, rank, value.Account, value.Icon, value.IncFanNum, value.AllFanNum, value.Sex);
    }

    public void ShowLevelsData(RetGLevelRankList.LevelUser value, uint rank, bool showAddLabel)
    {
        _LevelInfoBtn.gameObject.SetActive(true);
        _addLabel.gameObject.SetActive(showAddLabel);
        // Level and Stars pass through FillData as the increase and total counts, and both labels
        // are then blanked, so level rows show the tier only through the badge.
        FillData(value.Id, rank, value.Account, value.Icon, value.Level, value.Stars, value.Sex);
        _addLabel.text = string.Empty;
        _totalLabel.text = string.Empty;
        PersionalDataView.ShowLevelInfo(value.Level, _LevelInfoBtn, value.Stars);
    }

    private void FillData(ulong uid, uint rank, string name, uint icon, uint addCount, uint totalCount, uint sex)
    {
        _uid = uid;
        // The local player's row gets an NGUI colour tag on every label and the "frame_03"
        // background; other rows use plain text and "list_01".
        bool blIsLocal = LocalDataManager.ID == uid;
        if (blIsLocal)
        {
            _rankLabel.text = "[c5d6fe]" + rank;
            _nameLabel.text = "[c5d6fe]" + name;
            _addLabel.text = "[c5d6fe]" + addCount;
            _totalLabel.text = "[c5d6fe]" + totalCount;
            _backGround.spriteName = "frame_03";
        }
        else
        {
            _rankLabel.text = rank.ToString();
            _nameLabel.text = name;
            _addLabel.text = addCount.ToString();
            _totalLabel.text = totalCount.ToString();
            _backGround.spriteName = "list_01";
        }
        _icon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon((uint)icon, UserIconType.Small, false);

        // A sex value of 0 shows the male icon; any other value shows the female icon.
        bool blIsMan = (sex == 0);
        _sexManObj.SetActive(blIsMan);
        _sexWomenObj.SetActive(!blIsMan);
    }

    private void OnShowPersionData(GameObject go)
    {
        // Sets the rank panel as the one to return to when the profile panel closes, then opens
        // that panel for this row's player id.
        PersionalInfoPanel.Close_Show_PanelName = GamePanelResName.RankPanel;
        PersionalInfoPanel.close_Show_PanelArg = string.Empty;
        UIManager.Instance.ShowUI(GamePanelResName.PersionalInfo, _uid);
    }
    Transform _LevelInfoBtn;
    ulong _uid;
}

/// <summary>
/// One period button with a selected child object and an unselected child object; a click reports
/// the tab to the callback given in the constructor.
/// </summary>
class RankSubTab : UIBaseView
{
    public RankSubTabType m_subTabType { get; private set; }
    private System.Action<RankSubTab> _actionCallBack { get; set; }

    private GameObject _selectedObj;
    private GameObject _unSelectedObj;
    private bool _blIsSelected;

    public RankSubTab(RankSubTabType tab, System.Action<RankSubTab> callBack)
    {
        m_subTabType = tab;
        _actionCallBack = callBack;
    }

    protected override void InitView()
    {
        base.InitView();

        _selectedObj = _opLogicBase.GetGameObject("Seleted");
        _unSelectedObj = _opLogicBase.GetGameObject("UnSelected");

        // Only the unselected child listens for clicks, so tapping the tab that is already
        // selected does nothing.
        UIEventListener.Get(_unSelectedObj).onClick = OnSelectedTab;
    }

    private void OnSelectedTab(GameObject go)
    {
        if (_actionCallBack != null)
            _actionCallBack(this);
    }

    public void CheckSelectedStatu(RankSubTabType tab)
    {
        // RefreshView calls this on every tab with the current period, so each tab decides on its
        // own whether it is the selected one.
        _blIsSelected = (tab == m_subTabType);
        _selectedObj.SetActive(_blIsSelected);
        _unSelectedObj.SetActive(!_blIsSelected);
    }

    public override void Dispose()
    {
        base.Dispose();

        // Drops the callback so that a disposed tab no longer calls back into the view.
        _actionCallBack = null;
    }
}
