/*
 * Binds named widgets for the player-info popup and for the rows of the match-record list.
 * UI_RecordRankItem, once given its GameObject, creates an OPLogicBase rooted there and looks up
 * five labels. RecordRankItem builds on that to make the row active, fill the labels from one
 * match entry and destroy the row's object on teardown. Pop_UserInfoPanel only resolves references
 * in Init.
 */
using UnityEngine;
using usercmd;


public class RecordRankItem : UI_RecordRankItem
{

    usercmd.RetMatchList.MatchData _matchData;


    public RecordRankItem()
    {
    }



    /// <summary>
    /// base.setObj runs Bind, so _OPLogicBase exists by the time the row is activated.
    /// </summary>
    public override void  setObj(GameObject obj)
    {
        base.setObj(obj);
        _OPLogicBase.m_gameObj.SetActive(true);
    }

    /// <summary>
    /// Keeps the entry and writes its name and four numeric fields as text; the labels must already
    /// be bound through setObj.
    /// </summary>
    public void SetData(usercmd.RetMatchList.MatchData value)
    {
        _matchData = value;
        Label_name.text=_matchData.NickName;
        Label_ranking.text=_matchData.Rank.ToString();
        Label_kill.text = _matchData.KillNum.ToString();
        Label_died.text = _matchData.DeadNum.ToString();
        Label_money.text = _matchData.Money.ToString();

    }
    /// <summary>
    /// Detaches the row from its parent before DestroyImmediate and clears both references, so a
    /// repeated Destroy skips this block.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        _matchData = null;
        if (_OPLogicBase != null && _OPLogicBase.m_gameObj != null)
        {
            _OPLogicBase.m_gameObj.transform.parent = null;
            GameObject.DestroyImmediate(_OPLogicBase.m_gameObj);
            _OPLogicBase.m_gameObj = null;
            _OPLogicBase = null;
        }
    }

    
}

public class Pop_UserInfoPanel : UIbase
{
    public GameObject GameObj_Common;

    public GameObject Button_GameRecord;
    public GameObject Button_PersonalData;

    public GameObject GameObj_UserInfoView;

    public UITexture Texture_ProfileImages;
    public GameObject Button_SetPicture;

    public UISprite Sprite_Position;
    public UILabel Label_Positionl;

    public UILabel Label_Tabel;
    public UILabel Label_Liek;
    public UILabel Label_Round;
    public UILabel Label_Champion;
    public UILabel Label_Kill;
    public UILabel Label_Died;

    public GameObject GameObj_MatchRankView;

    public UIGrid Grid_RankList;
    public GameObject UI_RecordRankItem;

    //灵魂数
    public UILabel _labelSoul;
    #region 业务逻辑

    /// <summary>
    /// The root is taken from _OPLogicBase only when m_gameobj is unset. Each lookup expects the
    /// named child to exist, and most also expect it to carry the widget component.
    /// </summary>
    public override void Init()
    {
        if (m_gameobj == null)
        {
            m_gameobj = _OPLogicBase.m_gameObj;
        }
        GameObj_Common = _OPLogicBase.GetGameObject(@"GameObj_Common");
        Button_GameRecord = _OPLogicBase.GetGameObject(@"Button_GameRecord");
        Button_PersonalData = _OPLogicBase.GetGameObject(@"Button_PersonalData");
        GameObj_UserInfoView = _OPLogicBase.GetGameObject(@"GameObj_UserInfoView");
        Texture_ProfileImages = _OPLogicBase.GetGameObject(@"Texture_ProfileImages").GetComponent<UITexture>();
        Button_SetPicture = _OPLogicBase.GetGameObject(@"Button_SetPicture");
        Sprite_Position = _OPLogicBase.GetGameObject(@"Sprite_Position").GetComponent<UISprite>();
        Label_Positionl = _OPLogicBase.GetGameObject(@"Label_Positionl").GetComponent<UILabel>();
        Label_Tabel = _OPLogicBase.GetGameObject(@"Label_Tabel").GetComponent<UILabel>();
        Label_Liek = _OPLogicBase.GetGameObject(@"Label_Liek").GetComponent<UILabel>();
        Label_Round = _OPLogicBase.GetGameObject(@"Label_Round").GetComponent<UILabel>();
        Label_Champion = _OPLogicBase.GetGameObject(@"Label_Champion").GetComponent<UILabel>();
        Label_Kill = _OPLogicBase.GetGameObject(@"Label_Kill").GetComponent<UILabel>();
        Label_Died = _OPLogicBase.GetGameObject(@"Label_Died").GetComponent<UILabel>();
        GameObj_MatchRankView = _OPLogicBase.GetGameObject(@"GameObj_MatchRankView");
        Grid_RankList = _OPLogicBase.GetGameObject(@"Grid_RankList").GetComponent<UIGrid>();
        UI_RecordRankItem = _OPLogicBase.GetGameObject(@"UI_RecordRankItem");

        // The soul-count label is found under the child name Label_Soulnum.
        _labelSoul = _OPLogicBase.GetGameObject(@"Label_Soulnum").GetComponent<UILabel>();

    }

    #endregion
}


/// <summary>
/// UI_RecordRankItem, GAMEOBJECT
/// </summary>
public class UI_RecordRankItem : ItemBase
{
    public int m_index;
  
    //文本
	    public UILabel Label_name;
        public UILabel Label_ranking;
        public UILabel Label_kill;
        public UILabel Label_died;
        public UILabel Label_money;

    public override void setObj(GameObject obj)
    {
        base.setObj(obj);
        Bind();
    }
    /// <summary>
    /// Creates a fresh OPLogicBase rooted at _obj, replacing any earlier one, and looks up the five
    /// labels under it by name.
    /// </summary>
    public void Bind()
    {
        _OPLogicBase = new OPLogicBase();
        _OPLogicBase.SetPanelRoot(_obj);

		Label_name = _OPLogicBase.GetGameObject("Label_name").GetComponent<UILabel>();
		Label_ranking = _OPLogicBase.GetGameObject("Label_ranking").GetComponent<UILabel>();
		Label_kill = _OPLogicBase.GetGameObject("Label_kill").GetComponent<UILabel>();
		Label_died = _OPLogicBase.GetGameObject("Label_died").GetComponent<UILabel>();
		Label_money = _OPLogicBase.GetGameObject("Label_money").GetComponent<UILabel>();

    }

    public void Setindex(int index)
    {
        m_index = index;
    }
}
