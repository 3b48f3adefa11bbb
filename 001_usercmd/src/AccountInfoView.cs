/*
 * Shows the current account's name and icon, plus a drop-down list of locally stored accounts, and
 * lets the player switch to or delete one. Refresh rebuilds the list from LocalDataManager. Each
 * stored entry becomes an AccountInfoItem row, created from a prefab under the grid. The rows
 * report clicks back through the select and delete callbacks given to them in SetInfo. Selecting a
 * different account logs in with that row's key and data, or opens the account login screen for
 * the extra placeholder row; deleting asks for confirmation, removes the entry locally and
 * rebuilds the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

/// <summary>
/// 用户账号界面
/// </summary>
internal class AccountInfoView : UIBaseView
{
    private UITexture _icon;
    private UILabel _accountLabel;
    private GameObject _titleObj;
    private List<AccountInfoItem> _lstAccountItem;
    private UIPlayTween _tweenPlayer;
    private GameObject _accountItemPrefab;
    private UISprite _lstBackGround;
    private UIGrid _grid;

    /// <summary>
    /// One row of the account list. It keeps the ID, key and data it was built from, so the
    /// parent's callbacks can act on the row that was clicked.
    /// </summary>
    class AccountInfoItem : UIBaseView
    {
        public string m_strID { get; private set; }

        public string m_strKey { get; private set; }

        public string m_strData { get; private set; }

        private UILabel _accountLabel;
        private GameObject _selectedObj;
        private GameObject _delObj;
        private GameObject _unSeletedObj;

        /// <summary>
        /// Looks up the row's widgets by name. The selected and unselected backgrounds both trigger
        /// selection, so a click on the row reports it in either state.
        /// </summary>
        protected override void InitView()
        {
            base.InitView();

            _accountLabel = _opLogicBase.GetComponent<UILabel>("Label_Accout");
            _selectedObj = _opLogicBase.GetGameObject("GameObj_Selected");
            _delObj = _opLogicBase.GetGameObject("GameObj_Delete");
            _unSeletedObj = _opLogicBase.GetGameObject("GameObj_BG");

            UIEventListener.Get(_selectedObj).onClick = OnSelectAccount;
            UIEventListener.Get(_delObj).onClick = OnDeleAccount;
            UIEventListener.Get(_unSeletedObj).onClick = OnSelectAccount;
        }

        /// <summary>
        /// Stores the row's values and callbacks and shows the key as the row's text. The delete
        /// button is hidden for the placeholder row (empty ID), for the account currently in use,
        /// and for any key whose lowercase form contains "pob".
        /// </summary>
        public void SetInfo(string id, string key, string data, Action<AccountInfoItem> selectAction, Action<AccountInfoItem> delAction)
        {
            Show();
            m_strID = id;
            m_strKey = key;
            m_strData = data;
            _accountLabel.text = key;
            if (string.IsNullOrEmpty(id) || key.Equals(LocalDataManager.PlayerAccount) || key.ToLower().Contains("pob"))
            {
                _delObj.SetActive(false);
            }

            _selectedAction = selectAction;
            _delAction = delAction;
        }

        /// <summary>
        /// Switches between the selected and unselected backgrounds, so exactly one of them is
        /// active afterwards.
        /// </summary>
        public void SetSelected(bool isSelected)
        {
            _selectedObj.SetActive(isSelected);
            _unSeletedObj.SetActive(!isSelected);
        }

        void OnSelectAccount(GameObject go)
        {
            if (_selectedAction != null)
                _selectedAction(this);
        }

        void OnDeleAccount(GameObject go)
        {
            if (_delAction != null)
                _delAction(this);
        }

        private Action<AccountInfoItem> _selectedAction;
        private Action<AccountInfoItem> _delAction;

        /// <summary>
        /// Drops both callbacks before base disposal, so the row no longer calls back into the
        /// parent view.
        /// </summary>
        public override void Dispose()
        {
            _selectedAction = null;
            _delAction = null;
            base.Dispose();
        }
    }

    protected override void InitView()
    {
        base.InitView();
        // The row list is created here, so RefreshAccountList and ClearAllAcountItem depend on
        // InitView having run first.
        _lstAccountItem = new List<AccountInfoItem>();
        _icon = _opLogicBase.GetComponent<UITexture>("Texture_ProfileImages");
        _accountLabel = _opLogicBase.GetComponent<UILabel>("Label_User");
        _titleObj = _opLogicBase.GetGameObject("Button_Accout");
        _accountItemPrefab = _opLogicBase.GetGameObject("GameObj_AccoutItem");
        _lstBackGround = _opLogicBase.GetComponent<UISprite>("GameObj_PopListBG");
        _grid = _opLogicBase.GetComponent<UIGrid>("Grid");
        // The title button's UIPlayTween opens and closes the list; SelectedAccountItem plays it
        // in reverse once a choice is made.
        _tweenPlayer = _titleObj.GetComponent<UIPlayTween>();
    }

    public override void Show(object arg = null)
    {
        base.Show(arg);
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        _accountLabel.text = LocalDataManager.PlayerAccount;
        RefreshAccountList();
        var data = Singleton<UserInfoModel>.Instance.m_retDetailInfo;
        _icon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(data.Icon, UserIconType.Big, false);
    }

    /// <summary>
    /// Rebuilds every row from scratch. Old rows are disposed first, then one row is made per
    /// distinct stored ID, plus a placeholder row when fewer than five entries are stored.
    /// </summary>
    void RefreshAccountList()
    {
        ClearAllAcountItem();
        var accouts = LocalDataManager.GetAccountList();

        // Keyed by ID, so a later entry with the same ID replaces an earlier one. Each value pairs
        // the account key with its optional data.
        var item = new Dictionary<string, KeyValuePair<string, string>>();
        foreach (var accout in accouts)
        {
            if(string.IsNullOrEmpty(accout))
                continue;

            // Entries are comma-separated: field 0 is the ID, field 1 the key, and an optional
            // field 2 the data, which defaults to empty.
            string[] key = accout.Split(',');
            item[key[0]] = new KeyValuePair<string, string>(key[1], key.Length > 2 ? key[2] : string.Empty);
        }

        // The count covers raw entries, empty ones included. The placeholder uses the empty ID,
        // which hides its delete button, and stores "293" as its data, which SelectedAccountItem
        // checks to recognise it.
        if (accouts.Length < 5)
            item[string.Empty] = new KeyValuePair<string, string>(LanguageManager.GetLanguage("293"), "293");

        foreach (var accout in item)
        {
            var itemObj = NGUITools.AddChild(_grid.gameObject, _accountItemPrefab);
            var info = new AccountInfoItem();
            info.SetDisplayObject(itemObj);
            info.SetInfo(accout.Key, accout.Value.Key, accout.Value.Value,SelectedAccountItem, DelAccountItem);
            // A row starts out selected when its key matches the account in use.
            info.SetSelected(accout.Value.Key == LocalDataManager.PlayerAccount);
            _lstAccountItem.Add(info);
        }

        _grid.Reposition();
        // The background grows 32 units per row over a base of 2. For example, three stored
        // accounts plus the placeholder give 4 rows and a height of 2 + 4 * 32 = 130.
        _lstBackGround.height = 2 + _lstAccountItem.Count * 32;
    }

    /// <summary>
    /// Marks the clicked row as selected, matching rows by key. It acts further only if the row
    /// differs from the account in use, and the list is collapsed in every case.
    /// </summary>
    void SelectedAccountItem(AccountInfoItem item)
    {
        _accountLabel.text = item.m_strKey;
        foreach (var account in _lstAccountItem)
            account.SetSelected(account.m_strKey == item.m_strKey);

        if (!item.m_strKey.Equals(LocalDataManager.PlayerAccount))
        {
            // The placeholder row carries "293" as its data and opens the login screen instead of
            // logging in directly.
            if(!item.m_strData.Equals("293"))
            {
                NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, item.m_strKey, item.m_strData, 0);
            }
            else
            {
                Singleton<AccountLoginMgr>.Instance.ShowAccountLogin();
            }
            // Queued to the main thread, this resets the header to whatever
            // LocalDataManager.PlayerAccount holds when it runs, so the clicked key does not stay
            // on display.
            Loom.QueueOnMainThread(() =>
            {
                _accountLabel.text = LocalDataManager.PlayerAccount;
            });
        }
            
        _tweenPlayer.Play(false);
    }

    /// <summary>
    /// Handles the login reply. Only a non-null login with no error counts as success; it then
    /// records the login, shows a notice and requests fresh user detail info.
    /// </summary>
    public void OnLoginFinish(RetLoginMsg login, RetErrorMsg msg)
    {
        if (msg == null && login != null)
        {
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
            msg = new RetErrorMsg();
            msg.RetCode = 0;

            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("242"), PopType.Common);
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
        }
    }

    /// <summary>
    /// Deletion runs only after the player confirms. The callback then removes the entry by its ID,
    /// key and data, rebuilds the list and shows a notice.
    /// </summary>
    void DelAccountItem(AccountInfoItem item)
    {
        System.Action<bool> delAction = (v) =>
        {
            if (v)
            {
                LocalDataManager.DeletAccouont(item.m_strID, item.m_strKey, item.m_strData);
                RefreshAccountList();
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(1829), PopType.Common);
            }
        };

        Singleton<UIAlertMgr>.Instance.ShowNoTitleConfirm(LanguageManager.GetLanguage(4212, item.m_strKey), ConfirmType.SingleBtn, true, delAction, "确定", "取消");
    }

    /// <summary>
    /// Disposes rows from back to front, then empties the list.
    /// </summary>
    void ClearAllAcountItem()
    {
        for (var i = _lstAccountItem.Count - 1; i >= 0; i--)
        {
            _lstAccountItem[i].Dispose();
            _lstAccountItem[i] = null;
        }
        _lstAccountItem.Clear();
    }
}
