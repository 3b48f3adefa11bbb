/*
 * Item-cell view that, after its base view is set up, builds a lookup helper rooted at its display
 * object and binds its labels, sprites and state objects by child name; Setindex only records an
 * index.
 */
using UnityEngine;

public class Page_Show : UIBaseView
{
    public int m_index;

    public UILabel Label_money;
    public UILabel Label_Time;
    public UISprite Sprite_Icon;
    public UILabel Label_name;
    public UISprite Sprite_consumeIcon;
    public GameObject GameObj_Act;
    public GameObject GameObj_Free;
    public GameObject GameObj_Use;

    /// <summary>
    /// Runs after the base setup so DisplayObject is available as the search root; each
    /// GetComponent call needs the named child to exist and carry that component.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        _opLogicBase = new OPLogicBase();
        _opLogicBase.SetPanelRoot(DisplayObject);

        Label_money = _opLogicBase.GetGameObject("Label_money").GetComponent<UILabel>();
        Label_Time = _opLogicBase.GetGameObject("Label_Time").GetComponent<UILabel>();
        Sprite_Icon = _opLogicBase.GetGameObject("Sprite_Icon").GetComponent<UISprite>();
        Label_name = _opLogicBase.GetGameObject("Label_name").GetComponent<UILabel>();
        Sprite_consumeIcon = _opLogicBase.GetGameObject("Sprite_consumeIcon").GetComponent<UISprite>();
        GameObj_Act = _opLogicBase.GetGameObject("GameObj_Act");
        GameObj_Free = _opLogicBase.GetGameObject("GameObj_Free");
        GameObj_Use = _opLogicBase.GetGameObject("GameObj_Use");
    }

    public void Setindex(int index)
    {
        m_index = index;
    }
}
