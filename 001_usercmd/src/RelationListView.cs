/*
 * Shows one page of up to six relation rows for the active tab: followed (or mutual) users, fans,
 * enemies or the ban list. Show fixes the tab, resets to page 1, computes the page count from the
 * model's relation totals and asks RelationDataModel for data. The matching Show…Data method then
 * fills the fixed row slots and hides any slot without data. The page buttons move _curPage and
 * re-run the tab's display, and RelationUserItem turns each row into labels, flags and an icon and
 * opens the personal-info panel on click.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using usercmd;

public class RelationListView : UIBaseView
{
    /// <summary>
    /// Fixed pool of row views, one per UI_RecordRankItem_ object. The rows are reused for every
    /// page and tab and never recreated.
    /// </summary>
    List<RelationUserItem> _lstUserItem;
    /// <summary>
    /// Page size. It also sets how many row objects are looked up, so the prefab must contain that
    /// many numbered UI_RecordRankItem_ children.
    /// </summary>
    static int Max_ItemNum = 6;
    GameObject _nextPageObj;
    GameObject _prePageObj;
    UILabel _pageLabel;
    /// <summary>
    /// 1-based current page. Show resets it to 1 on each tab change.
    /// </summary>
    int _curPage = 1;
    int _totalPage = 1;
    UILabel _noDataLabel;

    GameObject _showAttentObj;
    GameObject _showAttentFlagObj;
    GameObject _listParentObj;
    GameObject _pageObj;


    /// <summary>
    /// Tab last passed to Show. It decides which data source paging reads and which empty-list
    /// message is shown.
    /// </summary>
    RelationTabType _curTabType;


    protected override void InitView()
    {
        base.InitView();
        _nextPageObj = _opLogicBase.GetGameObject("Button_PageDown");
        _prePageObj = _opLogicBase.GetGameObject("Button_PageUp");
        _pageLabel = _opLogicBase.GetComponent<UILabel>("Label_Pages");
        _noDataLabel = _opLogicBase.GetComponent<UILabel>("GameObj_NoData");
        _showAttentObj = _opLogicBase.GetGameObject("Button_Show");
        _showAttentFlagObj = _opLogicBase.GetGameObject("Texture_Show");
        _listParentObj = _opLogicBase.GetGameObject("RankListPanel");
        _pageObj = _opLogicBase.GetGameObject("GameObj_Page");
        _lstUserItem = new List<RelationUserItem>();
        // Runs 1..Max_ItemNum inclusive because the row object names are numbered from 1.
        for (int i = 1; i <= Max_ItemNum; i++)
        {
            RelationUserItem userItem = new RelationUserItem();
            userItem.SetDisplayObject(_opLogicBase.GetGameObject("UI_RecordRankItem_" + i.ToString()));
            _lstUserItem.Add(userItem);
        }

        UIEventListener.Get(_nextPageObj).onClick = OnNextPage;
        UIEventListener.Get(_prePageObj).onClick = OnPrePage;
        UIEventListener.Get(_showAttentObj).onClick = OnShowAttentChange;

        // Until Show runs, the pager shows 1/1.
        SetPageData();

        // The tick mirrors the persisted mutual-only flag, so the toggle's look matches what the
        // Attent tab will load.
        _showAttentFlagObj.SetActive(LocalDataManager.isReqFriend);
    }

    /// <summary>
    /// Switches between the list and pager on one side and the no-data label on the other, and
    /// picks the empty message for the current tab. It runs on every display, even when rows exist,
    /// so the message is ready for the next empty result.
    /// </summary>
    public void SetDataStatu(bool hasData)
    {
        _noDataLabel.gameObject.SetActive(!hasData);
        _listParentObj.SetActive(hasData);
        _pageObj.SetActive(hasData);
        // The attention toggle is hidden first and re-shown only for the Attent tab, so it never
        // lingers on other tabs.
        _showAttentObj.SetActive(false);

        if (_curTabType == RelationTabType.Attent)
        {
            if (LocalDataManager.isReqFriend)
            {
                _noDataLabel.text = "相互关注列表暂时没人呢";
            }
            else
            {
                _noDataLabel.text = "关注列表暂时没人呢";
            }
            _showAttentObj.SetActive(true);
        }
        else if (_curTabType == RelationTabType.Fans)
        {
            _noDataLabel.text = "粉丝列表暂时没人呢";
        }
        else if (_curTabType == RelationTabType.Enemy)
        {
            _noDataLabel.text = "对手列表暂时没人呢";
        }
        else
        {
            // Reached by the Black tab and by any other tab value.
            _noDataLabel.text = "黑名单列表暂时没人呢";
        }
    }

    void SetPageData()
    {
        _pageLabel.text = _curPage.ToString() + "/" + _totalPage.ToString();
    }

    void OnNextPage(GameObject go)
    {
        // On the last page a popup message is shown and the page is left unchanged. When
        // _totalPage is 0 this check also stops at page 1.
        if (_curPage >= _totalPage)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经是最后一页", PopType.Common);
            return;
        }
        _curPage++;
        SetPageData();
        OnPageChange();
    }

    void OnPrePage(GameObject go)
    {
        // The same guard at the lower end keeps _curPage at least 1, which the offset math below
        // depends on.
        if (_curPage <= 1)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("已经是第一页", PopType.Common);
            return;
        }
        _curPage--;
        SetPageData();
        OnPageChange();
    }

    /// <summary>
    /// Re-displays after a page move. Attent and the enemy and ban lists are paged locally from
    /// lists the model already holds, while fans are fetched page by page as a server range.
    /// </summary>
    void OnPageChange()
    {
        switch (_curTabType)
        {
            case RelationTabType.Attent:
                ShowAttentData();
                break;
            case RelationTabType.Fans:
                // Inclusive index range for the page: page 2 with six rows gives from 6 to 11.
                uint formF = (uint)((_curPage - 1) * Max_ItemNum);
                uint toF = (uint)((_curPage - 1) * Max_ItemNum + Max_ItemNum - 1);
                Singleton<RelationDataModel>.Instance.ReqFansList(ShowFansData, formF, toF);
                break;
            case RelationTabType.Enemy:
                ShowEnemyData();
                break;
            case RelationTabType.Black:
                ShowBansData();
                break;
        }
    }

    /// <summary>
    /// Flips the persisted mutual-only flag, updates the tick and reloads the tab from page 1, so
    /// the page count switches between FriendNum and FollowNum.
    /// </summary>
    void OnShowAttentChange(GameObject go)
    {
        LocalDataManager.isReqFriend = !LocalDataManager.isReqFriend;
        _showAttentFlagObj.SetActive(LocalDataManager.isReqFriend);
        Show(_curTabType);
    }

    /// <summary>
    /// Entry point from the panel on each tab change. Row contents are not set here; they arrive
    /// through the callback passed to each request. The pager label is written right away from the
    /// totals.
    /// </summary>
    public void Show(RelationTabType tab)
    {
        _curTabType = tab;
        _curPage = 1;
        RetRelationStat  relationStatuData =  Singleton<RelationDataModel>.Instance.m_relationStatuData;
       
        switch (_curTabType)
        {
            case RelationTabType.Attent:
                if (LocalDataManager.isReqFriend)
                {
                    // The page count comes from the model's totals, not from the list that will
                    // arrive.
                    _totalPage = QQMath.Ceiling(relationStatuData.FriendNum, Max_ItemNum);
                }
                else
                {
                    _totalPage = QQMath.Ceiling(relationStatuData.FollowNum, Max_ItemNum);
                }
                // Requests one block, 0 to 100, for Attent. Later page moves reuse that cached
                // list through ShowAttentData without a new request.
                Singleton<RelationDataModel>.Instance.ReqFriendOrFollowList(ShowAttentData, 0, 100);
                break;
            case RelationTabType.Fans:
                _totalPage = QQMath.Ceiling(relationStatuData.FansNum, Max_ItemNum);
                // _curPage was just reset to 1, so this asks for entries 0 to 5.
                uint formF = (uint)((_curPage - 1) * Max_ItemNum);
                uint toF = (uint)((_curPage - 1) * Max_ItemNum + Max_ItemNum - 1);
                Singleton<RelationDataModel>.Instance.ReqFansList(ShowFansData, formF, toF);
                break;
            case RelationTabType.Enemy:
                // The Enemy tab takes its page count from BlackNum; the Black tab below uses
                // BansNum.
                _totalPage = QQMath.Ceiling(relationStatuData.BlackNum, Max_ItemNum);
                Singleton<RelationDataModel>.Instance.ReqEnemyList(ShowEnemyData);
                break;
            case RelationTabType.Black:
                _totalPage = QQMath.Ceiling(relationStatuData.BansNum, Max_ItemNum);
                Singleton<RelationDataModel>.Instance.ReqBansList(ShowBansData);
                break;
        }

        // Written after the tab switch so the label shows 1/total for the new tab.
        _pageLabel.text = _curPage.ToString()+"/"+ _totalPage.ToString();
    }

    /// <summary>
    /// Pages the model's cached follow list locally. With 14 entries on page 3, startIdx is 12 and
    /// the range length clamps to 2, so slots 0 and 1 are filled and slots 2 to 5 are hidden.
    /// </summary>
    void ShowAttentData()
    {
        List<RelationUser> value = Singleton<RelationDataModel>.Instance.m_lstRelationUser;

        if (value == null || value.Count == 0)
        {
            SetDataStatu(false);
        }
        else
        {
            // Min keeps startIdx inside the list, so a page past the end gives a zero-length range
            // instead of an exception from GetRange.
            int startIdx = Mathf.Min((_curPage - 1) * Max_ItemNum, value.Count);
            List<RelationUser> tmpList = value.GetRange(startIdx, Mathf.Clamp(value.Count - startIdx, 0, Max_ItemNum));

            SetDataStatu(true);
            int dataCount = tmpList.Count;
            int showCount = Mathf.Min(dataCount, Max_ItemNum);
            // Every slot is visited so that rows left over from a longer previous page are hidden
            // through the null setter.
            for (int i = 0; i < Max_ItemNum; i++)
            {
                if (i < showCount)
                {
                    _lstUserItem[i].SetAttentData(tmpList[i]);
                }
                else
                {
                    _lstUserItem[i].SetAttentData(null);
                }
            }

        }

    }

    int Compare(RetFansList.FanUser one,RetFansList.FanUser two)
    {
        return (int)(two.State - one.State);
    }
    /// <summary>
    /// Receives exactly the requested page from the server, so it indexes from 0 with no page
    /// offset.
    /// </summary>
    void ShowFansData(List<RetFansList.FanUser> value)
    {
        if (value == null || value.Count == 0)
        {
            SetDataStatu(false);
        }
        else
        {
            SetDataStatu(true);
            int dataCount = value.Count;
            int showCount = Mathf.Min(dataCount, Max_ItemNum);
            for (int i = 0; i < Max_ItemNum; i++)
            {
                if (i < showCount)
                {
                    _lstUserItem[i].SetFansData(value[i]);
                }
                else
                {
                    _lstUserItem[i].SetFansData(null);
                }
            }
            
        }
    }

    /// <summary>
    /// Pages the model's full enemy list in place. With 8 entries on page 2, dataCount is 2 and
    /// slots 0 and 1 show entries 6 and 7.
    /// </summary>
    void ShowEnemyData()
    {
        List<RetBlackList.BlackUser> value = Singleton<RelationDataModel>.Instance.m_lstEnemyData;
        if (value == null || value.Count == 0)
        {
            SetDataStatu(false);
        }
        else
        {
            SetDataStatu(true);

            // Entries left from this page's start. Past the end this goes negative, which leaves
            // showCount negative and hides every slot.
            int dataCount = value.Count - (_curPage - 1) * Max_ItemNum;
            int showCount = Mathf.Min(dataCount, Max_ItemNum);
            for (int i = 0; i < Max_ItemNum; i++)
            {
                if (i < showCount)
                {
                    _lstUserItem[i].SetBlackData(value[i + (_curPage - 1) * Max_ItemNum]);
                }
                else
                {
                    _lstUserItem[i].SetBlackData(null);
                }
            }

        }
    }

    /// <summary>
    /// Uses the same local paging as ShowEnemyData, over the model's ban list.
    /// </summary>
    public void ShowBansData()
    {
        List<RetBanInfoList.BanInfoMsg> value = Singleton<RelationDataModel>.Instance.m_lstBansData;
        if (value == null || value.Count == 0)
        {
            SetDataStatu(false);
        }
        else
        {
            SetDataStatu(true);
            int dataCount = value.Count - (_curPage - 1) * Max_ItemNum;
            int showCount = Mathf.Min(dataCount, Max_ItemNum);
            for (int i = 0; i < Max_ItemNum; i++)
            {
                if (i < showCount)
                {
                    _lstUserItem[i].SetBansData(value[i + (_curPage - 1) * Max_ItemNum]);
                }
                else
                {
                    _lstUserItem[i].SetBansData(null);
                }
            }

        }
    }


}

/// <summary>
/// One reusable row. It shows a user's name, status, sex icon, attention mark, avatar and new mark,
/// and remembers the user's id for the click.
/// </summary>
class RelationUserItem : UIBaseView
{
    /// <summary>
    /// Id of the user in this row, or 0 when the slot is empty.
    /// </summary>
    public ulong m_ulongID { get; private set; }

    UILabel _nameLabel;
    UILabel _multiFunLabel;
    UILabel _statuLabel;
    GameObject _attentFlagObj;
    UITexture _icon;
    GameObject _manFlagObj;
    GameObject _womenFlagObj;
    GameObject _newFlagObj;

    protected override void InitView()
    {
        base.InitView();
        _nameLabel = _opLogicBase.GetComponent<UILabel>("Label_Name");
        _multiFunLabel = _opLogicBase.GetComponent<UILabel>("Label_Ranking");
        _statuLabel = _opLogicBase.GetComponent<UILabel>("Label_State");
        _attentFlagObj = _opLogicBase.GetGameObject("Button_Replaced");
        _icon = _opLogicBase.GetComponent<UITexture>("Texture_Head");
        _manFlagObj = _opLogicBase.GetGameObject("Texture_Man");
        _womenFlagObj = _opLogicBase.GetGameObject("Texture_Women");
        _newFlagObj = _opLogicBase.GetGameObject("Texture_New");

        // The whole row is the click target.
        UIEventListener.Get(DisplayObject).onClick = OnShowPeserion;
    }

    /// <summary>
    /// Stores the Relation panel name and a true flag in PersionalInfoPanel's static fields before
    /// closing this panel, then opens PersionalInfo with this row's id as its argument.
    /// </summary>
    void OnShowPeserion(GameObject go)
    {
        PersionalInfoPanel.Close_Show_PanelName = GamePanelResName.Relation;
        PersionalInfoPanel.close_Show_PanelArg = true;
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Relation);
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.PersionalInfo, m_ulongID);
    }

    /// <summary>
    /// Each typed setter maps its message onto SetData. A null message hides the row and clears the
    /// id.
    /// </summary>
    public void SetAttentData(RelationUser data)
    {
        if (data == null)
        {
            DisplayObject.SetActive(false);
            m_ulongID = 0;
        }
        else
        {
            // Sex 0 is shown with the man icon, and the attention mark is on only when RelType
            // equals 4.
            SetData(data.Id, data.Account, data.Icon, data.Sex == 0, data.RelType == 4u,
                data.State, data.IsNew);
        }
    }

    public void SetFansData(RetFansList.FanUser data)
    {
        if (data == null)
        {
            DisplayObject.SetActive(false);
            m_ulongID = 0;
        }
        else
        {
            SetData(data.Id, data.Account, data.Icon, data.Sex == 0, data.RelType == 4u,
                data.State, data.IsNew);
        }
    }

    public void SetBansData(RetBanInfoList.BanInfoMsg data)
    {
        if (data == null)
        {
            DisplayObject.SetActive(false);
            m_ulongID = 0;
        }
        else
        {
            // Ban entries use ToId as the row id and never show the attention or new mark.
            SetData(data.ToId, data.Account, data.Icon, data.Sex==0, false, data.State, 0);
        }
    }
    public void SetBlackData(RetBlackList.BlackUser data)
    {
        if (data == null)
        {
            DisplayObject.SetActive(false);
            m_ulongID = 0;
        }
        else
        {
            // Only enemy rows pass the extra text, so only they show the multi-purpose label with
            // the kill count.
            string multiStr = "炸我" + data.BeKillNum.ToString() + "次";
            SetData(data.Id, data.Account, data.Icon, data.Sex == 0, data.RelType == 4u, 
                data.State, 0, multiStr);
        }
    }

    /// <summary>
    /// Shared renderer for all row kinds. A null multiStr hides the extra label.
    /// </summary>
    public void SetData(ulong uid,string account,uint icon,bool isMan,bool attentflag,uint state,uint isNew,string multiStr = null)
    {
        // Re-activates a slot that an earlier null setter hid.
        DisplayObject.SetActive(true);
         
        m_ulongID = uid;
        _nameLabel.text = account;
        _statuLabel.text = GetState(state);

        // Exactly one of the two sex icons is active.
        _manFlagObj.SetActive(isMan);
        _womenFlagObj.SetActive(!isMan);
        
        _attentFlagObj.SetActive(attentflag);

        _icon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(icon, UserIconType.Small, false);

        // The new mark shows only when isNew is exactly 1.
        _newFlagObj.SetActive(isNew == 1);
        if (multiStr != null)
        {
            _multiFunLabel.gameObject.SetActive(true);
            _multiFunLabel.text = multiStr;
        }
        else
        {
            _multiFunLabel.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Maps a state code from 0 to 6 to its status text. Unknown codes fall back to the offline
    /// text, the same as 0.
    /// </summary>
    public string GetState(uint index)
    {
        switch (index)
        {
            case 0:
                return "离线";
            case 1:
                return "在线";
            case 2:
                return "游戏中";
            case 3:
                return "观战中";
            case 4:
                return "组队";
            case 5:
                return "邀请";
            case 6:
                return "自建房间";
            default:
                return "离线";
        }
    }


}
