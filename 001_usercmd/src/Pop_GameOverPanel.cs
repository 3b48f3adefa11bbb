/*
 * Binds the results screen's one-more button, rank grid and row template by name, and m_gameobj
 * falls back to the logic root when unset. GameOverPanel clones the template for each row.
 */
using UnityEngine;

public class Pop_GameOverPanel : UIbase
{
    public GameObject Button_OneMore;
    public UIGrid Grid_RankList;
    public GameObject UI_RankItem;

    public Pop_GameOverPanel() { }

    public override void Init()
    {
        if (m_gameobj == null) m_gameobj = _OPLogicBase.m_gameObj;
        Button_OneMore = _OPLogicBase.GetGameObject("Button_OneMore");
        Grid_RankList = _OPLogicBase.GetGameObject("Grid_RankList").GetComponent<UIGrid>();
        UI_RankItem = _OPLogicBase.GetGameObject("UI_RankItem");
    }
}
