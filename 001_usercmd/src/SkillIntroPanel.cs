/*
 * Skill picker for one skill slot, made of a static unlock check, a detail view (SkillIntroItem)
 * and grid cells (SkillGridItem). ShowUI parses its argument as the slot index, rebuilds the cell
 * list and calls RefreshGridItem. RefreshGridItem refreshes every cell against the in-use ID, the
 * current ID and PlayNum, then shows the current skill in the detail view. Cell clicks reach
 * OnChangeSkill, which either moves the current selection or only shows the in-use or locked
 * skill's details. Closing reopens the SkillReady panel. CheckNewSkill compares the stored PlayNum
 * with a fresh server count to tell whether new skills have unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillIntroPanel : UIbase
{

    List<SkillGridItem> _lstGridSkillItem;
    UIGrid _skillGrid;
    GameObject _closeBtn;
    SkillIntroItem _skillIntroItem;
    int _skillIndex;
    int _unSelectedSkillID;
    int _currSkillID;

    /// <summary>
    /// 创建签运行次数
    /// </summary>
    public static int PlayNum = -1;
    public override void Init()
    {
        base.Init();
        GameObject skillGO = _OPLogicBase.GetGameObject("Skill");
        _skillIntroItem = new SkillIntroItem(skillGO);

        _closeBtn = _OPLogicBase.GetGameObject("Sprite_FuzzyBG");

        UIEventListener.Get(_closeBtn).onClick = OnClose;
    }

    /// <summary>
    /// 检查能否解锁
    /// </summary>
    public static void CheckNewSkill(System.Action showback)
    {

        // The server is asked only once a count is known and that count is still below
        // SkillConfigHelp.GetMaxLun; otherwise the count cached in UserInfoModel is stored without
        // a request.
        if (PlayNum > -1 && PlayNum < SkillConfigHelp.GetMaxLun())
        {
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, () =>
            {

                int playnum = (int)Singleton<UserInfoModel>.Instance.PlayNum;

                // Example: stored 3, server returns 5. If the unlock list for 5 is longer than the
                // one for 3, showback fires. The stored count is updated below either way.
                if (playnum > PlayNum)
                {
                    var skillLocal = SkillConfigHelp.GetNextSkillList(PlayNum);
                    var skillOnline = SkillConfigHelp.GetNextSkillList(playnum);
                    if (skillOnline.Count > skillLocal.Count)
                    {
                        showback();
                    }

                }
                PlayNum = playnum;
            });
        }
        else
        {
            PlayNum = (int)Singleton<UserInfoModel>.Instance.PlayNum;
        }

    }


    /// <summary>
    /// 初始化技能格子
    /// </summary>
    private void InitGridSkillItem()
    {
        _skillGrid = _OPLogicBase.GetGameObject("Grid_RankList").GetComponent<UIGrid>();
        GameObject skillItemGO = _OPLogicBase.GetGameObject("UI_SkillItem");

        _lstGridSkillItem = new List<SkillGridItem>();

        _skillGrid.Reposition();
    }



    /// <summary>
    /// 当技能改变
    /// </summary>
    private void OnChangeSkill(SkillGridItem item)
    {
        // Clicking the cell that is already selected does nothing.
        if (item._status == SkillGridItem.SkillGridItemType.Selected)
        {
            return;
        }

        if (item._status == SkillGridItem.SkillGridItemType.Normal)
        {
            // A Normal cell becomes the current selection. RefreshGridItem then re-derives every
            // cell's state, so the previously selected cell drops back to another state.
            _currSkillID = item.m_skillCfg.Id;
            RefreshGridItem();
        }
        else if (item._status == SkillGridItem.SkillGridItemType.OnUse)
        {
            //正在使用的技能
            _skillIntroItem.SetSkillID(item.m_skillCfg.Id);
        }
        else if (item._status == SkillGridItem.SkillGridItemType.NoOpen)
        {
            //未开放的技能
            _skillIntroItem.SetNoopenSkillID(item.m_skillCfg.Id, PlayNum);
        }

    }

    private void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SkillIntro);
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.SkillReady, null);
        // The slot index is reset once the panel hands control back to SkillReady.
        _skillIndex = 0;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        // The base receives null, because the argument is consumed here as the slot index.
        base.ShowUI(uiName, null);
        InitGridSkillItem();

        // SkillItem passes its slot index, 1 or 2; int.Parse throws on non-numeric text.
        int index = int.Parse(arg.ToString());
        _skillIndex = index;

        RefreshGridItem();


        // The analytics event logged depends on whether the game stage is Battle.
        if (Singleton<GameStageMachine>.Instance.CheckStage(GameStageMachine.StageType.Battle))
        {
            //局内修改技能
            Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.InGame_ChangeSkill);
        }
        else
        {
            //大厅修改技能
            Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Normal_ChangeSkill);
        }

    }

    /// <summary>
    /// 更新GridItem
    /// </summary>
    private void RefreshGridItem()
    {
        foreach (var item in _lstGridSkillItem)
        {
            // Argument order matters: the first is the in-use skill ID and the second is the
            // selected skill ID.
            item.Refresh(_unSelectedSkillID, _currSkillID, PlayNum);
        }
        _skillIntroItem.SetSkillID(_currSkillID);
    }
}


/// <summary>
/// 技能介绍
/// </summary>
public class SkillIntroItem
{
    GameObject _displayObj;
    UITexture _skillIcon;
    UILabel _labelSkillName;
    UILabel _labelSkillDes;
    UILabel _labelSkillName2;
    /// <summary>
    /// Starts at 0. SetSkillID returns early for the same ID, skipping every label, preview and
    /// marker update.
    /// </summary>
    int _skillID;
    SkillConfig _skillCfg;
    GameObject _skillPreviewContainer;
    GameObject _skillPreviewObj;
    GameObject _Sign;
    GameObject _NoOpen;


    public SkillIntroItem(GameObject go)
    {
        _displayObj = go;
        Init();
    }

    private void Init()
    {
        var tTransform = _displayObj.transform;
        _skillIcon = tTransform.Find("Texture_SkillIcon").GetComponent<UITexture>();
        _labelSkillName = tTransform.Find("Label_Name1").GetComponent<UILabel>();
        _labelSkillDes = tTransform.Find("Label_Explain").GetComponent<UILabel>();
        _labelSkillName2 = tTransform.Find("Label_Name2").GetComponent<UILabel>();
        _skillPreviewContainer = tTransform.Find("PreviewContainer").gameObject;
        this._NoOpen = tTransform.Find("NoOpen").gameObject;
        this._Sign = tTransform.FindChild("Sign").gameObject;
    }

    public void SetSkillID(int skillID)
    {
        if (_skillID == skillID)
        {
            return;
        }

        _skillID = skillID;
        _skillCfg = SkillConfig.Get(_skillID);

        // With no config, the method returns with _skillID already updated and the old labels,
        // icon and preview left on screen.
        if (_skillCfg == null)
        {
            return;
        }

        string str = StrUtil.ReplaceWrap(_skillCfg.Descrption);

        _labelSkillDes.text = str;
        _labelSkillName.text = _skillCfg.SkillName;

        _labelSkillName2.text = _skillCfg.SkillName;

        _skillIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(_skillCfg.SkillIcon, false);

        // The previous preview is destroyed before a new one loads, so at most one preview sits
        // under the container.
        if (_skillPreviewObj != null)
        {
            GameObject.DestroyImmediate(_skillPreviewObj);
            _skillPreviewObj = null;
        }

        // Both the literal text "null" and an empty value in the config mean the skill has no
        // preview.
        if (_skillCfg.SkillPreview != "null" && !string.IsNullOrEmpty(_skillCfg.SkillPreview))
        {
            _skillPreviewObj = Singleton<GameResMgr>.Instance.GetSkillPreviewByName(_skillCfg.SkillPreview, false);
            if (_skillPreviewObj == null)
            {
                this._Sign.SetActive(false);
                this._NoOpen.SetActive(false);
                return;
            }
            // The preview is reparented and reset to local origin and unit scale, so the container
            // alone decides its placement.
            _skillPreviewObj.transform.parent = _skillPreviewContainer.transform;
            _skillPreviewObj.transform.localPosition = Vector3.zero;
            _skillPreviewObj.transform.localScale = Vector3.one;
        }

        this._Sign.SetActive(false);
        this._NoOpen.SetActive(false);
    }

    public void SetNoopenSkillID(int skillID, int playnum)
    {
        this.SetSkillID(skillID);
        // The whole view is set first, then the description, name and lock marker are overwritten.
        // Example: unlock_match 10 and playnum 4 show "完成10局比赛后解锁（4/10)".
        this._labelSkillDes.text = string.Format("完成{0}局比赛后解锁（{1}/{2})", _skillCfg.unlock_match, playnum, _skillCfg.unlock_match);
        this._NoOpen.SetActive(true);
        this._labelSkillName.text = "????";
    }

}


/// <summary>
/// 技能缩略图
/// </summary>
public class SkillGridItem
{

    GameObject _selectFlag;
    UITexture _skillIcon;
    UILabel _skillName;
    GameObject _unEnable;
    /// <summary>
    /// Written only by Refresh and read by SkillIntroPanel.OnChangeSkill.
    /// </summary>
    public SkillGridItemType _status;

    GameObject _displayObj;
    GameObject _NoOpen;

    public SkillGridItem(GameObject obj, SkillConfig cfg)
    {
        _displayObj = obj;
        var tTransform = obj.transform;
        _selectFlag = tTransform.Find("Sprite_Choice").gameObject;
        _skillIcon = tTransform.Find("Texture_Skill01").GetComponent<UITexture>();
        _skillName = tTransform.Find("Label_Name1").GetComponent<UILabel>();
        _unEnable = tTransform.Find("Sprite_UnEnable").gameObject;
        _NoOpen = tTransform.Find("NoOpen").gameObject;
        m_skillCfg = cfg;
        Init();
        UIEventListener.Get(_displayObj).onClick = OnClickSkill;
    }

    public SkillConfig m_skillCfg
    {
        get;
        private set;
    }

    /// <summary>
    /// The owner assigns this callback; until it is set, a click does nothing.
    /// </summary>
    public SkillGridItemClickCallBack m_callBack
    {
        private get;
        set;
    }
    public delegate void SkillGridItemClickCallBack(SkillGridItem arg);
    private void OnClickSkill(GameObject go)
    {
        if (m_callBack != null)
        {
            m_callBack(this);
        }
    }

    void Init()
    {
        _skillIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(m_skillCfg.SkillIcon, false);
        _skillName.text = m_skillCfg.SkillName;
    }

    public void Refresh(int UseSkillID, int selectedSkillID, int playnum)
    {
        // All three markers are hidden first, so each Refresh starts from a clean state.
        this._selectFlag.SetActive(false);
        this._unEnable.SetActive(false);
        this._NoOpen.SetActive(false);
        // Priority runs in-use, then selected, then locked. A skill that is equipped but whose
        // unlock_match exceeds playnum still shows as OnUse.
        if (UseSkillID == m_skillCfg.Id)
        {
            //已经装配
            this._status = SkillGridItemType.OnUse;
            this._unEnable.SetActive(true);
        }
        else if (selectedSkillID == m_skillCfg.Id)
        {
            //选中的技能
            this._status = SkillGridItemType.Selected;
            this._selectFlag.SetActive(true);
        }
        else if (m_skillCfg.unlock_match > playnum)
        {
            //未解锁的技能
            this._status = SkillGridItemType.NoOpen;
            this._NoOpen.SetActive(true);
            this._skillName.text = "????";
        }
        else
        {
            //正常
            this._status = SkillGridItemType.Normal;
        }
    }

    public enum SkillGridItemType
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 正在使用
        /// </summary>
        OnUse,
        /// <summary>
        /// 选中
        /// </summary>
        Selected,
        /// <summary>
        /// 未开放
        /// </summary>
        NoOpen,
    }

}
