/// <summary>
/// Numbered startup and play milestones, from 1 to 13 in order. ReportTool.SendGameStep reports
/// each one at most once. RemoveFirstSendGameData clears exactly this range, and account fields are
/// attached only from AccountLogin_Success (7) upward.
/// </summary>
public class GameStep
{
    public static int Active_Game = 1;           //游戏中首次开始运行
    public static int Check_Version = 2;         //检测版本
    public static int Copy_APK_Asset = 3;        //资源释放
    public static int DownLoad_Asset = 4;        //下载资源
    public static int InitRes_Asset = 5;         //资源初始化
    public static int Open_LoginPanel = 6;       //打开登录面板
    public static int AccountLogin_Success = 7;  //登陆成功
    public static int Start_Single_Game = 8;     //摧毁关门启动个人开始
    public static int Enter_Single_Scene = 9;    //点击个人开始按钮，进入游戏
    public static int Single_Game_Over = 10;     //个人游戏结束
    public static int StartTeam_Game = 11;       //摧毁关门启动公会开始
    public static int Enter_TeamGame_Scene = 12; //点击公会开始按钮，进入游戏
    public static int TeamGame_Over = 13;        //公会游戏结束

}
