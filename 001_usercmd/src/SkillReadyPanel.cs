/*
 * Pre-match panel showing the player's role icon and two skill slots, whose behaviour depends on
 * how it was opened. A SkillReadyOpenType value passed to ShowUI sets _openType. That value
 * decides the button label, whether Home shows, what the start button does and where closing
 * leads. ShowUI subscribes to career-change events and CloseUI unsubscribes, so the two must stay
 * paired. Clicking a skill slot swaps this panel for SkillIntro with the slot's index; clicking
 * the role icon opens career selection unless in HeroDead mode.
 */
using UnityEngine;

/// <summary>
/// Plain uint constants, compared against _openType after ShowUI parses its argument.
/// </summary>
public class SkillReadyOpenType
{
    public static readonly uint Login = 0;
    public static readonly uint Team = 1;
    public static readonly uint HeroDead = 2;
}

public class SkillReadyPanel : UIbase
{

    SkillItem _skill1Item;
    SkillItem _skill2Item;
    UserHeadItem _userHeadItem;
    GameObject _homeBtn;
    GameObject _startBtn;
    /// <summary>
    /// Defaults to 0 (Login) and keeps its previous value when ShowUI receives no argument.
    /// </summary>
    uint _openType;
    UILabel _landLabel;
    GameObject _NewSkill;
    /// <summary>
    /// Called through reflection with an empty argument array when closing in HeroDead mode, so it
    /// must point at a parameterless method.
    /// </summary>
    public System.Delegate OnCloseCallFun;     //阻断OnClose需要闭包的方法
    /// <summary>
    /// Passed to SceneInterface.CheckTimeout before a login request. It is set to realtime plus 10
    /// seconds after a request and reset to 0 on close.
    /// </summary>
    float _fltWaitTime = 0;

    public override void Init()
    {
        isFilm = true;
        base.Init();

        GameObject skill1Obj = _OPLogicBase.GetGameObject("Button_Skill01");
        GameObject skill2Obj = _OPLogicBase.GetGameObject("Button_Skill02");
        this._NewSkill = _OPLogicBase.m_gameObj.transform.FindChild("SkillReadyBG/NewSkill").gameObject;
        _skill1Item = new SkillItem(skill1Obj, 1);
        _skill2Item = new SkillItem(skill2Obj, 2);

        GameObject roleIconObj = _OPLogicBase.GetGameObject("Button_roles");
        _userHeadItem = new UserHeadItem(roleIconObj, OpenChangeCareerPanel);

        _homeBtn = _OPLogicBase.GetGameObject("Button_Home");
        _startBtn = _OPLogicBase.GetGameObject("Button_Land");
        _landLabel = _OPLogicBase.GetComponent<UILabel>("Label_Land");

        UIEventListener.Get(_homeBtn).onClick = OnClose;
        UIEventListener.Get(_startBtn).onClick = OnStartGame;
    }

    /// <summary>
    /// 打开切换角色界面
    /// </summary>
    private void OpenChangeCareerPanel()
    {
        // In HeroDead mode the career switch is refused with a message instead of opening the
        // selector.
        if (_openType == SkillReadyOpenType.HeroDead)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("比赛中不能切换角色", PopType.Common);
            return;
        }

        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.SelectCarrer, null);
    }

    /// <summary>
    /// 关闭技能界面
    /// </summary>
    private void OnClose(GameObject go)
    {

        // The panel closes first, then the follow-up depends on the mode; Login mode opens nothing
        // else.
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SkillReady);
        _fltWaitTime = 0;
        if (_openType == SkillReadyOpenType.Team)
        {
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Team, null);

        }
        else if (_openType == SkillReadyOpenType.HeroDead)
        {
            if (OnCloseCallFun != null)
            {
                OnCloseCallFun.Method.Invoke(OnCloseCallFun.Target, new object[] { });
            }
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    private void OnStartGame(GameObject go)
    {
        // Team mode just closes, which reopens Team. HeroDead sends the skill-change request and
        // then closes, which runs OnCloseCallFun.
        if (_openType == SkillReadyOpenType.Team)
        {
            OnClose(null);
        }
        else if (_openType == SkillReadyOpenType.HeroDead)
        {
            Singleton<BallCmdModel>.Instance.ReqPlayerChangeSkill();
            OnClose(null);
        }
        else
        {

            // Login mode: a request made at realtime 100 sets the wait to 110. The CheckTimeout
            // result decides whether another click starts a new login.
            if (SceneInterface.Instance.CheckTimeout(_fltWaitTime))
            {
                Singleton<LoadingMgr>.Instance.ShowLoading(MapType.Persional_Battle);
                NetworkUpdater.instance.login(LocalDataManager.PlayerName, BattleType.PERSONAL, 0, 0, false);
                _fltWaitTime = Time.realtimeSinceStartup + 10f;
                //计算玩家数据失效
                Singleton<UserInfoModel>.Instance.m_blMathlstDataIsDirty = true;
                Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Single_Battle_Begin);
                ReportTool.SendGameStep(GameStep.Start_Single_Game);
            }

        }

    }

    public override void ShowUI(string uiName, object arg = null)
    {
        if (arg != null)
        {
            // The argument text parses as uint; for example "2" selects HeroDead, and non-numeric
            // text throws.
            _openType = uint.Parse(arg.ToString());
        }
        // The base receives null, because the argument was already consumed above.
        base.ShowUI(uiName, null);
        if (_openType == SkillReadyOpenType.Team || _openType == SkillReadyOpenType.HeroDead)
        {
            _landLabel.text = "确定";
            _homeBtn.SetActive(false);
        }
        else
        {
            _homeBtn.SetActive(true);
            _landLabel.text = "进入游戏";
        }

        //监听角色发生变化事件
        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnRoleInfoChange);
        Refresh();
        // The new-skill badge is hidden first, and the callback shows it later only if
        // CheckNewSkill finds new unlocks.
        this._NewSkill.SetActive(false);
        SkillIntroPanel.CheckNewSkill(() =>
        {
            this._NewSkill.SetActive(true);
        });
    }

    public override void Refresh()
    {

        //刷新个人数据
        if (LocalDataManager.CarrerId == 0)
        {
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
        }
        else
        {
            _userHeadItem.RefreshRoleIcon((uint)LocalDataManager.CarrerId);
            CheckRoleSkills();
        }

    }

    public override void CloseUI()
    {
        base.CloseUI();

        _fltWaitTime = 0;
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnRoleInfoChange);
    }

    /// <summary>
    /// 检查角色技能，多技能的角色处于角色配置
    /// </summary>
    private void CheckRoleSkills()
    {

    }

    /// <summary>
    /// 当角色发生变化
    /// </summary>
    private void OnRoleInfoChange(BaseEvent evt)
    {
        _userHeadItem.RefreshRoleIcon((uint)LocalDataManager.CarrerId);

        CheckRoleSkills();
    }
}


