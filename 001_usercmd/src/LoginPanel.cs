/*
 * Runs the main lobby panel. Init finds the widgets, wires the buttons and fills the server list.
 * ShowUI resets network and battle state and subscribes to login, profile and relation events, and
 * CloseUI unsubscribes. Profile data reaching OnDetailDataBack fills the avatar, name and level
 * header, or first requests a random avatar when the stored icon is out of range. The start,
 * random-name and team actions check and save the player name, and choosing a server updates the
 * login address and the saved server id.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginPanel : Pop_LoginPanel
{
    private float _fltWaitTime = 0f;
    private UIPopupList _svrPopList;

    private Dictionary<int, ServerConfig> _cfgSvrDict;
    private int _intCurCarrer;   //选中的模式

    private UILabel _verLabel;
    private string _dllCodeVersion = "1.5.0";

    GameObject _relationshipBtn;
    GameObject _PersionalInfoBtn;

    UITexture _headIcon;
    UILabel _userNameLabel;

    GameObject _teamObj;
    GameObject _headObj;
    UILabel _relationNumLabel;
    GameObject _relationTipsObj;

    GameObject _rankObj;
    GameObject _shopObj;

    private Transform _levelInfoBtn;

    public override void Init()
    {
        isFilm = true;
        base.Init();
        _svrPopList = Button_SelectServerPopupList.GetComponent<UIPopupList>();

        _cfgSvrDict = Singleton<ConfigManager>.Instance.GetServerConfigDic();
        _verLabel = _OPLogicBase.GetComponent<UILabel>("VerLabel");
        // The version shown in the label is the same string handed to ReportTool.
        _verLabel.text = "版本号：" + _dllCodeVersion;
        ReportTool.GameDllCodeVersion = _dllCodeVersion;
        _relationshipBtn = _OPLogicBase.GetGameObject("Button_Nexus");
        _headIcon = _OPLogicBase.GetComponent<UITexture>("Texture_Head");
        _userNameLabel = _OPLogicBase.GetComponent<UILabel>("Label_Name");
        _levelInfoBtn = m_gameobj.transform.FindChild("Sprite_Head/LevelInfoBtn");
        // The level row's parent stays hidden until OnDetailDataBack gets valid icon data.
        _levelInfoBtn.parent.gameObject.SetActive(false);

        _headObj = _OPLogicBase.GetGameObject("Sprite_Head");
        // Both fields point to the same Sprite_Head object: one is toggled visible and the other
        // gets the click handler.
        _PersionalInfoBtn = _OPLogicBase.GetGameObject("Sprite_Head");
        ///团战
        _teamObj = _OPLogicBase.GetGameObject("Button_GB");
        _rankObj = _OPLogicBase.GetGameObject("Button_Rank");
        _shopObj = _OPLogicBase.GetGameObject("Button_Shop");
        _relationNumLabel = _OPLogicBase.GetComponent<UILabel>("Label_UnSelectedHint");
        _relationTipsObj = _OPLogicBase.GetGameObject("Texture_UnSelectedHint");

        
        //记住上次更改的玩家姓名
        Input_account.value = LocalDataManager.PlayerName;
        UIEventListener.Get(Button_Random).onClick = OnRandName;
        UIEventListener.Get(Button_Land).onClick = OnStartGame;
        UIEventListener.Get(Button_UserInfo).onClick = OnOpenUserInfoPanel;
        UIEventListener.Get(_relationshipBtn).onClick = OnOpenRelationShip;
        UIEventListener.Get(_PersionalInfoBtn).onClick = OnOpenPersionalInfo;
        UIEventListener.Get(_rankObj).onClick = OnOpenRankPanel;
        UIEventListener.Get(_shopObj).onClick = OnOpenShopPanel;

        // Novice players get a message instead of the team flow.
        UIEventListener.Get(_teamObj).onClick = delegate(GameObject btn)
        {
            if(Singleton<UserInfoModel>.Instance.isNovice)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("完成全部练习赛开启团战模式", PopType.Common);
            }
            else
            {
                OnOpenTeamPanel(btn);
            }
            
        };

        SetServerList();
    }

    void OnOpenShopPanel(GameObject go)
    {
        Singleton<PopMessageItemMgr>.Instance.ShowMsg("暂未开放", PopType.Common);
    }
    void OnOpenRankPanel(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.RankPanel);
        // Opens the panel first, then requests fresh detail data for it.
        Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true);
    }
    void OnOpenTeamPanel(GameObject go)
    {
        // The name check and team creation run only inside the callback passed to
        // CheckTeamServerOpenTime.
        Singleton<TeamDataModel>.Instance.CheckTeamServerOpenTime(delegate()
        {
            string account = Input_account.value;
            // An invalid name stops here, before any team is requested.
            if(!StrUtil.CheckInputPlayerName(account))
            {
                return;
            }
            //// 创建团队
            Singleton<TeamDataModel>.Instance.ReqCreateTeam();
        });
    }

    void OnOpenRelationShip(GameObject go)
    {
        Singleton<RelationDataModel>.Instance.ShowRelation();
    }

    void OnOpenPersionalInfo(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.PersionalInfo, LocalDataManager.ID);
        Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true);
    }

    void OnOpenUserInfoPanel(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.UserInfo);
    }

    void OnSvrIDAndAccountBack(BaseEvent evt)
    {
        // Keeps the current input when no name is stored.
        if (!string.IsNullOrEmpty(LocalDataManager.PlayerName))
        {
            Input_account.value = LocalDataManager.PlayerName;
        }
        Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true);
    }

    /// <summary>
    /// Listeners are added on each ShowUI and removed on each CloseUI, so those two calls must stay
    /// paired.
    /// </summary>
    private void AddEvent()
    {
        EventDispatcher.Instance.AddEventListener(LoginEvent.SVR_IDANDACCOUNT_BACK, OnSvrIDAndAccountBack);
        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnDetailDataBack);
        EventDispatcher.Instance.AddEventListener(LoginEvent.RELATION_NUMCHANGE, OnRelationNumChange);
        // Calls the handler once right away, so profile data that is already cached shows without
        // waiting for the event.
        OnDetailDataBack(null);
    }

    private void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEventListener(LoginEvent.SVR_IDANDACCOUNT_BACK, OnSvrIDAndAccountBack);
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnDetailDataBack);
        EventDispatcher.Instance.RemoveEventListener(LoginEvent.RELATION_NUMCHANGE, OnRelationNumChange);
    }

    void OnDetailDataBack(BaseEvent evt)
    {
        usercmd.RetDetailInfo info = Singleton<UserInfoModel>.Instance.m_retDetailInfo;
        if (info == null)
            return;
        // Sent on every pass that has detail data, including each USER_DETAIL_INFO_CHANGE.
        ReportTool.SendGameStep(GameStep.AccountLogin_Success);
        // Valid avatar ids are 1001 to 1006. Any other value requests a random id from that range
        // and leaves the header unchanged on this pass.
        if ((info.Icon < 1001 || info.Icon > 1006))
        {
            int[] iconArr = new int[] { 1001, 1002, 1003, 1004, 1005, 1006 };
            // Range(0, 6) yields 0 to 5, so any of the six ids can be chosen.
            int randomID = UnityEngine.Random.Range(0, iconArr.Length);
            int id = iconArr[randomID];
            Singleton<UserInfoModel>.Instance.ReqSetIcon(id);
        }
        else
        {
            if (!_headObj.activeSelf)
                _headObj.SetActive(true);
            _userNameLabel.text = LocalDataManager.PlayerAccount;
            if (info.Icon >= 1001 && info.Icon <= 1006)
            {
                if (!_headIcon.gameObject.activeSelf)
                    _headIcon.gameObject.SetActive(true);

                _headIcon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(info.Icon, UserIconType.Middle);
                // Records the level in PlayerHandle before the level display is built.
                Singleton<PlayerHandle>.Instance.level = info.Level;
                _levelInfoBtn.parent.gameObject.SetActive(true);
                PersionalDataView.ShowLevelInfo(info.Level, _levelInfoBtn, info.Scores);
                MyTableNew my = _levelInfoBtn.GetComponent<MyTableNew>();
                // The layout component is added once with its settings; later passes only
                // reposition it.
                if (my == null)
                {
                    my = _levelInfoBtn.gameObject.AddComponent<MyTableNew>();
                    my.direction = MyTableNew.Direction.Centre;
                    my.vdirection = MyTableNew.VDirection.Left;
                    my.columns = 20;
                    my.padding = new Vector2(5, 0);
                }
                my.Reposition();
            }
            else
            {
                _headIcon.gameObject.SetActive(false);
            }
        }
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        // Only the name goes to the base class; arg is not passed on.
        base.ShowUI(uiName);
        AddEvent();
        if (JoyStickMgr.Instance != null)
            JoyStickMgr.Instance.DragEnd();
        // Returning to the lobby clears the battle mode, drops the network connection and puts the
        // network updater back in its initialization model.
        Singleton<BattleDataModel>.Instance.m_intBattleMode = BattleType.NONE;

        NetManager.instance.Disconnect(true);
        NetworkUpdater.instance.curModel = EnumModel.Initialization;
    }

    void OnRelationNumChange(BaseEvent evt)
    {
        // The badge shows only for a positive count, but the label text is updated either way.
        if (Singleton<RelationDataModel>.Instance.RelationNum > 0)
        {
            _relationTipsObj.SetActive(true);
            _relationNumLabel.text = Singleton<RelationDataModel>.Instance.RelationNum.ToString();
        }
        else
        {
            _relationTipsObj.SetActive(false);
            _relationNumLabel.text = Singleton<RelationDataModel>.Instance.RelationNum.ToString();
        }
    }
    public override void CloseUI()
    {

        base.CloseUI();
        // Clears the wait timer so the next showing starts from zero.
        _fltWaitTime = 0f;
        RemoveEvent();
    }

    void OnStartGame(GameObject go)
    {
        string account = Input_account.value;
        // An invalid name aborts here and nothing is saved.
        if (!StrUtil.CheckInputPlayerName(account))
        {
            return;
        }

        LocalDataManager.PlayerName = Input_account.value;
        // A first login goes to the guide; otherwise the battle-ready panel opens with the login
        // open type.
        if(GuidePanel.CheckIsFirstLogin())
        {
            GuidePanel.Instance.ShowUI();
        }
        else
        {
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.BattleReady, BattleReadyOpenType.Login);
        }
    }
    void OnRandName(GameObject go)
    {
        Input_account.value = StrUtil.GetName();
        // The random name is saved at once, as a typed name is saved when the game starts.
        LocalDataManager.PlayerName = Input_account.value;
    }

    void SetServerList()
    {
        _svrPopList.Clear();

        Dictionary<int, ServerConfig>.ValueCollection serverConfigCollection
        = Singleton<ConfigManager>.Instance.GetServerConfigDic().Values;
        foreach (ServerConfig serverConfig in serverConfigCollection)
        {
            // Each entry shows the server's res text and carries its Key as data; that data is
            // later cast to int and used as a key into _cfgSvrDict.
            _svrPopList.AddItem(serverConfig.res, serverConfig.Key);
        }

        // Falls back to the first key in the dictionary's enumeration order when the saved server
        // id is missing; with no servers configured, svrIDList[0] throws.
        if (_cfgSvrDict.ContainsKey(LocalDataManager.Server))
        {
            _svrPopList.value = _cfgSvrDict[LocalDataManager.Server].res;
        }
        else
        {
            List<int> svrIDList = new List<int>(Singleton<ConfigManager>.Instance.GetServerConfigDic().Keys);
            _svrPopList.value = _cfgSvrDict[svrIDList[0]].res;
        }

        // Relies on setting the popup value making data equal to the matching item's Key.
        NetworkUpdater.LoginServer = _cfgSvrDict[(int)_svrPopList.data].login;
        // Added after the initial selection, so that selection does not run ChangeServer.
        _svrPopList.onChange.Add(new EventDelegate(ChangeServer));
    }
    void ChangeServer()
    {
        // Updates the login address on every change, even when the server id stays the same.
        if (_cfgSvrDict != null && _svrPopList.data != null)
        {
            NetworkUpdater.LoginServer = _cfgSvrDict[(int)_svrPopList.data].login;
        }

        // Only a different server id is saved, and only then is a new logo request sent with the
        // PlayerHandle callback.
        if (_svrPopList.data != null && !LocalDataManager.Server.Equals(_svrPopList.data))
        {
            _fltWaitTime = 0f;
            LocalDataManager.Server = (int)_svrPopList.data;
            NetworkUpdater.instance.HttpReqLogo(Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo);
        }
    }
}
