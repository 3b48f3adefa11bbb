/*
 * Singleton popup that closes when its background is clicked. Closing destroys its object, runs
 * the callback given to ShowUI and clears the instance, so the next access builds a new panel.
 */
using System;
using UnityEngine;


class DonePanel : UIbase
{

    private static DonePanel sInstance;
    private Action _Closefun = null;

    public DonePanel() { }

    public static DonePanel Instance
    {
        get { return sInstance ?? (sInstance = new DonePanel()); }
    }

    public override void Init()
    {
        base.Init();


        Transform m_btnClose = m_gameobj.transform.FindChild("Sprite_FuzzyBG");
        UIEventListener.Get(m_btnClose.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
        };
    }

    public void ShowUI(Action closefun)
    {
        ShowUI(GamePanelResName.DonePanel);
        // Stored after the base ShowUI call. CloseUI invokes it, and null means no callback.
        _Closefun = closefun;
    }

    public override void CloseUI()
    {
        base.CloseUI();
        GameObject.Destroy(m_gameobj);
        if (_Closefun != null)
        {
            _Closefun();
        }
        sInstance = null;
    }
}
