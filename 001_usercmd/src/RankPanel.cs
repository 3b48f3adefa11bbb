/*
 * Rank window with four tab buttons and a close button over one RankView. A tab click is ignored
 * when it names the current tab. Otherwise it stores the tab type, restyles the clicked button as
 * selected and asks the view to show that rank type. ShowUI re-applies the selected tab each time
 * the window opens. It falls back to the level button, which matches the initial Level tab type.
 */
using UnityEngine;

public class RankPanel : UIbase
{
    /// <summary>
    /// ShowUI resets neither this nor curTabBtn, so reopening the same panel shows the last
    /// selected tab.
    /// </summary>
    private RankTabType _curTabType = RankTabType.Level;


    public override void Init()
    {
        base.Init();
        _killTabObj = _OPLogicBase.GetGameObject("Button_Kill");
        _fansTabObj = _OPLogicBase.GetGameObject("Button_Fans");
        _soulTabObj = _OPLogicBase.GetGameObject("Button_Soul");
        _LevelTabObj = _OPLogicBase.GetGameObject("Button_Grades");
        _closeObj = _OPLogicBase.GetGameObject("Button_OFF");

        _rankView = new RankView();
        _rankView.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_Group"));

        SetChangTabBtn(_killTabObj, RankTabType.Killer);
        SetChangTabBtn(_fansTabObj, RankTabType.Fans);
        SetChangTabBtn(_soulTabObj, RankTabType.Soul);
        SetChangTabBtn(_LevelTabObj, RankTabType.Level);
        UIEventListener.Get(_closeObj).onClick = OnClose;
    }

    private void SetChangTabBtn(GameObject btn, RankTabType tab)
    {
        // Each lambda captures its own tab type, and the clicked object's transform becomes the
        // selected tab.
        UIEventListener.Get(btn).onClick = (obj) =>
        {
            if(_curTabType == tab) { return; }
            _curTabType = tab;
            RefreshRankData(obj.transform);
        };
    }

    // 切换到特定排行榜
    private void RefreshRankData(Transform btn)
    {
        ChangeBtn(btn);
        _rankView.Show(_curTabType);
    }

    private void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance.CloseUI(m_strUIName);
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        Transform btn = curTabBtn != null ? curTabBtn : _LevelTabObj.transform;
        RefreshRankData(btn);
        _rankView.ShowTween();
    }

    /// <summary>
    /// Gives the previous tab the unselected look: slide_03, depth 1, height 70, collider on. Gives
    /// the new tab the selected look: slide_04, depth 3, height 78, collider off, so the selected
    /// tab cannot be clicked again. Both UIButtons are left disabled and the sprite names are set
    /// directly.
    /// </summary>
    private void ChangeBtn(Transform tabBtn)
    {
        if(curTabBtn != null)
        {
            UISprite tab = curTabBtn.GetComponent<UISprite>();
            UIButton btn = curTabBtn.GetComponent<UIButton>();
            tab.spriteName = "slide_03";
            tab.depth = 1;
            tab.height = 70;
            curTabBtn.GetComponent<BoxCollider>().enabled = true;
            btn.normalSprite = "slide_03"; btn.enabled = false;
        }

        UISprite tab1 = tabBtn.GetComponent<UISprite>();
        UIButton btn1 = tabBtn.GetComponent<UIButton>();
        tab1.spriteName = "slide_04";
        tab1.depth = 3;
        tab1.height = 78;
        tabBtn.GetComponent<BoxCollider>().enabled = false;
        btn1.normalSprite = "slide_04"; btn1.enabled = false;
        curTabBtn = tabBtn;
    }

    private GameObject _killTabObj;
    private GameObject _fansTabObj;
    private GameObject _soulTabObj;
    private GameObject _LevelTabObj;
    private GameObject _closeObj;
    private RankView _rankView;
    private Transform curTabBtn;





}
