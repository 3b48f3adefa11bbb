/*
 * Shows online friends in pages of six so the player can pick some and send them a team invite of
 * the type passed to ShowUI. ShowUI clears old rows, requests the friend list and subscribes to
 * the friend-change event. That handler builds one InviteMemberItem per friend, computes the page
 * count and draws page one. ShowPage binds the current page's items to reused grid children, so
 * selection lives in the item objects and survives page turns. Items report clicks through
 * UpdataAllSelected, and OnSendInvite collects the selected friends' Ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class InvitePanel : UIbase
{
    /// <summary>
    /// Rows per page. It is used both to compute maxPage and to map a row slot to an index in the
    /// friend list.
    /// </summary>
    const int lineInPage = 6;
    List<InviteMemberItem> _lstInviteMemberItem;
    UIGrid _inviteItemContainer;
    GameObject _selectedObj;
    GameObject _selectedFlagObj;
    GameObject _sendObj;
    GameObject _closeObj;
    GameObject _memberItemPrefab;
    /// <summary>
    /// True when the select-all toggle is on. The select-all button flips it, and UpdataAllSelected
    /// recomputes it from the items.
    /// </summary>
    bool _blAllSelected = false;
    GameObject _noDataObj;
    GameObject _titleObj;
    /// <summary>
    /// Parsed from the ShowUI argument and sent with the request in OnSendInvite.
    /// </summary>
    uint _inviteType;


    public override void Init()
    {
        base.Init();
        _lstInviteMemberItem = new List<InviteMemberItem>();
        _inviteItemContainer = _OPLogicBase.GetComponent<UIGrid>("Grid_RankList");
        _selectedObj = _OPLogicBase.GetGameObject("Button_Show");
        _selectedFlagObj = _OPLogicBase.GetGameObject("Texture_Show");
        _sendObj = _OPLogicBase.GetGameObject("Button_Land");
        _closeObj = _OPLogicBase.GetGameObject("Sprite_FuzzyBG");
        _memberItemPrefab = _OPLogicBase.GetGameObject("UI_RecordRankItem");
        _noDataObj = _OPLogicBase.GetGameObject("Label_NoData");
        _titleObj = _OPLogicBase.GetGameObject("GameObj_Title");
        UIEventListener.Get(_sendObj).onClick = OnSendInvite;
        UIEventListener.Get(_selectedObj).onClick = OnChangeSelectedStatu;
        UIEventListener.Get(_closeObj).onClick = OnClose;


        _Button_PageDown = m_gameobj.transform.FindChild("GameObj_Page/Button_PageDown").gameObject;
        _Button_PageUp = m_gameobj.transform.FindChild("GameObj_Page/Button_PageUp").gameObject;
        _Label_Pages = m_gameobj.transform.FindChild("GameObj_Page/Label_Pages").GetComponent<UILabel>();
        // The page buttons only move curPage within 1..maxPage and show a message at either end.
        // ShowPage then redraws the rows for the new page.
        UIEventListener.Get(_Button_PageUp).onClick = (GameObject btn) =>
        {
            if (curPage == 1)
            {
                PopMessageItemMgr.Instance.ShowMsg("已经是第一页", PopType.Common);
                return;
            }
            curPage--;
            ShowPage();
        };
        UIEventListener.Get(_Button_PageDown).onClick = (GameObject btn) =>
        {
            if (curPage == maxPage)
            {
                PopMessageItemMgr.Instance.ShowMsg("已经是最后一页", PopType.Common);
                return;
            }
            curPage++;
            ShowPage();
        };
    }

    void OnClose(GameObject go)
    {
        UIManager.Instance.ShowUI(GamePanelResName.Team);
    }

    void OnSendInvite(GameObject go)
    {
        if (_lstInviteMemberItem == null)
        {
            return;
        }
        // Gathers Ids from every item, not only those on the current page, because items keep
        // their selection across page turns.
        List<ulong> lstAccount = new List<ulong>();
        foreach (var item in _lstInviteMemberItem)
        {
            if (item.m_blSelected)
            {
                lstAccount.Add(item.m_memberData.Id);
            }
        }

        // With nothing selected, no request is sent and the panel stays open.
        if (lstAccount.Count == 0)
        {
            PopMessageItemMgr.Instance.ShowMsg("未选中任何玩家", PopType.Common);
            return;
        }
        TeamDataModel.Instance.ReqTeamInvite(lstAccount, _inviteType);
        PopMessageItemMgr.Instance.ShowMsg("已发送邀请", PopType.Common);
        // Passes null because OnClose ignores its argument; it switches back to the team panel.
        OnClose(null);
    }

    void OnChangeSelectedStatu(GameObject go)
    {
        if (_lstInviteMemberItem == null || _lstInviteMemberItem.Count == 0)
        {
            PopMessageItemMgr.Instance.ShowMsg("当前没有在线的相互关注好友", PopType.Common);

            return;
        }


        // Flips the toggle and pushes the new state to every item. Items that cannot be invited
        // ignore it and keep their selection.
        _blAllSelected = !_blAllSelected;
        _selectedFlagObj.SetActive(_blAllSelected);
        foreach (var item in _lstInviteMemberItem)
        {
            item.OnChangeSelectedStatu(_blAllSelected);
        }
    }

    /// <summary>
    /// Called by an item after its own click. The flag stays on only if every item in the list is
    /// selected, and the loop stops at the first unselected one. An empty list leaves it on.
    /// </summary>
    public void UpdataAllSelected()
    {
        _blAllSelected = true;
        foreach (var item in _lstInviteMemberItem)
        {
            _blAllSelected &= item.m_blSelected;
            if (!_blAllSelected)
            {
                break;
            }
        }
        _selectedFlagObj.SetActive(_blAllSelected);
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        // The argument's text must parse as a uint, so callers pass the invite type here.
        _inviteType = uint.Parse(arg.ToString());
        base.ShowUI(uiName, arg);
        _noDataObj.SetActive(false);
        // Disposes the previous items now. Rows are only rebuilt when the friend-change event
        // arrives.
        ClearAllMemberItem();

        _blAllSelected = false;
        _selectedFlagObj.SetActive(false);
        // The display waits for ONLINE_FRIEND_CHANGE, which is handled by
        // OnRefreshOnlineFriendData.
        TeamDataModel.Instance.ReqOnlineFriendList();
        EventDispatcher.Instance.AddEventListener(TeamEvent.ONLINE_FRIEND_CHANGE, OnRefreshOnlineFriendData);
    }

    public override void CloseUI()
    {
        base.CloseUI();
        // Pairs with the AddEventListener in ShowUI, so a closed panel no longer redraws on
        // friend-list changes.
        EventDispatcher.Instance.RemoveEventListener(TeamEvent.ONLINE_FRIEND_CHANGE, OnRefreshOnlineFriendData);

    }


    #region 分页
    UInt32 curPage = 1;
    UInt32 maxPage = 1;
    GameObject _Button_PageDown;
    GameObject _Button_PageUp;
    UILabel _Label_Pages;
    void ShowPage()
    {
        var lstFriendData = TeamDataModel.Instance.m_lstOnlineFriendData;
        // An empty or missing list shows the no-data label, hides the title and leaves the grid
        // untouched.
        if (lstFriendData == null || lstFriendData.Count == 0)
        {
            _noDataObj.SetActive(true);
            _titleObj.SetActive(false);
            return;
        }
        _titleObj.SetActive(true);

        InviteMemberItem inviteItem;
        GameObject go;
        var arrItems = this._inviteItemContainer.transform;
        var itemlen = arrItems.childCount;
        // Every existing row is hidden first, so slots past the last friend on a short final page
        // stay invisible.
        for (int i = 0, max = itemlen; i < max; i++)
        {
            arrItems.GetChild(i).gameObject.SetActive(false);
        }

        var memberCount = lstFriendData.Count;
        var inviteItemCount = this._lstInviteMemberItem.Count;
        for (int i = 0; i < lineInPage; i++)
        {
            // Maps slot i on curPage to a friend index. With 13 friends on page 3, slot 0 is index
            // 12 and slot 1 reaches 13, which ends the loop.
            int index = (int)((curPage - 1) * lineInPage) + i;
            if (index >= memberCount)
            {
                break;
            }
            // Grid children are reused by slot position. A new child is cloned from the member
            // prefab only when the grid has no child at slot i.
            if (i < itemlen)
            {
                go = arrItems.GetChild(i).gameObject;
                go.SetActive(true);
            }
            else
            {
                go = NGUITools.AddChild(this._inviteItemContainer.gameObject, _memberItemPrefab);
            }

            // Items are indexed by friend index and normally already exist from
            // OnRefreshOnlineFriendData. One is appended only if the list is shorter.
            if (index < inviteItemCount)
            {
                inviteItem = _lstInviteMemberItem[index];
            }
            else
            {
                inviteItem = new InviteMemberItem();
                _lstInviteMemberItem.Add(inviteItem);
            }
            // Binds the item to this slot's GameObject, then fills it; Show reapplies the item's
            // stored selection.
            inviteItem.SetDisplayObject(go);
            inviteItem.Show(lstFriendData[index]);
            inviteItem.SetUpdataSelectFun(UpdataAllSelected);
        }
        this._inviteItemContainer.Reposition();
        _Label_Pages.text = string.Format("{0}/{1}", curPage, maxPage);
    }
    #endregion

    void OnRefreshOnlineFriendData(BaseEvent evt)
    {
        var _lstFriendData = TeamDataModel.Instance.m_lstOnlineFriendData;

        // Replaces all items with fresh ones, one per friend, so selection from the earlier list
        // is dropped.
        _lstInviteMemberItem.Clear();
        if (_lstFriendData != null && _lstFriendData.Count > 0)
        {
            for (int i = 0, imax = _lstFriendData.Count; i < imax; i++)
            {
                _lstInviteMemberItem.Add(new InviteMemberItem());
            }
        }

        curPage = 1;
        var temp = (uint)TeamDataModel.Instance.m_lstOnlineFriendData.Count;
        if (temp > 0)
        {
            // Ceiling division: 13 friends give 13 % 6 = 1, so 13 / 6 + 1 = 3 pages, while 12
            // friends give exactly 2. An empty list still counts as one page.
            maxPage = temp % lineInPage == 0 ? (temp / lineInPage) : (temp / lineInPage + 1);
        }
        else
        {
            maxPage = 1;
        }
        ShowPage();
    }

    void ClearAllMemberItem()
    {
        if (_lstInviteMemberItem == null || _lstInviteMemberItem.Count == 0)
        {
            return;
        }
        for (int i = _lstInviteMemberItem.Count - 1; i >= 0; i--)
        {
            _lstInviteMemberItem[i].Dispose();
            _lstInviteMemberItem[i] = null;
        }
        _lstInviteMemberItem.Clear();
    }

    public override void Destroy()
    {
        ClearAllMemberItem();
        base.Destroy();
        _lstInviteMemberItem = null;
    }
}
/// <summary>
/// One selectable friend row bound to a grid child. It holds the friend data and its own selection,
/// and reports clicks to the panel through the callback set by SetUpdataSelectFun.
/// </summary>
class InviteMemberItem : UIBaseView
{
    UILabel _accountLabel;
    UILabel _statuLabel;
    GameObject _selectedBGObj;
    GameObject _unSelectedBGObj;
    GameObject _selectedFlagObj;
    public GameObject _inviteObj;

    public bool m_blSelected { get; private set; }
    public RetOnlineFriendList.FriendData m_memberData { get; private set; }
    bool _blCanInvited = true; //能否邀请的状态，默认在线能进行邀请
    protected override void InitView()
    {
        base.InitView();
        _accountLabel = _opLogicBase.GetComponent<UILabel>("Label_name");
        _statuLabel = _opLogicBase.GetComponent<UILabel>("Label_State");
        _selectedBGObj = _opLogicBase.GetGameObject("Selected");
        _unSelectedBGObj = _opLogicBase.GetGameObject("UnSeleted");
        _selectedFlagObj = _opLogicBase.GetGameObject("ItemTexture_Show");
        _inviteObj = _opLogicBase.GetGameObject("ItemButton_Show");
    }

    void OnClicked(GameObject go)
    {
        // Rows that cannot be invited ignore clicks. Otherwise the selection flips and the panel
        // recomputes its select-all flag.
        if (!_blCanInvited)
        {
            return;
        }
        OnChangeSelectedStatu(!m_blSelected);
        if (UpdataSelectFun != null)
        {
            UpdataSelectFun();
        }
    }

    public void OnChangeSelectedStatu(bool value)
    {
        // This check also blocks the select-all button, so such rows keep whatever selection they
        // had.
        if (!_blCanInvited)
        {
            return;
        }
        m_blSelected = value;
        // Selection is stored even without a display object; the visuals update only when one is
        // bound.
        if (DisplayObject != null)
        {
            _unSelectedBGObj.SetActive(!m_blSelected);
            _selectedBGObj.SetActive(m_blSelected);
            _selectedFlagObj.SetActive(m_blSelected);
        }
    }

    System.Action UpdataSelectFun = null;
    public void SetUpdataSelectFun(System.Action fun)
    {
        UpdataSelectFun = fun;
    }

    public override void Show(object arg = null)
    {
        // The argument must be a RetOnlineFriendList.FriendData. Its State picks the label and
        // whether the row can be invited.
        m_memberData = arg as RetOnlineFriendList.FriendData;
        base.Show(arg);
        // Reset to invitable on each Show, then the switch turns it off for Offline, TeamInv and
        // CreateRoom. A state not listed keeps the row invitable and leaves the label and button
        // as they were.
        _blCanInvited = true;
        _unSelectedBGObj.SetActive(!m_blSelected);
        _selectedBGObj.SetActive(m_blSelected);
        _selectedFlagObj.SetActive(m_blSelected);

        switch ((PlayerGameState)m_memberData.State)
        {
            case PlayerGameState.Offline:
                _statuLabel.text = LanguageManager.GetLanguage("143");
                _inviteObj.gameObject.SetActive(false);
                _blCanInvited = false;

                break;
            case PlayerGameState.Online:
                _statuLabel.text = LanguageManager.GetLanguage("263");
                _inviteObj.gameObject.SetActive(true);

                break;
            case PlayerGameState.Playing:
                _statuLabel.text = LanguageManager.GetLanguage("142");
                _inviteObj.gameObject.SetActive(true);

                break;
            case PlayerGameState.TeamInv:
                _statuLabel.text = LanguageManager.GetLanguage("750");
                _inviteObj.gameObject.SetActive(false);
                _blCanInvited = false;

                break;
            case PlayerGameState.Watching:
                _statuLabel.text = LanguageManager.GetLanguage("111");
                _inviteObj.gameObject.SetActive(true);

                break;
            case PlayerGameState.Team:
                _statuLabel.text = LanguageManager.GetLanguage("751");
                _inviteObj.gameObject.SetActive(true);
                break;
            case PlayerGameState.CreateRoom:
                _statuLabel.text = LanguageManager.GetLanguage("4200");
                _inviteObj.gameObject.SetActive(false);
                _blCanInvited = false;

                break;
        }
        _accountLabel.text = m_memberData.Account;

        // Reassigned on each Show because the row's GameObject can change between pages.
        UIEventListener.Get(_inviteObj).onClick = OnClicked;
        // Reapplies the stored selection to the newly bound display. It does nothing when the row
        // cannot be invited.
        OnChangeSelectedStatu(m_blSelected);
    }
    public override void Hide(object arg = null)
    {
        base.Hide(arg);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
