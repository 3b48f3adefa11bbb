/*
 * Singleton help popup showing the star up and down rules for a rank level read from GradesConfig.
 * Closing destroys it and clears the instance.
 */
using System;
using UnityEngine;


class LevelHelpPanel : UIbase
{

    UILabel _CurLabel;

    UILabel _StarLabel;
    UILabel _StarLabel1;

    private static LevelHelpPanel sInstance;
    public LevelHelpPanel()
    {
    }

    public static LevelHelpPanel Instance
    {
        get { return sInstance ?? (sInstance = new LevelHelpPanel()); }
    }

    public override void Init()
    {
        base.Init();

        Transform m_btnClose = m_gameobj.transform.FindChild("Button_OFF");
        UIEventListener.Get(m_btnClose.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
        };

        _CurLabel = m_gameobj.transform.FindChild("text/CurLabel").GetComponent<UILabel>();
        _StarLabel = m_gameobj.transform.FindChild("text/StarLabel").GetComponent<UILabel>();
        _StarLabel1 = m_gameobj.transform.FindChild("text/StarLabel1").GetComponent<UILabel>();
    }

    public void ShowUI(uint lv)
    {
        ShowUI(GamePanelResName.LevelHelpPanel);
        // Level 0 uses the config for level 1.
        if (lv == 0)
        {
            lv = 1;
        }
        GradesConfig cfg = GradesConfig.Get(lv);

        _CurLabel.text = string.Format("当前段位 （{0}） 升降星规则：", cfg.GradesName);

        // freerank is split on commas. Its first entry is the top-rank threshold for gaining a
        // star, and the second is the rank below which one is lost, so "3,8" yields both
        // sentences. teamrank only decides whether the fixed team-mode win and loss lines appear.
        var walkingApr = cfg.freerank.Split(',');
        var dowApr = cfg.teamrank.Split(',');

        if (walkingApr.Length > 0)
        {
            _StarLabel.text = "1.在自由模式中排名前" + walkingApr[0] + ",加1星";
        }
        if (walkingApr.Length > 1)
        {
            _StarLabel.text += ";排名低于" + walkingApr[1] + ",减1星";
        }

        if (dowApr.Length > 0)
        {
            _StarLabel1.text = "2.在团战模式中胜利,加1星";
        }
        if (dowApr.Length > 1)
        {
            _StarLabel1.text += ";失败,减1星";
        }


    }

    public override void CloseUI()
    {
        base.CloseUI();
        sInstance = null;

        GameObject.Destroy(m_gameobj);
    }
}
