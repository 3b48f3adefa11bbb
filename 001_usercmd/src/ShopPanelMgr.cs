/*
 * Shop panel logic on top of the bound widgets: it lists equipment or bomb items from the shop
 * data model in a pooled grid, drives a 3D preview, and handles select, use, unload and buy
 * actions. Init wires every button and starts loading the prop asset bundle; ShowMgr exists only
 * once that completes, so every preview path checks _show for null. Item clicks and item refreshes
 * arrive as dispatcher events registered between ShowUI and CloseUI. _curType picks which
 * dictionary fills the list, _curShowItem is the item the menu and popups act on, and Update
 * rotates the preview, places the filter drop-down and ticks each cell while active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShopPanelMgr : Pop_ShopPanel
{
    /// <summary>
    /// Null until the prop asset bundle finishes loading; disposed and cleared in Destroy.
    /// </summary>
    private ShowMgr _show;
    /// <summary>
    /// Target of the exchange, detail and success-effect code; it must be set by an item click or
    /// refresh event before those run.
    /// </summary>
    private ShowItem _curShowItem;
    private RaycastHit _hitInfo;

    private ShowType _curType = ShowType.Equip;
    /// <summary>
    /// Pool of grid cells; cells are reused and hidden rather than removed, so its count is the
    /// most cells needed since the last Destroy.
    /// </summary>
    private List<ShowItem> _curShowList = new List<ShowItem>();
    /// <summary>
    /// True between ShowUI and CloseUI; gates the per-frame work in Update.
    /// </summary>
    private bool _isActive = false;
    /// <summary>
    /// Set when the filter list is clicked and cleared once Update has moved the drop-down.
    /// </summary>
    private bool _isUpdatePopup;

    public override void Init()
    {
        base.Init();

        isFilm = true;
        UIEventListener.Get(Button_Equip).onClick = onClickEquip;
        UIEventListener.Get(Button_Bomb).onClick = onClickBomb;
        UIEventListener.Get(Button_Close).onClick = onClickClose;
        UIEventListener.Get(Button_Exchange).onClick = onClickExchange;
        UIEventListener.Get(Button_Detail).onClick = onClickDetail;
        UIEventListener.Get(Button_DetailBG).onClick = onClickCloseDetail;
        UIEventListener.Get(Button_ExchangeSure).onClick = onClickExchangeSure;
        UIEventListener.Get(Button_ExchangeClose).onClick = onClickExchangeClose;
        UIEventListener.Get(Button_ExchangeBG).onClick = onClickExchangeClose;
        UIEventListener.Get(Button_OperClose).onClick = onClickOperClose;
        UIEventListener.Get(Button_GetSure).onClick = onClickGetSure;
        UIEventListener.Get(Button_GetClose).onClick = onClickGetClose;
        UIEventListener.Get(Button_GetBG).onClick = onClickGetClose;
        UIEventListener.Get(Button_paopao).onClick = onClickGetSure;
        UIEventListener.Get(Popup_Filter.gameObject).onClick = onClickPopupList;
        // Filter changes go through onChangePopup, separate from the click handler that only flags
        // the drop-down for placement.
        EventDelegate.Add(Popup_Filter.onChange, new EventDelegate(onChangePopup));

        IsLoading = true;
        Singleton<GameResMgr>.Instance.LoadPropAssetBundler(OnPropAssetBundlerComplete);
    }

    private bool IsLoading
    {
        set { GameObj_loading.SetActive(value); }
    }

    private void OnPropAssetBundlerComplete()
    {
        // The preview is created only here, after the bundle is loaded, then given the default
        // equip and bomb and bound to the preview texture.
        _show = new ShowMgr();
        _show.Init();
        _show.IsShow = true;
        SetDefaultProp();
        Texture_Show.mainTexture = _show.CameraTexture;
        IsLoading = false;
    }

    private void onClickPopupList(GameObject go)
    {
        _isUpdatePopup = true;
    }

    private void onChangePopup()
    {
        // With no filter entries there is nothing to select, so the current list is left alone.
        if (Popup_Filter.items == null || Popup_Filter.items.Count == 0)
        {
            return;
        }
        // Index 0 selects show-all mode; any other entry hides active items whose UseType is None.
        // The returned flag drives the no-result label.
        int index = Popup_Filter.items.IndexOf(Popup_Filter.value);
        IsNoPropByFilter = SetFilter(0 == index);
    }

    private bool SetFilter(bool isRenderAll)
    {
        // Result means no item is left visible; it starts true, and an empty pool returns true
        // without repositioning the grid.
        bool result = true;
        if (_curShowList == null || _curShowList.Count == 0)
        {
            return result;
        }
        foreach (ShowItem item in _curShowList)
        {
            if (isRenderAll)
            {
                // Show-all mode only re-shows items whose type matches the current tab; items of
                // another type are left as they are.
                if (item.CurShowType.Equals(_curType))
                {
                    item.Show();
                    result = false;
                }
            }
            else
            {
                // Filter mode looks only at active items: those with UseType None are hidden, and
                // any other use type keeps the item and clears the result. Three active items, two
                // None and one Bag, leave one visible and return false.
                if (item.IsActive)
                {
                    if (item.UseType == PropUseType.None)
                    {
                        item.Hide();
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

        }
        // Reposition packs the grid around hidden cells and ResetPosition scrolls back to the
        // start.
        Grid_Show.Reposition();
        ScrollView_Show.ResetPosition();
        return result;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        AddEventListener();
        _isActive = true; 
        // Every open starts on the equipment tab, set before Refresh so the right list is drawn.
        _curType = ShowType.Equip;
        Refresh();
        // On the first open _show is still loading and the load callback applies the defaults; on
        // later opens the existing preview is re-shown here.
        if (_show != null)
        {
            _show.IsShow = true;
            SetDefaultProp();
        }
        SetCurShowItem(Singleton<ShopDataModel>.Instance.GetDefaultEquip);
    }

    public void onClickEquip(GameObject obj)
    {
        IsActiveOperMenu = false;
        SetShowType(ShowType.Equip);
    }

    public void onClickBomb(GameObject obj)
    {
        IsActiveOperMenu = false;
        SetShowType(ShowType.Bomb);
    }

    private void SetSelectItemByClickButton(ShowType type)
    {
        if (_curShowList != null && _curShowList.Count != 0)
        {
            foreach (ShowItem item in _curShowList)
            {
                if (item.IsActive && item.UseType == PropUseType.Using)
                {
                    SetCurShowItem(item);
                    RefrushShow3D(item.SrvAndConfigData, type);
                    return;
                }
            }
        }
    }

    private void SetShowType(ShowType type)
    {
        // Clicking the tab that is already active does nothing, so the list, selection and tween
        // are not reset.
        if (_curType != type)
        {
            _curType = type;
            IsActiveOperMenu = false;
            Refresh();
            // After the list is redrawn, the first active item in use is selected and previewed.
            SetSelectItemByClickButton(_curType);
            PlayTween();
        }
    }

    public void onClickClose(GameObject obj)
    {
        CloseUI();
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login);
    }

    public override void CloseUI()
    {
        base.CloseUI();
        RemoveEventListener();
        if (_show != null)
        {
            _show.IsShow = false;
        }
        _isActive = false;
    }

    private void AddEventListener()
    {
        EventDispatcher.Instance.AddEventListener(ShowEvent.SELECT_SHOW_ITEM, OnClickItem);
        EventDispatcher.Instance.AddEventListener(ShowEvent.REFRUSH_SHOW_ITEM, OnRefrushItem);
    }

    private void RemoveEventListener()
    {
        EventDispatcher.Instance.RemoveEventListener(ShowEvent.SELECT_SHOW_ITEM, OnClickItem);
        EventDispatcher.Instance.RemoveEventListener(ShowEvent.REFRUSH_SHOW_ITEM, OnRefrushItem);
    }

    private void OnRefrushItem(BaseEvent obj)
    {
        // RefreshShow(false) redraws cells without resetting the scroll or the no-result label, so
        // the list stays where the user left it.
        ShowEvent showEvent = obj as ShowEvent;
        if (showEvent != null)
        {
            RefreshShow(false);
            RefrushShow3D(showEvent.RefrushItemData, _curType);
            SetCurShowItem(showEvent.RefrushItemData);
            // The success effect uses _curShowItem, which the call above changes only when a cell
            // holds the refreshed data.
            if (showEvent.IsBuy)
            {
                SetSuccessBuy();
            }
        }
    }

    private void RefrushEquipUI(bool isResetScroll)
    {
        RefrushUI(Singleton<ShopDataModel>.Instance.EquipDic, isResetScroll);
    }

    private void RefrushBombUI(bool isResetScroll)
    {
        RefrushUI(Singleton<ShopDataModel>.Instance.BombDic, isResetScroll);
    }

    private void RefrushUI(Dictionary<int, ShowItemData> curdic, bool isResetScroll)
    {
        if (_curShowList != null)
        {
            ShowItem tempItem = null;
            // Pooling pass over the larger of the data and cell counts: cells past the data are
            // hidden and missing cells are created. 5 entries and 3 cells update cells 0 to 2 and
            // create 3 and 4; 2 entries and 3 cells update 0 and 1 and hide 2. Data comes in the
            // dictionary's enumeration order.
            List<ShowItemData> tempList = curdic != null ? new List<ShowItemData>(curdic.Values) : new List<ShowItemData>();
            int maxCount = Math.Max(tempList.Count, _curShowList.Count);
            for (int i = 0; i < maxCount; i++)
            {
                if (i >= tempList.Count)
                {
                    _curShowList[i].Hide();
                }
                else
                {
                    if (i >= _curShowList.Count)
                    {
                        tempItem = CreateShowItem();
                        // A null template yields no cell, so that entry is skipped and nothing is
                        // added.
                        if (tempItem != null)
                        {
                            tempItem.SetData(tempList[i]);
                            tempItem.Show();
                            _curShowList.Add(tempItem);
                        }
                    }
                    else
                    {
                        _curShowList[i].SetData(tempList[i]);
                        _curShowList[i].Show();
                    }
                }
            }
            // Without a reset the grid is not repositioned, so cells keep the last layout.
            if (isResetScroll)
            {
                Grid_Show.Reposition();
                ScrollView_Show.ResetPosition();
            }
        }
    }

    private ShowItem CreateShowItem()
    {
        if (Page_Show == null)
        {
            return null;
        }
        // Clone of the template; reparenting to the grid keeps its world scale, so local scale is
        // forced back to one.
        var tempobj = GameObject.Instantiate(Page_Show) as GameObject;
        tempobj.transform.parent = Grid_Show.transform;
        // Named by its index in the pool, which is the count before it is added.
        tempobj.name = StrUtil.IntToString(_curShowList.Count);
        tempobj.transform.localScale = Vector3.one;
        tempobj.SetActive(true);
        ShowItem result = new ShowItem();
        result.SetDisplayObject(tempobj);
        return result;
    }

    private void SetCurShowItem(ShowItem item)
    {
        _curShowItem = item;
    }

    private void OnClickItem(BaseEvent evt)
    {
        // Any item click closes the operation menu first; only an item with UseType None reopens
        // it beside that item and previews it. Bag items send a use request and Using items an
        // unload request to the shop data model.
        IsActiveOperMenu = false;
        ShowEvent showEvent = evt as ShowEvent;
        if (showEvent != null)
        {
            SetCurShowItem(showEvent.SelectItem);
            if (_curShowItem.UseType == PropUseType.None)
            {
                IsActiveOperMenu = true;
                SetOperMenu(_curShowItem.DisplayObject.transform.position);
                RefrushShow3D(showEvent.SelectItem.SrvAndConfigData, _curType);
            }
            else
            {
                if (_curShowItem.UseType == PropUseType.Bag)
                {
                    Singleton<ShopDataModel>.Instance.RetUseWidget(_curShowItem.ItemID);
                }
                else
                {
                    if (_curShowItem.UseType == PropUseType.Using)
                    {
                        Singleton<ShopDataModel>.Instance.RetUnloadWidget(_curShowItem.ItemID);
                    }
                }
            }
        }
    }

    private void PlayTween()
    {
        if (PlayTween_Show != null)
        {
            // resetOnPlay restarts the tween from the beginning on every tab switch.
            PlayTween_Show.resetOnPlay = true;
            PlayTween_Show.Play(true);
        }
    }

    private void SetDefaultProp()
    {
        RefrushShow3D(Singleton<ShopDataModel>.Instance.GetDefaultEquip, ShowType.Equip);
        RefrushShow3D(Singleton<ShopDataModel>.Instance.GetDefaultBomb, ShowType.Bomb);
    }

    private void SetCurShowItem(ShowItemData data)
    {
        if (data != null && _curShowList != null && _curShowList.Count != 0)
        {
            foreach (ShowItem item in _curShowList)
            {
                // Matches by Equals on the cell's data; if no cell matches, the current selection
                // is left unchanged.
                if (item.SrvAndConfigData.Equals(data))
                {
                    SetCurShowItem(item);
                    break;
                }
            }
        }
    }

    private void RefrushShow3D(ShowItemData data, ShowType type)
    {
        if (_show != null)
        {
            if (type == ShowType.Equip)
            {
                _show.SetEquip(data);
            }
            else if (type == ShowType.Bomb)
            {
                _show.Setbomb(data);
            }
        }
    }

    public void SetOperMenu(Vector3 pos)
    {
        // Places the menu 0.25 world units to the right of the clicked cell.
        GameObj_OperPos.transform.position = pos + Vector3.right * 0.25f;
    }

    public void onClickOperClose(GameObject obj)
    {
        IsActiveOperMenu = false;
    }

    public bool IsActiveOperMenu
    {
        set
        {
            // Opening replays the menu's own UIPlayTween from the start; closing only deactivates
            // it.
            GameObj_OperMenu.SetActive(value);
            if (value)
            {
                UIPlayTween tempPlayTween = GameObj_OperMenu.GetComponent<UIPlayTween>();
                tempPlayTween.resetOnPlay = true;
                tempPlayTween.Play(true);
            }
        }
    }

    private void onClickExchange(GameObject obj)
    {
        IsActiveOperMenu = false;
        IsActiveSureExchange = true;
        RefreshExchange();
    }

    private void onClickDetail(GameObject obj)
    {
        IsActiveOperMenu = false;
        IsActiveDetail = true;
        RefreshDetail();
    }

    public bool IsActiveSureExchange
    {
        set
        {
            GameObj_Exchange.SetActive(value);
            if (value)
            {
                UIUtil.ResetPlayTween(GameObj_Exchange);
            }
        }
    }

    public void onClickExchangeClose(GameObject obj)
    {
        IsActiveSureExchange = false;
    }

    public void onClickExchangeSure(GameObject obj)
    {
        IsActiveSureExchange = false;
        // Price and money type go to the model's balance check, and a buy request is sent only
        // when it passes. Money types 1 and 2 each have a shortage message, and other types show
        // none.
        if (Singleton<ShopDataModel>.Instance.IsHaveMoney(_curShowItem.ShowItemPrice, _curShowItem.MoneyType))
        {
            Singleton<ShopDataModel>.Instance.RetBuyWidget(_curShowItem.ItemID);
        }
        else
        {
            if (_curShowItem.MoneyType == 1)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("金币不足！");
            }
            if (_curShowItem.MoneyType == 2)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("泡泡糖不足！");
            }
        }
    }

    private void RefreshExchange()
    {
        Label_ExchangeName.text = _curShowItem.Name;
        Label_ExchangeMoney.text = _curShowItem.ShowItemPrice.ToString();
        Sprite_ExchangeIcon.spriteName = _curShowItem.Icon;
        // Money type 2 picks one currency sprite, and every other type picks the other.
        Sprite_Consume.spriteName = _curShowItem.MoneyType == 2 ? "tangguo" : "jinbi";
    }

    private void onClickCloseDetail(GameObject obj)
    {
        IsActiveDetail = false;
    }

    public bool IsActiveDetail
    {
        set
        {
            GameObj_Detail.SetActive(value);
            if (value)
            {
                UIUtil.ResetPlayTween(GameObj_Detail);
            }
        }
    }

    public void RefreshDetail()
    {
        Label_DetailName.text = _curShowItem.Name;
        Sprite_DetailIcon.spriteName = _curShowItem.Icon;
        Label_DetailIns.text = _curShowItem.Ins;
    }

    public bool IsActiveBangGet
    {
        set { GameObj_Get.SetActive(value); }
    }

    private void onClickGetClose(GameObject obj)
    {
        IsActiveBangGet = false;
    }

    private void onClickGetSure(GameObject obj)
    {
        IsActiveOperMenu = false;
        IsActiveBangGet = false;
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.ShareCoinPanel);
    }

    private bool IsNoPropByFilter
    {
        set { Label_NoFind.gameObject.SetActive(value); }
    }

    private void SetSuccessBuy()
    {
        GameObj_Success.SetActive(true);
        // The effect starts at the bought cell, tweens 0.2 world units up, then hides itself when
        // the tween finishes.
        Vector3 tempPos = _curShowItem.DisplayObject.transform.position;
        UIUtil.SetTweenPosition(GameObj_Success, tempPos, tempPos + Vector3.up * 0.2f);
        UIUtil.ResetPlayTween(GameObj_Success, new EventDelegate(() =>
        {
            GameObj_Success.SetActive(false);
        }));
    }

    public override void Refresh()
    {
        base.Refresh();
        if (Popup_Filter.items != null && Popup_Filter.items.Count != 0)
        {
            // Refresh puts the filter back on its first, show-all entry.
            Popup_Filter.value = Popup_Filter.items[0];
        }
        UIUtil.SetButtonActive(Button_Equip, _curType == ShowType.Equip, "di_8", "di_7");
        UIUtil.SetButtonActive(Button_Bomb, _curType == ShowType.Bomb, "di_8", "di_7");
        RefreshShow();
    }

    private void RefreshShow(bool isResetScroll = true)
    {
        // Only a full refresh hides the no-result label; item events pass false and leave it as it
        // is.
        if (isResetScroll)
        {
            IsNoPropByFilter = false;
        }
        if (_curType == ShowType.Equip)
        {
            RefrushEquipUI(isResetScroll);
        }
        else if (_curType == ShowType.Bomb)
        {
            RefrushBombUI(isResetScroll);
        }
        RefrushMoney();
    }

    private void RefrushMoney()
    {
        Label_CaiDou.text = Singleton<ShopDataModel>.Instance.CaiDuCount.ToString();
        Label_Bang.text = Singleton<ShopDataModel>.Instance.BangCount.ToString();
    }

    public override void Update()
    {
        base.Update();
        if (_isActive)
        {
            // Drag-rotates the preview only when the pointer ray hits the preview texture's
            // collider and the operation menu is closed.
            if (_show != null && !GameObj_OperMenu.activeInHierarchy && InputUtil.UIRaycast(ref _hitInfo) && _hitInfo.collider.name.Equals(Texture_Show.name))
            {
                _show.UpdatePlayerRotation();
            }
            if (_isUpdatePopup && Popup_Filter != null)
            {
                // Searched by name each frame until the drop-down exists, then moved once and the
                // flag cleared. Its position is the filter's local position shifted left by half
                // the width and down by half the height plus 15, so a 200×40 filter gives an
                // offset of (-100, -35).
                GameObject tempPopupList = GameObject.Find("Drop-down List");
                if (tempPopupList != null)
                {
                    UIWidget popupWidget = Popup_Filter.GetComponent<UIWidget>();
                    tempPopupList.transform.localPosition = Popup_Filter.transform.localPosition + popupWidget.width * 0.5f * Vector3.left + (popupWidget.height * 0.5f + 15) * Vector3.down;
                    _isUpdatePopup = false;
                }
            }
            // Dragging the list closes the operation menu, which is placed beside a cell that is
            // now moving.
            if (GameObj_OperMenu.activeInHierarchy && ScrollView_Show.isDragging)
            {
                IsActiveOperMenu = false;
            }
            if (_curShowList != null && _curShowList.Count != 0)
            {
                foreach (ShowItem item in _curShowList)
                {
                    // Each pooled cell, shown or hidden, gets its own per-frame update.
                    item.Update();
                }
            }
        }
    }

    public override void Destroy()
    {
        base.Destroy();
        if (_show != null)
        {
            // Destroy disposes the preview and resets the type, pool and selection, so the next
            // Init starts from a fresh load.
            _show.Dispose();
            _show = null;
        }
        _curType = ShowType.Equip;
        _curShowList.Clear();
        _curShowItem = null;
        _isActive = false;
    }
}
