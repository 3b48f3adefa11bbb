/*
 * Three-page first-login guide shown as a swipeable loop screen with a row of page tabs. A lazily
 * created static instance is built by Init, which sets up the table and LoopTableScreen and binds
 * each tab to a page numbered from 1. LoopTableScreen reports the centred page through
 * RefreshPage, which limits movement, records CurPage and highlights the matching tab. The guide
 * closes from the close button, from a drag past page 3, or from a forward stop on page 3. Closing
 * marks the guide done, discards the instance and opens the battle-ready screen.
 */
using UnityEngine;

class GuidePanel : UIbase
{
    public GameObject DragBtn;
    public Transform PageList;

    private Transform GameObj_tab;
    private GameObject CloseButton;
    private static GuidePanel sInstance;
    private LoopTableScreen mLoopTableScreen;
    private GameObject SelectBtn;
    private int CurPage;
    private GameObject SelectPage;

    public static GuidePanel Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new GuidePanel();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Returns true until CloseUI sets GuideSteps to 1.
    /// </summary>
    public static bool CheckIsFirstLogin()
    {
        return LocalDataManager.GuideSteps < 1;
    }

    public override void Init()
    {
        base.Init();

        Transform tMainBg = m_gameobj.transform;
        DragBtn = tMainBg.FindChild("DragBtn").gameObject;
        PageList = tMainBg.FindChild("ScrollView/PageList");
        CloseButton = tMainBg.FindChild("CloseButton").gameObject;
        UIEventListener.Get(CloseButton).onClick = (GameObject obj) =>
        {
            CloseUI();
        };
        UIEventListener.Get(DragBtn).onClick = DragBtnClick;
        GameObj_tab = tMainBg.FindChild("GameObj_tab");
        SelectBtn = null;
        SelectPage = null;

        MyTableNew tab = PageList.gameObject.AddComponent<MyTableNew>();
        tab.direction = MyTableNew.Direction.Centre;
        tab.vdirection = MyTableNew.VDirection.Left;
        tab.columns = 5;

        mLoopTableScreen = tMainBg.FindChild("ScrollView").gameObject.AddComponent<LoopTableScreen>();
        mLoopTableScreen.uiw = tMainBg.FindChild("ScrollView/UIWidget").GetComponent<UIWidget>();
        mLoopTableScreen.childs = PageList;
        mLoopTableScreen.testMoveBox = DragBtn.GetComponent<BoxCollider>();
        mLoopTableScreen.OpenGoNextSpeed = 0.2f;
        mLoopTableScreen.OpenGuanXinSpeed = 40f;
        mLoopTableScreen.  del = 0.8f;
        mLoopTableScreen.tLocalCenter = tMainBg.FindChild("Login_Bg");
        mLoopTableScreen.minvv = 0.2f;
        mLoopTableScreen.onRefreshCenter = RefreshPage;
        mLoopTableScreen.onStopMovingFun = onStopMovingFun;
        mLoopTableScreen.starid = 1;
        mLoopTableScreen.SetStarCenter();

        for (int i = 0, imax = GameObj_tab.childCount; i < imax; i++)
        {
            SetPageBtn(GameObj_tab.GetChild(i), i + 1);
        }
    }

    public void onStopMovingFun(bool isAdd)
    {
        // A forward stop while already on the last page, page 3, ends the guide.
        if(isAdd&&CurPage==3)
        {
            CloseUI();
        }
    }

    public void RefreshPage(Transform tf, int page)
    {
        // Forward movement is allowed only below page 3 and backward movement only above page 1.
        // The tab for page p is child p - 1.
        mLoopTableScreen.CanAddMove = page < 3;
        mLoopTableScreen.CanDelMove = page > 1;
        ShowPage(page);
        GameObject go = GameObj_tab.GetChild(page - 1).gameObject;
        RefreshPageBtn(go);
    }

    private void RefreshPageBtn(GameObject newbtn)
    {
        // The previous tab has its UnSeleted child hidden and becomes clickable again. The new tab
        // shows that child and has its collider disabled, so it cannot be clicked while selected.
        if (SelectBtn != null)
        {
            SelectBtn.transform.FindChild("UnSeleted").gameObject.SetActive(false);
            SelectBtn.GetComponent<BoxCollider>().enabled = true;
        }

        newbtn.transform.FindChild("UnSeleted").gameObject.SetActive(true);
        newbtn.GetComponent<BoxCollider>().enabled = false;
        SelectBtn = newbtn;
    }

    public void ShowUI()
    {
        ShowUI(GamePanelResName.GuidePanel);
        GameObject go = GameObj_tab.GetChild(0).gameObject;
        // Invokes the first tab's click handler, which moves the loop screen to page 1.
        UIEventListener.Get(go).onClick(go);
       
    }

    public override void CloseUI()
    {
        base.CloseUI();
        // Setting GuideSteps makes CheckIsFirstLogin return false. Clearing sInstance lets
        // Instance build a new panel after this object is destroyed.
        LocalDataManager.GuideSteps = 1;
        sInstance = null;
        GameObject.Destroy(m_gameobj);

        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.BattleReady, BattleReadyOpenType.Login);
    }


    private void DragBtnClick(GameObject obj)
    {
        // Example: on page 2 this goes to page 3 and invokes the third tab's handler. On page 3
        // the next value is 4, so the guide closes.
        int a = CurPage + 1;
        if (a > 3)
        {
            CloseUI();
        }
        else
        {
            mLoopTableScreen.GotoPos(a);
            int c = a - 1;
            if (c < GameObj_tab.childCount && c >= 0)
            {
                GameObject go = GameObj_tab.GetChild(c).gameObject;
                UIEventListener.Get(go).onClick(go);
            }

        }
       
    }

    private void SetPageBtn(Transform btn, int page)
    {
        UIEventListener.Get(btn.gameObject).onClick = (GameObject obj) =>
        {
            mLoopTableScreen.GotoPos(page);
        };
    }

    private void ShowPage(int page)
    {
        if (CurPage == page) return;
        CurPage = page;
    }
}
