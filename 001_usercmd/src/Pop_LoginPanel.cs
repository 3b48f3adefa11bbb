/*
 * Base login panel that looks up its buttons, name input and server label by name through
 * _OPLogicBase; subclasses such as LoginPanel call this Init before using these fields.
 */
using UnityEngine;

public class Pop_LoginPanel : UIbase
{
    public GameObject Button_Land;
    public GameObject Button_account; //设置
    public UIInput Input_account;
    public GameObject Button_Random;
    public GameObject Button_SelectServerPopupList;
    public UILabel Label_Server;
    public GameObject Button_UserInfo;      //// 用户中心

    public override void Init()
    {
        // Falls back to _OPLogicBase's object when no root object has been set.
        if (m_gameobj == null)
        {
            m_gameobj = _OPLogicBase.m_gameObj;
        }
        Button_Land = _OPLogicBase.GetGameObject("Button_Land");
        Button_account = _OPLogicBase.GetGameObject("Button_account");
        Input_account = _OPLogicBase.GetGameObject("Input_account").GetComponent<UIInput>();
        Button_Random = _OPLogicBase.GetGameObject("Button_Random");
        Button_SelectServerPopupList = _OPLogicBase.GetGameObject("Button_SelectServerPopupList");
        Label_Server = _OPLogicBase.GetGameObject("Label_Server").GetComponent<UILabel>();
        Button_UserInfo = _OPLogicBase.GetGameObject("Button_UserInfo");
    }
}