/// <summary>
/// 用户头像
/// </summary>
public class UserHeadItem
{

    UITexture _roleIcon;

    /// <summary>
    /// MaxValue never matches a real ID, so the first RefreshRoleIcon always loads; repeats with
    /// the same ID are skipped.
    /// </summary>
    uint _currCarrerID = uint.MaxValue;

    public UserHeadItem(GameObject obj, System.Action callBack)
    {
        m_callBack = callBack;
        var tTransform = obj.transform;
        _roleIcon = tTransform.Find("Texture_roles").GetComponent<UITexture>();

        UIEventListener.Get(obj).onClick = OnOpenRoleSelecterPanel;
    }

    public System.Action m_callBack
    {
        get;
        private set;
    }

    public void RefreshRoleIcon(uint carrerID)
    {
        if (_currCarrerID == carrerID)
        {
            return;
        }

        _currCarrerID = carrerID;
        // The texture is looked up by the career ID as text, for example 3 becomes "3".
        _roleIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(carrerID.ToString(), false);
    }

    private void OnOpenRoleSelecterPanel(GameObject go)
    {
        if (m_callBack != null)
        {
            m_callBack();
        }
    }
}

/// <summary>
/// 技能选择
/// </summary>
public class SkillItem
{
    UITexture _skillIcon;
    UILabel _skillName;
    int _skillID;
    GameObject _displayObj;

    public SkillItem(GameObject obj, int index)
    {
        _displayObj = obj;
        m_skillIndex = index;
        var tTransform = obj.transform;
        _skillIcon = tTransform.Find("Texture_Skill").GetComponent<UITexture>();
        _skillName = tTransform.Find("Label_Name").GetComponent<UILabel>();
        UIEventListener.Get(_displayObj).onClick = OnOpenSkillIntroPanel;
    }

    public SkillConfig m_skillCfg
    {
        get;
        private set;
    }

    public int m_skillIndex
    {
        get;
        private set;
    }

    /// <summary>
    /// 打开技能接收面板
    /// </summary>
    private void OnOpenSkillIntroPanel(GameObject go)
    {

        // SkillReady closes before SkillIntro opens with this slot's index; SkillIntroPanel's
        // close reopens SkillReady.
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SkillReady);
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.SkillIntro, m_skillIndex);
    }

    /// <summary>
    /// 设置技能
    /// </summary>
    /// <param name="skillID"></param>
    public void SetSkill(int skillID)
    {

        if (_skillID == skillID)
        {
            return;
        }


        m_skillCfg = SkillConfig.Get(skillID);

        // A missing config logs a warning and leaves the icon and name unchanged.
        if (m_skillCfg == null)
        {
            Debuger.LogWarning("[SkillItem.SetSkill() => 技能ID" + skillID + "找不到配置...]");
            return;
        }

        _skillIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(m_skillCfg.SkillIcon, false);
        _skillName.text = m_skillCfg.SkillName;


    }

}
