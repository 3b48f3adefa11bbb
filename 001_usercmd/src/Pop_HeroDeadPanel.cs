/*
 * Binds the death screen's labels, buttons and countdown sprite by child name for HeroDeadPanel,
 * and m_gameobj falls back to the logic root when unset.
 */
using UnityEngine;

public class Pop_HeroDeadPanel : UIbase
{
    public UILabel Label_KillMessage;
    public UILabel Label_Time;
    public UILabel Label_kill;
    public UILabel Label_Died;
    public UILabel Label_Survival;
    public GameObject Button_PlayOn;
    public GameObject Button_Share;
    public GameObject Button_Return;
    protected GameObject _changeSkillObj;
    protected UISprite DeadCountdown;

    public Pop_HeroDeadPanel() { }

    public override void Init()
    {
        if (m_gameobj == null) m_gameobj = _OPLogicBase.m_gameObj;
        Label_KillMessage = _OPLogicBase.GetGameObject("Label_KillMessage").GetComponent<UILabel>();
        Label_Time = _OPLogicBase.GetGameObject("Label_Time").GetComponent<UILabel>();
        Label_kill = _OPLogicBase.GetGameObject("Label_kill").GetComponent<UILabel>();
        Label_Died = _OPLogicBase.GetGameObject("Label_Died").GetComponent<UILabel>();
        Label_Survival = _OPLogicBase.GetGameObject("Label_Survival").GetComponent<UILabel>();
        Button_PlayOn = _OPLogicBase.GetGameObject("Button_PlayOn");
        Button_Share = _OPLogicBase.GetGameObject("Button_Share");
        Button_Return = _OPLogicBase.GetGameObject("Button_Return");
        // The Button_Ready child is the change-skill control that HeroDeadPanel wires to
        // OnChangeSkill.
        _changeSkillObj = _OPLogicBase.GetGameObject("Button_Ready");
        // SwitchUI hides this sprite, while the countdown timer keeps changing its sprite name and
        // size.
        DeadCountdown = _OPLogicBase.GetGameObject("DeadCountdown").GetComponent<UISprite>();
    }
}
