/*
 * Central panel registry. The constructor maps each panel name to one UIbase instance, and ShowUI
 * and CloseUI look panels up by that name. m_openUIbaseList holds the open panels and
 * m_dictShowPanelName holds a showing flag per name. Opening a panel that is not shared first
 * closes every open panel that is not a film panel. Free-standing views such as CommonInputPanel
 * use AddChild and RemoveChild instead, which only parent, show and hide their GameObject under
 * the UI camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEvent : BaseEvent
{
    public UIEvent(string type):base(type)
    {
    }
    /// <summary>
    /// Event type that ShowUI dispatches along with the panel name.
    /// </summary>
    public static string SHOW_UI = "ShowUI";
}

public class UIManager : Singleton<UIManager>
{
    private Transform _uiParent;
    /// <summary>
    /// Names not registered in the constructor are ignored by ShowUI and CloseUI but make GetUI
    /// throw.
    /// </summary>
    public Dictionary<string, UIbase> m_uIbaseDic = new Dictionary<string, UIbase>();
    public List<UIbase> m_openUIbaseList = new List<UIbase>();
    /// <summary>
    /// A name appears here only after its panel was shown once; its value tells whether the panel
    /// is still showing.
    /// </summary>
    public Dictionary<string, bool> m_dictShowPanelName = new Dictionary<string, bool>();

    public UIManager()
    {
        // Dictionary.Add throws on a repeated name, so each name can be registered only once.
        m_uIbaseDic.Add(GamePanelResName.ReloginPanel, new ReloginPanel());
        m_uIbaseDic.Add(GamePanelResName.Loading, new SimpleLoadingPanel());
        m_uIbaseDic.Add(GamePanelResName.Login, new LoginPanel());
        m_uIbaseDic.Add(GamePanelResName.GameOver, new GameOverPanel());
        m_uIbaseDic.Add(GamePanelResName.HeroDead, new HeroDeadPanel());
        m_uIbaseDic.Add(GamePanelResName.BattleUI, new BattlePanel());
        m_uIbaseDic.Add(GamePanelResName.UserInfo, new UserCenterPanel());
        m_uIbaseDic.Add(GamePanelResName.SelectCarrer, new SelectCarrerPanel());
        m_uIbaseDic.Add(GamePanelResName.Notice, new NoticePanel());
        m_uIbaseDic.Add(GamePanelResName.BattleReady, new BattleReadyPanel());
        m_uIbaseDic.Add(GamePanelResName.SkillReady, new SkillReadyPanel());
        m_uIbaseDic.Add(GamePanelResName.SkillIntro, new SkillIntroPanel());
        m_uIbaseDic.Add(GamePanelResName.PersionalInfo, new PersionalInfoPanel());
        m_uIbaseDic.Add(GamePanelResName.Relation, new RelationPanel());
        m_uIbaseDic.Add(GamePanelResName.Team, new TeamPanel());
        m_uIbaseDic.Add(GamePanelResName.Invite, new InvitePanel());
        m_uIbaseDic.Add(GamePanelResName.Register, new RegisterACountPanel());
        m_uIbaseDic.Add(GamePanelResName.RankPanel, new RankPanel());
        m_uIbaseDic.Add(GamePanelResName.TeamPromptPanel, new TeamPromptPanel());
        m_uIbaseDic.Add(GamePanelResName.MsgBoxPanel, new MsgBoxPanel());
        m_uIbaseDic.Add(GamePanelResName.LevelPanel, new LevelPanel());//关卡
        m_uIbaseDic.Add(GamePanelResName.LevelBattleEndPanel, new LevelBattleEndPanel());//关卡战斗结束界面
        m_uIbaseDic.Add(GamePanelResName.ShopPanel, new ShopPanelMgr()); //商店界面
        m_uIbaseDic.Add(GamePanelResName.ShareCoinPanel, new ShareCoinPanelMgr()); //充值界面
        m_uIbaseDic.Add(GamePanelResName.ExitGamePanel, new ExitGamePanel());  // 退出界面
    }
    
    /// <summary>
    /// GameObject.Find
    /// </summary>
    private Transform UIParent
    {
        get
        {
            // Looked up once and then cached; the scene must contain a UI Root object with a
            // Camera child by the first AddChild.
            if(_uiParent == null)
            {
               GameObject go = GameObject.Find("UI Root");

               _uiParent = go.transform.FindChild("Camera").transform;
            }
            return _uiParent;
        }
    }

    public UIbase GetUI(string uibaseName)
    {
        // The indexer throws KeyNotFoundException for a name that was never registered.
        return m_uIbaseDic[uibaseName];
    }

    /// <summary>
    /// 检测面板是否显示
    /// </summary>
    /// <param name="uibaseName"></param>
    /// <returns></returns>
    public bool CheckUIIsShowing(string uibaseName)
    {
        bool isShow = false;
        // TryGetValue leaves isShow false for a name never shown.
        m_dictShowPanelName.TryGetValue(uibaseName, out isShow);
        return isShow;
    }

    public void ShowUI(string uibaseName, object arg = null)
    {
        UIbase uibase = null;      

        if (m_uIbaseDic.TryGetValue(uibaseName, out uibase))
        {
            // A panel already open that is neither shared nor a film is closed here and then shown
            // again below.
            if (uibase.isShared == false )
            {
                CloseFilmUI();
            }
            // The open list holds each panel at most once, however often it is shown.
            if(m_openUIbaseList.Contains(uibase)==false)
            {
                m_openUIbaseList.Add(uibase);
            }

            if (m_dictShowPanelName.ContainsKey(uibaseName))
            {
                m_dictShowPanelName[uibaseName] = true;
            }
            else
            {
                m_dictShowPanelName.Add(uibaseName, true);
            }

            // The panel's ShowUI runs before the SHOW_UI event, so listeners see it already
            // opened.
            uibase.ShowUI(uibaseName, arg);
            EventDispatcher.Instance.DispatchAnyEvent<UIEvent>(UIEvent.SHOW_UI, uibaseName);
        }
    }

    public void ShowUI(string uibaseName, object arg1, object arg2)
    {
        // The two arguments reach the panel packed as an object array of length two.
        ShowUI(uibaseName, new object[] { arg1, arg2 });
    }

    public void CloseUI(string uibaseName)
    {
        if (m_uIbaseDic.ContainsKey(uibaseName))
        {
            m_uIbaseDic[uibaseName].CloseUI();
            m_openUIbaseList.Remove(m_uIbaseDic[uibaseName]);
            if (m_dictShowPanelName.ContainsKey(uibaseName))
            {
                m_dictShowPanelName[uibaseName] = false;
            }
        }
    }

    /// <summary>
    /// 销毁UI
    /// </summary>
    /// <param name="uibaseName"></param>
    public void DestoryUI(string uibaseName)
    {
        UIbase ui = GetUI(uibaseName);
        if (ui != null)
        {
            ui.Destroy();
        }
    }

    public void CloseUIPanel()
    {
        // Walks backwards so that removing an entry does not skip the next one; the panel whose
        // m_strUIName is Login stays open.
        for (int i = m_openUIbaseList.Count - 1; i >= 0; i--)
        {
            UIbase uiBase = m_openUIbaseList[i];
            if (uiBase.m_strUIName != GamePanelResName.Login)
            {
                uiBase.CloseUI();
                m_openUIbaseList.Remove(uiBase);
                if (m_dictShowPanelName.ContainsKey(uiBase.m_strUIName))
                {
                    m_dictShowPanelName[uiBase.m_strUIName] = false;
                }
            }
        }
    }

    public void CloseFilmUI()
    {
        if (m_openUIbaseList == null || m_openUIbaseList.Count <= 0)
        {
            return;
        }

        System.Collections.Generic.List<UIbase> cashList = new List<UIbase>();
        // This first pass only takes panels out of the open list and clears their flags, so both
        // are already updated when the CloseUI calls run in the second pass.
        for (int i = m_openUIbaseList.Count - 1; i >= 0; i--)
        {
            UIbase uiBase = m_openUIbaseList[i];
            if (uiBase.isFilm == false)
            {
                cashList.Add(uiBase);
                m_openUIbaseList.Remove(uiBase);
                if (m_dictShowPanelName.ContainsKey(uiBase.m_strUIName))
                {
                    m_dictShowPanelName[uiBase.m_strUIName] = false;
                }
            }
        }
        // cashList was filled newest first, so this backwards loop closes panels in the order they
        // were opened.
        for (int i = cashList.Count - 1; i >= 0; i--)
        {
            UIbase uiBase = cashList[i];
            uiBase.CloseUI();
        }
    }

    public void OnEnterBattle()
    {
        PersionalInfoPanel.close_Show_PanelArg = null;
        PersionalInfoPanel.Close_Show_PanelName = string.Empty;
        foreach (UIbase uibase in m_openUIbaseList)
        {
            uibase.CloseUI();
        }
        ShowUI(GamePanelResName.BattleUI);
        Singleton<AddFollowTipsMgr>.Instance.RemoveAddTips();
    }

    public void OnExitBattle()
    {
        foreach (UIbase uibase in m_openUIbaseList)
        {
            uibase.CloseUI();
        }
        ShowUI(GamePanelResName.Login);
    }

    public void AddChild(GameObject displayOjbect)
    {
        // The object is activated every time, even when it already has a parent.
        if (!displayOjbect.activeSelf)
        {
            displayOjbect.SetActive(true);
        }
        //如果已经有父对象了
        if (displayOjbect.transform.parent != null)
        {
            // An object that already has a parent keeps its parent, position and scale; only the
            // first attach places it at the camera's origin with unit scale.
            return;
        }
        displayOjbect.transform.parent = UIParent;
        displayOjbect.transform.localPosition = Vector3.zero;
        displayOjbect.transform.localScale = Vector3.one;
    }

    public void RemoveChild(GameObject displayObject,bool onlyHide = true)
    {
        // By default the object is only deactivated, so it can be shown again; passing false
        // destroys it at once with DestroyImmediate.
        if (onlyHide)
        {
            displayObject.SetActive(false);
        }
        else
        {
            GameObject.DestroyImmediate(displayObject);
        }
    }

	public void Update()
	{
	    // Only the shop panel receives updates through this method.
	    m_uIbaseDic[GamePanelResName.ShopPanel].Update();
	}
}
