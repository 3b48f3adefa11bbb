/// <summary>
/// Defines the battle notification types as static strings and carries their data in settable
/// properties: skill ID, index, remaining count and cooldown, the bomb-buff, detention and
/// defensive flags, and a MsgChangeSkillRet reply. Only the type reaches the base constructor, so
/// Target starts null and any extra data goes through these properties. Both fly-effect flags
/// default to true, so a receiver sees the power and speed fly effects requested unless the sender
/// clears them after construction. The stored strings differ in casing, so compare against the
/// fields rather than retyped text.
/// </summary>
public class BattleEvent : BaseEvent
{
    #region event type
    //返回指定的列表
    public static string Refresh_TopPlayers = "refreshTopPlayers";

    public static string Watcher_Change = "watcherChange";

    public static string Refresh_Self = "refreshSelf";

    //改变炸弹是数目
    public static string Hero_BombNum_Change = "heroBombNumChange";

    //改变炸弹威力数目
    public static string Hero_PowerNum_Change = "heroPowerNumChange";

    public static string HERO_SPEEDNUM_CHANGE = "heroSpeedNumChange";

    public static string Hero_SoulNum_Change = "HeroSoulNumChange";

    public static string Hero_HuDunNum_Change = "HeroHuDunNumChange";

    public static string Hero_JiaoShuiNum_Change = "HeroJiaoShuiNumChange";

    public static string Hero_KuangBaoNum_Change = "HeroKuangBaoNumChange";

    public static string Hero_YlXianjingNum_Change = "HeroYlXianjingNumChange";

    //将炸弹数目与威力恢复
    public static string Hero_PowerAndBombNum_Reset = "heroPowerAndBombNumReset";

    public static string Start_Skill_CD = "startSkillCD";

    public static string ShortCut_CastSkill = "shortCutCastSkill";

    public static string Hero_Death = "heroDeath";

    public static string Ping_Change = "pingChange";

    public static string View_Exit_Match = "viewedExitMatch";

    public static string HERO_ONDETENTION_STATU = "heroOnDetentionStatu";

    public static string HERO_CHANGE_SKILL = "heroChangeSkill";

    public static string Hero_Defensive = "heroDefensive";

    public static string Box_Added = "boxAdd";
    public static string Box_Removed = "boxRemoved";



    #endregion

    public bool m_eatBombBuff { set; get; }

    public uint m_skillID { set; get; }

    public uint m_uintRemainSkillCount { set; get; }

    public uint m_skillCDTime { set; get; }

    public bool m_blShowPowerFlyEffect { get; set; }

    public bool m_blShowSpeedFlyEffect { get; set; }

    public int m_skillIndex { set; get; }

    public bool m_blIsOnDetention { set; get; }

    public bool m_blIsOnDefensive { set; get; }

    public usercmd.MsgChangeSkillRet m_msgChangeSkillRet { get; set; }



    public BattleEvent( string type): base(type,null)
    {
        m_blShowPowerFlyEffect = true;
        m_blShowSpeedFlyEffect = true;
    }
}
