public class GamePanelResName
{
    /// <summary>
    /// 简易加载界面
    /// </summary>
    public static readonly string Loading = "Pop_SimpleLoading";
    /// <summary>
    /// 显示服务提示
    /// </summary>
    public static readonly string ScrollMsg = "Pop_SeverNoticMsg";

    /// <summary>
    /// 名字条
    /// </summary>
    public static readonly string NameBar = "Pop_NameBar";
	
	/// <summary>
    /// 登录界面
    /// </summary>
    public static readonly string Login = "Pop_LoginPanel";
	
	/// <summary>
    /// 游戏结算
    /// </summary>
    public static readonly string GameOver = "Pop_GameOverPanel";
	
	/// <summary>
    /// 人物死亡面板
    /// </summary>
    public static readonly string HeroDead = "Pop_HeroDeadPanel";

	/// <summary>
    /// 主界面
    /// </summary>
    public static readonly string BattleUI = "Pop_BattlePanel";
	
	/// <summary>
    /// 玩家中心面板
    /// </summary>
    public static readonly string UserInfo = "Pop_UserInfoPanel";

    /// <summary>
    /// 游戏退出面板
    /// </summary>
    public static readonly string ExitGamePanel = "Pop_ExitGamePanel";
	
	/// <summary>
    /// 选择职业
    /// </summary>
    public static readonly string SelectCarrer = "Pop_SelectRolePanel";
	
	/// <summary>
    /// 公告
    /// </summary>
    public static readonly string Notice = "Pop_NoticePanel";
	
    /// <summary>
    /// 备战技能
    /// </summary>
    public static readonly string SkillReady = "Pop_SkillReady";
	
	/// <summary>
    /// 商店备战
    /// </summary>
    public static readonly string BattleReady = "Pop_BattleReady";
	
	/// <summary>
    /// 技能说明
    /// </summary>
    public static readonly string SkillIntro = "Pop_SkillPanel";
	
	/// <summary>
    /// 个人主页
    /// </summary>
    public static readonly string PersionalInfo = "Pop_HomepagePanel";
	
	/// <summary>
    /// 关系界面
    /// </summary>
    public static readonly string Relation = "Pop_NexusPanel";
	
	/// <summary>
    /// 队伍面板
    /// </summary>
    public static readonly string Team = "Pop_TeamPanel";
	
	/// <summary>
    /// 邀请面板
    /// </summary>
    public static readonly string Invite = "Pop_InvitedPanel";
	
    /// <summary>
    /// 注册界面
    /// </summary>
    public static readonly string Register = "Pop_RegistrationPanel";

    /// <summary>
    /// 排行擂台
    /// </summary>
    public static readonly string RankPanel = "Pop_RankPanel";

    /// <summary>
    /// 队伍提示框
    /// </summary>
    public static readonly string TeamPromptPanel = "Pop_TeamPromptPanel";

    /// <summary>
    /// 超链消息弹出面板
    /// </summary>
    public static readonly string MsgBoxPanel = "Pop_MsgBoxPanel";


    /// <summary>
    /// 新手指引界面
    /// </summary>
    public static readonly string GuidePanel = "Pop_GuidePanel";

    /// <summary>
    /// 关卡界面
    /// </summary>
    public static readonly string LevelPanel = "Pop_LevelPanel";

    /// <summary>
    /// 关卡帮助界面
    /// </summary>
    public static readonly string LevelHelpPanel = "Pop_LevelHelpPanel";

    /// <summary>
    /// 关卡战斗胜利界面
    /// </summary>
    public static readonly string LevelBattleEndPanel = "Pop_LevelBattleEndPanel";

    /// <summary>
    /// 新手关升级界面
    /// </summary>
    public static readonly string LevelGoUpPanel = "Pop_LevelGoUpPanel";

    /// <summary>
    /// 商店界面
    /// </summary>
    public static readonly string ShopPanel = "Pop_ShopPanel";
    
    /// <summary>
    /// 新手关切换
    /// </summary>
    public static readonly string LevelNew = "Pop_LevelNew";

    /// <summary>
    /// 购买充值界面
    /// </summary>
    public static readonly string ShareCoinPanel = "Pop_ShareCoinPanel";

    /// <summary>
    /// 商店购买成功界面
    /// </summary>
    public static readonly string DonePanel = "Pop_DonePanel";

    /// <summary>
    /// 重新登录界面
    /// </summary>
    public static readonly string ReloginPanel = "Pop_ReloginPanel";
}

public class GamePopItemResName
{
    public static readonly string WARNING = "Pop_SensitiveWordsPanel";
    public static readonly string COMMON = "Pop_CommonPanel";
}


public class GameConfirmResName
{
    public static readonly string NOTITLE_ALERT = "Pop_NoTitleConfirmPanel";
    public static readonly string INCLUDE_TITLE_ALERT = "Pop_TitleConfirmPanel";
}
