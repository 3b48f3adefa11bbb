/*
 * Groups analytics step codes as numeric strings from 1001 to 1009: one for login, one each for
 * single- and team-battle start, entry and end, and one each for skill changes in game and in
 * menus.
 */
using UnityEngine;

public class UMengLevel
{
    public static string Login = "1001";            //登陆游戏/退出重进
    public static string Single_Battle_Begin = "1002";           //开始单人战斗
    public static string Enter_Single_Battle = "1003";           //进入单人战斗
    public static string Team_Battle_Begin = "1004";           //开始多人战斗
    public static string Enter_Team_Battle = "1005";           //进入多人战斗
    public static string Single_Battle_End = "1006";           //单人战斗结束
    public static string Team_Battle_End = "1007";           //多人战斗结束
    public static string InGame_ChangeSkill = "1008";           //游戏内更换技能
    public static string Normal_ChangeSkill = "1009";           //界面中更换技能
}
