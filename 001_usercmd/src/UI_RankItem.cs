/*
 * Base row type for the results list. setObj hands the row object to ItemBase and then binds each
 * named child widget through a new OPLogicBase rooted at that object. Subclasses such as
 * PlayerRankItem can therefore use the fields right after base.setObj returns.
 */
using UnityEngine;

public class UI_RankItem : ItemBase
{
    public int m_index;

    public UISprite Sprite_OtherBG;
    public UILabel Label_Ranking;
    public UILabel Label_Name;
    public UILabel Label_Kill;
    public UILabel Label_Died;
    public UILabel Label_Help;
    public UILabel Label_Token;
    public UISprite Sprite_Position;
    public UILabel Label_Position;

    public UI_RankItem() { }

    public override void setObj(GameObject obj)
    {
        base.setObj(obj);
        Bind();
    }

    /// <summary>
    /// Used to bind property of UI to variable in code.
    /// </summary> 
    public void Bind()
    {
        // A fresh OPLogicBase is rooted at each row's own object, because every clone carries the
        // same child names.
        _OPLogicBase = new OPLogicBase();
        _OPLogicBase.SetPanelRoot(_obj);

        Sprite_OtherBG = _OPLogicBase.GetGameObject("Sprite_OtherBG").GetComponent<UISprite>();
        Label_Ranking = _OPLogicBase.GetGameObject("Label_Ranking").GetComponent<UILabel>();
        Label_Name = _OPLogicBase.GetGameObject("Label_Name").GetComponent<UILabel>();
        Label_Kill = _OPLogicBase.GetGameObject("Label_Kill").GetComponent<UILabel>();
        Label_Help = _OPLogicBase.GetGameObject("Label_Help").GetComponent<UILabel>();
        Label_Died = _OPLogicBase.GetGameObject("Label_Died").GetComponent<UILabel>();
        Label_Token = _OPLogicBase.GetGameObject("Label_Token").GetComponent<UILabel>();
        Sprite_Position = _OPLogicBase.GetGameObject("Sprite_Position").GetComponent<UISprite>();
        Label_Position = _OPLogicBase.GetGameObject("Label_Position").GetComponent<UILabel>();
    }

    public void Setindex(int index)
    {
        m_index = index;
    }
}
