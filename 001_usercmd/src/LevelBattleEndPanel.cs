/*
 * End-of-battle result panel. ShowUI reads the stored end-room message and shows a win, middle or
 * lose box chosen from the player's rank and the battle mode. It wires the background click to the
 * level change panel or to game over, depending on whether level or score changed. It then bumps
 * the play count and requests fresh user details.
 */
using UnityEngine;
using usercmd;


class LevelBattleEndPanel : UIbase
{
    bool _IsWin = false;
    Transform _skipButton;
    Transform _BG;
    Transform _LoseBox;
    Transform _WinBox;
    Transform _WinBox1;
    UILabel _Title;

    public LevelBattleEndPanel()
    {
    }

    public override void Init()
    {
        base.Init();

        _skipButton = m_gameobj.transform.FindChild("LowerRight/skipButton");
        _BG = m_gameobj.transform.FindChild("BG");
        _LoseBox = m_gameobj.transform.FindChild("LoseBox");
        _WinBox = m_gameobj.transform.FindChild("WinBox");
        _WinBox1 = m_gameobj.transform.FindChild("WinBox1");
        _Title = m_gameobj.transform.FindChild("Title").GetComponent<UILabel>();

        UIEventListener.Get(_skipButton.gameObject).onClick = (GameObject btn) =>
        {
            CloseUI();
            UIManager.Instance.ShowUI(GamePanelResName.GameOver, null);
        };
    }

    void ShowLevelInfo(MsgEndRoom msg)
    {
        // All three boxes start hidden, so only the one chosen below appears.
        _LoseBox.gameObject.SetActive(false);
        _WinBox.gameObject.SetActive(false);
        _WinBox1.gameObject.SetActive(false);

        string strTitli = string.Empty;
        string str = string.Empty;

        Transform youTransform;
        var model = BattleDataModel.Instance;
        // In team mode, rank 0 or 1 counts as a win. In other modes, rank 0–3 uses the win box,
        // 4–7 the second box and 8 or more the lose box. For example, rank 5 shows the second box
        // labelled with place 5.
        if (model.m_intBattleMode == BattleType.TEAM)
        {
            strTitli = "团战模式";
            if (msg.UserSelf.Rank < 2)
            {
                str = "胜利";
                youTransform = _WinBox;
            }
            else
            {
                str = "失败";
                youTransform = _LoseBox;
            }
        }
        else
        {
            if (msg.UserSelf.Rank < 4)
            {
                strTitli = "技艺超群！恭喜你获得了";
                youTransform = _WinBox;
            }
            else if (msg.UserSelf.Rank < 8)
            {
                strTitli = "再接再厉！你获得了";
                youTransform = _WinBox1;
            }
            else
            {
                strTitli = "很遗憾，你获得了";
                youTransform = _LoseBox;
            }
            str = string.Format("第{0}名", msg.UserSelf.Rank);
        }
        _Title.text = strTitli;
        youTransform.gameObject.SetActive(true);

        var tempTr = youTransform.FindChild("LvLabel");

        tempTr.GetComponent<UILabel>().text = str;
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        uint lv = 1;
        uint scores = 0;
        // The previous level and score are read before the detail request at the end, so they
        // still hold the values from before this battle. With no data they default to level 1 and
        // score 0.
        var retDetailInfo = UserInfoModel.Instance.m_retDetailInfo;
        if (retDetailInfo != null)
        {
            lv = retDetailInfo.Level;
            scores = retDetailInfo.Scores;
        }

        var data = BattleDataModel.Instance.m_msgEndRoom;
        // Without an end-room message, the panel closes at once and opens game over.
        if (data == null)
        {
            CloseUI();
            UIManager.Instance.ShowUI(GamePanelResName.GameOver, null);
            return;
        }

        ShowLevelInfo(data);
        // Packs level and score into one number so a single comparison detects any change: level 3
        // with 250 points gives 300250. This orders by level first while scores stay below 100000.
        // A larger new value tells LevelGoUpPanel the rank rose.
        uint lastData = lv * 100000 + scores;
        uint curData = data.UserSelf.Level * 100000 + data.UserSelf.Scores;
        if (lastData != curData)
        {
            UIEventListener.Get(_BG.gameObject).onClick = (GameObject btn) =>
                {
                    CloseUI();

                    LevelGoUpPanel.Instance.ShowUI(data.UserSelf.Level,
                                                        data.UserSelf.Scores, curData > lastData);
                };
        }
        else
        {
            UIEventListener.Get(_BG.gameObject).onClick = (GameObject btn) =>
                {
                    CloseUI();
                    UIManager.Instance.ShowUI(GamePanelResName.GameOver, null);
                };
        }

        //为了排行榜更新同步刷新
        UserInfoModel.Instance.PlayNum++;
        UserInfoModel.Instance.ReqUserDetailInfoData();
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }
}
