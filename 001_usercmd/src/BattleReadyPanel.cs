/*
 * Shows the pre-battle panel with the player's role portrait, the chosen skill's description and
 * preview, and a grid of roles. ShowUI takes the open mode from its argument and relabels the main
 * button. In Team or HeroDead mode that button only closes the panel; in Login mode it starts a
 * personal battle. Between ShowUI and CloseUI the panel listens for career changes and refreshes
 * portrait and skill through RefreshRole. SkillIntroContent fills the skill box and swaps its
 * preview object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleReadyPanel : UIbase
{
    GameObject _homeBtn;
    GameObject _startBtn;

    /// <summary>
    /// Holds one of the BattleReadyOpenType values and keeps the last value when ShowUI gets no
    /// argument.
    /// </summary>
    uint _openType;
    UILabel _landLabel;



    UITexture _roleIcon;
    uint _currCarrerID;

    SkillIntroContent _skillIntroItem;
    public UIGrid _gridRole;
    public GameObject _roleCarrerItem;
    Dictionary<int, RoleConfig> _carrerDict;

    /// <summary>
    /// Invoked by reflection on close in HeroDead mode with no arguments, so the target method must
    /// take none.
    /// </summary>
    public Delegate OnCloseCallFun;

    private int _intCurType = SelectCarrerType.Set_Carrer;

    private float _fltWaitTime;

    public BattleReadyPanel()
        : base(UILayer.UIMain, GamePanelResName.BattleReady)
    {

    }

    public override void Init()
    {
        isFilm = true;
        base.Init();

        GameObject roleIconObj = _OPLogicBase.GetGameObject("Texture_roles");
        _roleIcon = roleIconObj.transform.GetComponent<UITexture>();

        GameObject skillContainer = _OPLogicBase.GetGameObject("Skill");
        _skillIntroItem = new SkillIntroContent(skillContainer);

        _gridRole = _OPLogicBase.GetGameObject("Grid_Role").GetComponent<UIGrid>();
        _roleCarrerItem = _OPLogicBase.GetGameObject("RoleCarrerItem");
        CreateRoleList();

        _homeBtn = _OPLogicBase.GetGameObject("Button_Home");
        _startBtn = _OPLogicBase.GetGameObject("Button_Land");
        _landLabel = _OPLogicBase.GetComponent<UILabel>("Label_Land");

        UIEventListener.Get(_homeBtn).onClick = OnClose;
        UIEventListener.Get(_startBtn).onClick = OnStartGame;
    }

    private void OnClose(GameObject go)
    {
        UIManager.Instance.CloseUI(GamePanelResName.BattleReady);
        _fltWaitTime = 0;
        // After closing, Team mode returns to the team panel and HeroDead mode runs
        // OnCloseCallFun. Login mode only closes.
        if (_openType == BattleReadyOpenType.Team)
        {
            UIManager.Instance.ShowUI(GamePanelResName.Team);
        }
        else if (_openType == BattleReadyOpenType.HeroDead)
        {
            if (OnCloseCallFun != null)
            {
                OnCloseCallFun.Method.Invoke(OnCloseCallFun.Target, null);
            }
        }
    }

    private void OnStartGame(GameObject go)
    {
        if (_openType == BattleReadyOpenType.Team)
        {
            OnClose(null);
        }
        else if (_openType == BattleReadyOpenType.HeroDead)
        {
            OnClose(null);
        }
        else if (SceneInterface.Instance.CheckTimeout(_fltWaitTime))
        {
            //进入战斗
            LoadingMgr.Instance.ShowLoading(MapType.Persional_Battle);
            NetworkUpdater.instance.login(LocalDataManager.PlayerName, BattleType.PERSONAL, 0, 0, false);
            _fltWaitTime = Time.realtimeSinceStartup + 10;
            //完成这一步，数据变量变脏，重新从服务器拿数据
            UserInfoModel.Instance.m_blMathlstDataIsDirty = true;
            GameAnalysisMgr.Instance.AddAnalysis(UMengLevel.Single_Battle_Begin);

            ReportTool.SendGameStep(GameStep.Start_Single_Game);

            OnClose(null);
        }
    }

    void CreateRoleList()
    {
        _carrerDict = RoleConfig.Get();
        var itemCol = _carrerDict.Values;
        foreach (var item in itemCol)
        {
            // Only role IDs whose last decimal digit is 1 get a grid entry: 101 and 201 are
            // listed, 102 is not.
            if (item.Id % 10 == 1)
            {
                var carrerItem = new CarrerItem();
                var go = NGUITools.AddChild(_gridRole.gameObject, _roleCarrerItem);
                carrerItem.SetDisplayObject(go);
                carrerItem.SetData(item);
            }
        }
        _gridRole.Reposition();
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        if (arg != null)
        {
            // The argument is parsed from its string form, so "2" or a boxed 2 both select
            // HeroDead. Text that is not an unsigned integer makes uint.Parse throw.
            _openType = uint.Parse(arg.ToString());
        }
            
        base.ShowUI(uiName, null);

        // Team and HeroDead modes hide the home button and label the main button as a confirm.
        if (_openType == BattleReadyOpenType.Team || _openType == BattleReadyOpenType.HeroDead)
        {
            _landLabel.text = "确定";
            _homeBtn.SetActive(false);
        }
        else
        {
            _homeBtn.SetActive(true);
            _landLabel.text = "进入游戏";
        }
        // The listener is added on every ShowUI and removed in CloseUI, so opening and closing
        // must stay paired.
        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnRoleInfoChange);
        Refresh();
    }

    public override void Refresh()
    {
        if (LocalDataManager.CarrerId == 0)
        {
            // Career 0 means the profile data is not loaded yet, so Refresh passes itself as the
            // callback of the request.
            UserInfoModel.Instance.ReqUserDetailInfoData(true, Refresh);
        }
        else
        {
            RefreshRole((uint)LocalDataManager.CarrerId);
        }
    }

    /// <summary>
    /// The skill box follows LocalDataManager.Skill, not the career ID passed to RefreshRole.
    /// </summary>
    void CheckRoleSkills()
    {
        _skillIntroItem.SetSkillID(LocalDataManager.Skill);
    }

    void OnRoleInfoChange(BaseEvent evt)
    {
        RefreshRole((uint)LocalDataManager.CarrerId);
    }

    public void RefreshRole(uint carrerID)
    {
        // If the career is the same as last shown, nothing reloads. The portrait texture is named
        // by the career ID's digits.
        if (_currCarrerID == carrerID)
        {
            return;
        }
        _currCarrerID = carrerID;
        _roleIcon.mainTexture = GameResMgr.Instance.GetTextureByName(carrerID.ToString());
        CheckRoleSkills();
    }

    public override void CloseUI()
    {
        base.CloseUI();
        _fltWaitTime = 0;
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnRoleInfoChange);
    }
}
/// <summary>
/// Open modes compared against _openType. Login is 0, which is also the value of an unset field.
/// </summary>
public class BattleReadyOpenType
{
    public static readonly uint Login = 0;
    public static readonly uint Team = 1;
    public static readonly uint HeroDead = 2;
}


/// <summary>
/// Fills the skill description box from a SkillConfig and hosts one preview object under
/// PreviewContainer.
/// </summary>
public class SkillIntroContent
{
    GameObject _displayObj;

    UITexture _skillIcon;
    UILabel _labelSkillName;
    UILabel _labelSkillDes;

    int _skillID;
    SkillConfig _skillCfg;

    GameObject _skillPreviewContainer;
    GameObject _skillPreviewObj;

    public SkillIntroContent(GameObject go)
    {
        _displayObj = go;
        Init();
    }

    private void Init()
    {
        var transform = _displayObj.transform;
        _skillIcon = transform.Find("Texture_SkillIcon").GetComponent<UITexture>();
        _labelSkillName = transform.Find("Label_Name1").GetComponent<UILabel>();
        _labelSkillDes = transform.Find("Label_Explain").GetComponent<UILabel>();
        _skillPreviewContainer = transform.Find("Sprite_Preview/PreviewContainer").gameObject;
    }

    public void SetSkillID(int skillID)
    {
        if (_skillID == skillID)
        {
            return;
        }
        // The ID is stored before the config lookup. An unknown ID therefore leaves the old labels
        // in place, and later calls with that ID return early.
        _skillID = skillID;
        _skillCfg = SkillConfig.Get(_skillID);
        if (_skillCfg == null)
        {
            return;
        }
        var desc = StrUtil.ReplaceWrap(_skillCfg.Descrption);

        _labelSkillDes.text = desc;
        _labelSkillName.text = _skillCfg.SkillName;
        _skillIcon.mainTexture = GameResMgr.Instance.GetTextureByName(_skillCfg.SkillIcon);

        // The old preview is destroyed before a new one loads. A config value that is the literal
        // text null, or an empty string, leaves the box without a preview.
        if (_skillPreviewObj != null)
        {
            GameObject.DestroyImmediate(_skillPreviewObj);
            _skillPreviewObj = null;
        }
        if (_skillCfg.SkillPreview != "null" && !string.IsNullOrEmpty(_skillCfg.SkillPreview))
        {
            _skillPreviewObj = GameResMgr.Instance.GetSkillPreviewByName(_skillCfg.SkillPreview);
            if (_skillPreviewObj == null)
            {
                return;
            }
            // The preview is reparented under the container at zero offset and unit scale.
            _skillPreviewObj.transform.parent = _skillPreviewContainer.transform;
            _skillPreviewObj.transform.localPosition = Vector3.zero;
            _skillPreviewObj.transform.localScale = Vector3.one;
        }
    }
}
