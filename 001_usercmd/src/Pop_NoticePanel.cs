/*
 * Base notice popup that looks up the content label and confirm button; the two subclasses set its
 * texts and button handler.
 */
using UnityEngine;

public class Pop_NoticePanel : UIbase
{
    public UILabel Label_NoticeContent;
    public GameObject Button_Land;
    public Pop_NoticePanel()
    {

    }
    public override void Init()
    {
        if (m_gameobj == null)
        {
            m_gameobj = _OPLogicBase.m_gameObj;
        }
        Label_NoticeContent = _OPLogicBase.GetGameObject("Label_NoticeContent").GetComponent<UILabel>();
        Button_Land = _OPLogicBase.GetGameObject("Button_Land");

    }
}
