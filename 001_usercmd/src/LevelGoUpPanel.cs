/*
 * Singleton panel announcing a rank change. ShowUI fills the level item with the new level and
 * score, arranges its stars on a circle and picks a rising or falling title. Skip or a background
 * click closes it and opens game over.
 */
using UnityEngine;


class LevelGoUpPanel : UIbase
{

    uint _CurLevel;
    uint _CurScores;
    Transform _skipButton;
    Transform _UI_LevelItem;
    UILabel _Title;
    private CircularGuide clg;
    Transform _BG;

    private static LevelGoUpPanel sInstance;

    public LevelGoUpPanel()
    {
    }

    public static LevelGoUpPanel Instance
    {
        get { return sInstance ?? (sInstance = new LevelGoUpPanel()); }
    }

    public override void Init()
    {
        base.Init();

        _skipButton = m_gameobj.transform.FindChild("LowerRight/skipButton");
        _BG = m_gameobj.transform.FindChild("BG");
        _UI_LevelItem = m_gameobj.transform.FindChild("UI_LevelItem");
        var tempTR = _UI_LevelItem.FindChild("StarList");
        clg = tempTR.GetComponent<CircularGuide>();
        // A CircularGuide with radius 120 and angle 24 is added only if the star list has none; an
        // existing one keeps its settings.
        if (clg == null)
        {
            clg = tempTR.gameObject.AddComponent<CircularGuide>();
            clg.Radius = 120;
            clg.Angle = 24;
        }

        UIEventListener.Get(_skipButton.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
            UIManager.Instance.ShowUI(GamePanelResName.GameOver, null);
        };
        UIEventListener.Get(_BG.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
            UIManager.Instance.ShowUI(GamePanelResName.GameOver, null);
        };
        _Title = m_gameobj.transform.FindChild("Title").GetComponent<UILabel>();
    }

    public void ShowUI(uint lv, uint scrose = 1, bool ts = true)
    {
        ShowUI(GamePanelResName.LevelGoUpPanel);
        _CurLevel = lv;
        _CurScores = scrose;

        PersionalDataView.ShowLevelInfo(_CurLevel, _UI_LevelItem, _CurScores);
        clg.Reposition();
        _Title.text = ts ? "恭喜你！段位提升" : "很遗憾，段位下降了";
    }

    public override void CloseUI()
    {
        base.CloseUI();
        // Clearing the instance and destroying the object means the next Instance access builds a
        // new panel.
        sInstance = null;

        GameObject.Destroy(m_gameobj);
    }
}
