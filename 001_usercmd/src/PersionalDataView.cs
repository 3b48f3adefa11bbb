/*
 * Fills the data page of a profile: Show requests the user's detail record, and the reply callback
 * writes the money and play counters, the avatar, the location and the rank widget. The static
 * ShowLevelInfo methods draw a rank on any widget with StarTxt, StarList, LvSprite and LvlLabel
 * children, as either a star row or a plain score.
 */
using System;
using usercmd;
using UnityEngine;

/// <summary>
/// 个人信息中数据page界面
/// </summary>
class PersionalDataView : UIBaseView
{
    private UILabel _labelGold;
    private UILabel _labelRound;
    private UILabel _labelChampion;
    private UILabel _labelKiller;
    private UILabel _labelDead;
    private UITexture _icon;
    private UILabel _labelSoul;

    private CountryAndCityItem _countryItem;

    private Transform _levelInfoBtn;

    private Transform _stars;
    protected override void InitView()
    {
        base.InitView();
        _labelGold = _opLogicBase.GetComponent<UILabel>("Label_gold");
        _labelSoul = _opLogicBase.GetComponent<UILabel>("Label_Soulnum");
        _labelRound = _opLogicBase.GetComponent<UILabel>("Label_Round");
        _labelChampion = _opLogicBase.GetComponent<UILabel>("Label_Champion");
        _labelKiller = _opLogicBase.GetComponent<UILabel>("Label_Kill");
        _labelDead = _opLogicBase.GetComponent<UILabel>("Label_Died");
        _icon = _opLogicBase.GetComponent<UITexture>("Texture_ProfileImages");
        _countryItem = new CountryAndCityItem();
        _countryItem.Set(_opLogicBase.GetComponent<UISprite>("Sprite_Position"), _opLogicBase.GetComponent<UILabel>("Label_Positionl"));
        _levelInfoBtn = DisplayObject.transform.FindChild("LevelInfoBtn");
        _stars = _levelInfoBtn.FindChild("StarList");
    }
    
    //请求数据
    public override void Show(object arg = null)
    {
        base.Show(arg);
        DisplayObject.SetActive(true);
        Action<RetDetailInfo> OnReqPersionalDataBack = delegate( RetDetailInfo value )
        {

            _labelGold.text = value.Money.ToString();
            _labelSoul.text = value.SoulNum.ToString();
            _labelRound.text = value.PlayNum.ToString();
            _labelChampion.text = value.FirstNum.ToString();
            _labelKiller.text = value.KillNum.ToString();
            _labelDead.text = value.DeadNum.ToString();
            _icon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(value.Icon, UserIconType.Big);

            // A zero location is replaced with a fixed default before it is split.
            if (value.Location == 0)
            {
                value.Location = 10223647;
            }
            // The high 16 bits go to Rend first and the low 16 bits second; 0x00030005 gives 3 and
            // 5.
            _countryItem.Rend(value.Location >> 16, value.Location & 0xFFFF);

            _levelInfoBtn.gameObject.SetActive(true);
            ShowLevelInfo(value.Level, _levelInfoBtn, value.Scores);

            _stars.GetComponent<UIGrid>().Reposition();
            // The layout component is added and set up only the first time; later replies reuse it
            // and just reposition.
            MyTableNew mtb = _levelInfoBtn.GetComponent<MyTableNew>();
            if (mtb == null)
            {
                mtb = _levelInfoBtn.gameObject.AddComponent<MyTableNew>();
                mtb.direction = MyTableNew.Direction.Centre;
                mtb.vdirection = MyTableNew.VDirection.Centre;
                mtb.columns = 20;
            }
            mtb.Reposition();

            // Assigning onClick replaces the previous handler, so repeated replies do not stack
            // clicks; the handler opens the level panel with this reply's level and scores.
            UIEventListener.Get(_levelInfoBtn.gameObject).onClick = delegate(GameObject btn)
            {
                Singleton<UIManager>.Instance.ShowUI(GamePanelResName.LevelPanel,value.Level,value.Scores);
            };         

        };

        ulong uid = ulong.Parse(arg.ToString());
        Singleton<PersionalDataModel>.Instance.ReqPersionalData(uid, OnReqPersionalDataBack);
    }

    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        DisplayObject.SetActive(false);
    }

 

    public static void ShowLevelInfo(GradesConfig grd, Transform root, uint num)
    {
        if (grd == null)
        {
            return ;
        }
        Transform scoreTrans = root.FindChild("StarTxt");
        Transform startrans = root.FindChild("StarList");
        Transform icon = root.FindChild("LvSprite");
        Transform label = root.FindChild("LvlLabel");
        uint level = grd.Level;
        icon.GetComponent<UISprite>().spriteName = grd.Iocn;
        label.GetComponent<UILabel>().text = grd.GradesName;
        // Grades from 12 up share one title and show their tier in the sub-label: level 14 shows
        // 14 - 12 + 1 = 3.
        if (level < 12)
        {
            label.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            label.GetComponent<UILabel>().text = "超神      段";
            Transform sublabel = label.GetChild(0);
            sublabel.gameObject.SetActive(true);
            sublabel.GetComponent<UILabel>().text = (level - 12 + 1).ToString();

        }
        // Above grade 12, adds each lower grade's max score plus one, from level - 1 down to 12;
        // for level 14 it adds grade 13's and grade 12's, so num becomes a running total.
        while (level-- > 12)
        {
            num += (uint)(GradesConfig.Get(level).Maxscore + 1);
        }
        // Grades from 12 up, or more than 7 points, show the number; otherwise stars, e.g. grade 5
        // with 3 points and max score 5 lights 3 of 5 stars.
        if (grd.Level > 11 || num > 7)
        {
            scoreTrans.gameObject.SetActive(true);
            startrans.gameObject.SetActive(false);
            scoreTrans.FindChild("ScoresLabe").GetComponent<UILabel>().text = num.ToString();
        }
        else
        {
            scoreTrans.gameObject.SetActive(false);
            startrans.gameObject.SetActive(true);
            ShowStarNum(num, startrans, grd.Maxscore);
        }
    }

    public static void ShowLevelInfo(uint lv, Transform root, uint num)
    {
        // Level 0 is raised to 1 before the grade lookup.
        if (lv < 1)
        {
            lv = 1;
        }

        ShowLevelInfo(GradesConfig.Get(lv), root, num);
    }

    private static void ShowStarNum(uint num, Transform StarList, int max)
    {
        // Clones the first star until the row has max children, hides children past max, then
        // shows the first max and enables sprites only below num; a row of 7 with max 5 and num 2
        // hides stars 5 and 6 and lights 0 and 1. The row needs at least one child to clone.
        Transform sample = StarList.GetChild(0);
        int n = StarList.childCount;
        for (; n < max; ++n)
        {
            Transform newStar = GameObject.Instantiate(sample) as Transform;
            newStar.parent = StarList;
        }
        while (n > max)
        {
            StarList.GetChild(--n).gameObject.SetActive(false);
        }
        for (int i = 0; i < max; ++i)
        {
            StarList.GetChild(i).gameObject.SetActive(true);
            StarList.GetChild(i).GetComponent<UISprite>().enabled = i < num;
        }
    }
}
