/*
 * Binds every widget of the shop panel from the prefab hierarchy by child name, so a subclass such
 * as the shop manager can wire handlers and fill content after calling base.Init. The fields fall
 * into groups: the category tabs and scrolling grid, a detail popup, an exchange confirmation
 * popup, the per-item operation menu with the 3D preview texture and currency labels, a purchase
 * success effect, a get popup, a loading cover and a no-result label. Init resolves them all in
 * one pass, so a missing name or component fails here rather than later inside a click handler.
 */
using UnityEngine;

public class Pop_ShopPanel : UIbase
{
    public GameObject GameObj_Common;
    public GameObject Button_Equip;
    public GameObject Button_Bomb;
    public UIPlayTween PlayTween_Show;
    public UIScrollView ScrollView_Show;
    public UIGrid Grid_Show;
    public GameObject Button_Close;

    public GameObject GameObj_Detail;
    public UISprite Sprite_DetailIcon;
    public UILabel Label_DetailName;
    public UILabel Label_DetailIns;

    public GameObject GameObj_Exchange;
    public UISprite Sprite_ExchangeIcon;
    public UILabel Label_ExchangeName;
    public UILabel Label_ExchangeMoney;
    public GameObject Button_ExchangeClose;
    public GameObject Button_ExchangeBG;
    public GameObject Button_ExchangeSure;
    public UISprite Sprite_Consume;

    public GameObject GameObj_OperMenu;
    public GameObject Button_Exchange;
    public GameObject Button_Detail;
    public GameObject Button_DetailBG;
    /// <summary>
    /// Template object; the shop manager clones it for each grid cell rather than showing it
    /// directly.
    /// </summary>
    public GameObject Page_Show;
    public UITexture Texture_Show;
    public UILabel Label_CaiDou;
    public UILabel Label_Bang;
    public GameObject GameObj_OperPos;
    public GameObject Button_OperClose;
    /// <summary>
    /// Category filter; the shop manager treats its first entry as show everything.
    /// </summary>
    public UIPopupList Popup_Filter;

    public GameObject GameObj_Success;

    public GameObject GameObj_Get;
    public GameObject Button_GetSure;
    public GameObject Button_GetClose;
    public GameObject Button_GetBG;
    /// <summary>
    /// Second way into the share panel: the shop manager wires it to the same handler as
    /// Button_GetSure.
    /// </summary>
    public GameObject Button_paopao;

    public GameObject GameObj_loading;

    public UILabel Label_NoFind;

    public override void Init()
    {
        // Falls back to the lookup helper's root object only when no root was assigned before
        // Init, so a preset root is kept.
        if (m_gameobj == null)
        {
            m_gameobj = _OPLogicBase.m_gameObj;
        }
        GameObj_Common = _OPLogicBase.GetGameObject("GameObj_Common");
        Button_Equip = _OPLogicBase.GetGameObject("Button_Equip");
        Button_Bomb = _OPLogicBase.GetGameObject("Button_Bomb");
        // Components are fetched once here; each GetComponent call assumes the named child carries
        // that component type.
        PlayTween_Show = _OPLogicBase.GetGameObject("PlayTween_Show").GetComponent<UIPlayTween>();
        Grid_Show = _OPLogicBase.GetGameObject("Grid_Show").GetComponent<UIGrid>();
        ScrollView_Show = _OPLogicBase.GetGameObject("ScrollView_Show").GetComponent<UIScrollView>();
        Button_Close = _OPLogicBase.GetGameObject("Button_Close");
        Button_paopao = _OPLogicBase.GetGameObject("Button_paopao");

        GameObj_Detail = _OPLogicBase.GetGameObject("GameObj_Detail");
        Sprite_DetailIcon = _OPLogicBase.GetGameObject("Sprite_DetailIcon").GetComponent<UISprite>();
        Label_DetailName = _OPLogicBase.GetGameObject("Label_DetailName").GetComponent<UILabel>();
        Label_DetailIns = _OPLogicBase.GetGameObject("Label_DetailIns").GetComponent<UILabel>();

        GameObj_Exchange = _OPLogicBase.GetGameObject("GameObj_Exchange");
        Sprite_ExchangeIcon = _OPLogicBase.GetGameObject("Sprite_ExchangeIcon").GetComponent<UISprite>();
        Label_ExchangeName = _OPLogicBase.GetGameObject("Label_ExchangeName").GetComponent<UILabel>();
        Label_ExchangeMoney = _OPLogicBase.GetGameObject("Label_ExchangeMoney").GetComponent<UILabel>();
        Button_ExchangeClose = _OPLogicBase.GetGameObject("Button_ExchangeClose");
        Button_ExchangeSure = _OPLogicBase.GetGameObject("Button_ExchangeSure");
        Button_ExchangeBG = _OPLogicBase.GetGameObject("Button_ExchangeBG");
        Sprite_Consume = _OPLogicBase.GetGameObject("Sprite_Consume").GetComponent<UISprite>();

        GameObj_OperMenu = _OPLogicBase.GetGameObject("GameObj_OperMenu");
        Button_Exchange = _OPLogicBase.GetGameObject("Button_Exchange");
        Button_Detail = _OPLogicBase.GetGameObject("Button_Detail");
        Button_DetailBG = _OPLogicBase.GetGameObject("Button_DetailBG");
        // Kept as a plain GameObject because the shop manager only clones it, and CreateShowItem
        // returns null when this lookup fails.
        Page_Show = _OPLogicBase.GetGameObject("Page_Show");
        Texture_Show = _OPLogicBase.GetGameObject("Texture_Show").GetComponent<UITexture>();
        Label_CaiDou = _OPLogicBase.GetGameObject("Label_CaiDou").GetComponent<UILabel>();
        Label_Bang = _OPLogicBase.GetGameObject("Label_Bang").GetComponent<UILabel>();
        GameObj_OperPos = _OPLogicBase.GetGameObject("GameObj_OperPos");
        Button_OperClose = _OPLogicBase.GetGameObject("Button_OperClose");
        Popup_Filter = _OPLogicBase.GetGameObject("Popup_Filter").GetComponent<UIPopupList>();

        GameObj_Success = _OPLogicBase.GetGameObject("GameObj_Success");
        GameObj_Get = _OPLogicBase.GetGameObject("GameObj_Get");
        Button_GetSure = _OPLogicBase.GetGameObject("Button_GetSure");
        Button_GetClose = _OPLogicBase.GetGameObject("Button_GetClose");
        Button_GetBG = _OPLogicBase.GetGameObject("Button_GetBG");
        Label_NoFind = _OPLogicBase.GetGameObject("Label_NoFind").GetComponent<UILabel>();
        GameObj_loading = _OPLogicBase.GetGameObject("GameObj_loading");
    }
}
