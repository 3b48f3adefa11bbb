/*
 * Singleton panel that shows a given level and score in its level item, with stars laid out on a
 * circle. The next button closes it, destroying the object and clearing the instance.
 */
using UnityEngine;


class LevelNew : UIbase
{

    Transform _NextButton;
    Transform _UI_LevelItem;
    private CircularGuide clg;
    Transform _BG;

    private static LevelNew sInstance;

    public LevelNew()
    {
    }

    public static LevelNew Instance
    {
        get { return sInstance ?? (sInstance = new LevelNew()); }
    }

    public override void Init()
    {
        base.Init();
        _NextButton = m_gameobj.transform.FindChild("LevelBox/NextButton");
        _UI_LevelItem = m_gameobj.transform.FindChild("LevelBox/UI_LevelItem");
        var tempTR = _UI_LevelItem.FindChild("StarList");
        clg = tempTR.GetComponent<CircularGuide>();
        if (clg == null)
        {
            clg = tempTR.gameObject.AddComponent<CircularGuide>();
            // Same guide settings as LevelGoUpPanel, applied only when the star list lacks a
            // CircularGuide.
            clg.Radius = 120;
            clg.Angle = 24;
        }
        UIEventListener.Get(_NextButton.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
        };
    }

    public void ShowUI(uint lv, uint scrose = 1)
    {
        ShowUI(GamePanelResName.LevelNew);

        PersionalDataView.ShowLevelInfo(lv, _UI_LevelItem, scrose);

        // Runs after the level info is filled, so the stars shown are the ones arranged.
        clg.Reposition();
    }

    public override void CloseUI()
    {
        base.CloseUI();
        sInstance = null;

        GameObject.Destroy(m_gameobj);
    }
}
