/*
 * Rank panel that shows the current level with its score, or the next level with zero score. The
 * help button opens LevelHelpPanel for the current level.
 */
using UnityEngine;


class LevelPanel : UIbase
{

    uint _CurLevel;
    uint _CurScores;
    Transform _NextButton;
    Transform _LastButton;
    UILabel _NoticeTitle;
    Transform _UI_LevelItem;
    private CircularGuide clg;

    /// <summary>
    /// The level on display. The next and last buttons step from it, and ShowLevelInfo limits it to
    /// the current or next level.
    /// </summary>
    uint selectLevel = 0;

    public LevelPanel()
    {
    }

    public override void Init()
    {
        base.Init();

        Transform m_btnClose = m_gameobj.transform.FindChild("NoticeBG");
        UIEventListener.Get(m_btnClose.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
        };
        Transform m_btnhelp = m_gameobj.transform.FindChild("HelpButton");
        UIEventListener.Get(m_btnhelp.gameObject).onClick = (GameObject btn) =>
        {
            LevelHelpPanel.Instance.ShowUI(_CurLevel);
        };

        _NextButton = m_gameobj.transform.FindChild("LevelBox/NextButton");
        _LastButton = m_gameobj.transform.FindChild("LevelBox/LastButton");

        UIEventListener.Get(_NextButton.gameObject).onClick = (GameObject btn) =>
        {
            ShowLevelInfo(selectLevel + 1);
        };

        UIEventListener.Get(_LastButton.gameObject).onClick = (GameObject btn) =>
        {
            ShowLevelInfo(selectLevel - 1);
        };

        _NoticeTitle = _OPLogicBase.GetComponent<UILabel>("NoticeTitle");
        _UI_LevelItem = m_gameobj.transform.FindChild("LevelBox/UI_LevelItem");
        var tempTR = _UI_LevelItem.FindChild("StarList");
        clg = tempTR.GetComponent<CircularGuide>();
        if (clg == null)
        {
            clg = tempTR.gameObject.AddComponent<CircularGuide>();
            clg.Radius = 138;
            clg.Angle = 26;
        }
    }

    void ShowLevelInfo(uint lv)
    {
        uint scores = 0;
        // Only the current level and the one above it are shown. Any other value returns before
        // selectLevel changes, so with current level 4, Next from 5 or Last from 4 does nothing.
        if (lv == _CurLevel)
        {
            _NoticeTitle.text = "当前段位";
            scores = _CurScores;
        }
        else if (lv == _CurLevel + 1)
        {
            _NoticeTitle.text = "下一段位";
        }
        else
        {
            return;
        }

        PersionalDataView.ShowLevelInfo(lv, _UI_LevelItem, scores);

        clg.Reposition();

        selectLevel = lv;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);

        // The argument must be an object array holding the level and the score as boxed uints.
        // Level 0 is treated as level 1.
        object[] ob = arg as object[];
        _CurLevel = (uint)ob[0];

        if (_CurLevel == 0)
        {
            _CurLevel = 1;
        }

        _CurScores = (uint)ob[1];

        ShowLevelInfo(_CurLevel);
    }

    public override void CloseUI()
    {
        base.CloseUI();

    }
}
