// Login, accounts, lobby buttons and the user centre, from Host.exe against the servers stand-in.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test opens a GameRun in a using block and drives the game with a semicolon-separated script
/// (wait seconds, click, type, select, key, show) through Play. It then checks the printed log, the
/// screens GameRun.Screens cuts from it, the server's log and the saved PlayerPrefs.txt. Several
/// Play calls on one run are successive starts, and the tests expect those starts to keep the saved
/// data.
/// </summary>
public class AccountTests
{
    // Boot, then close the notice, which logs in.
    const string Boot = "wait 7; click Pop_NoticePanel(Clone)/Button_Land; wait 2";
    const string AccountTab = "click Button_UserInfo; wait 1; click Button_UserInformation; wait 1";
    /// <summary>
    /// Register goes on from the account tab to the phone binding: it types 13800000001 and presses
    /// Next, the same number whose logged SMS code Code reads.
    /// </summary>
    const string Register = AccountTab + "; click Button_Reg; wait 1; type Input_Tel 13800000001; click Button_Next; wait 1";

    /// <summary>
    /// Last throws InvalidOperationException when the log holds no screen, which fails the test.
    /// </summary>
    static string Screen(string log)
    {
        return GameRun.Screens(log).Last();
    }

    /// <summary>
    /// The patterns below expect one entry per line: the name, a type letter and the value,
    /// separated by tabs, as in Server, i, 2.
    /// </summary>
    static string Prefs(GameRun run)
    {
        return File.ReadAllText(Path.Combine(run.Persistent, "PlayerPrefs.txt"));
    }

    /// <summary>
    /// Takes the newest six-digit code the server logged for 13800000001, so after several requests
    /// only the last one counts; if no code was logged, Last throws.
    /// </summary>
    static string Code(GameRun run)
    {
        return Regex.Matches(run.ServerLog, @"SMS to 13800000001: code (\d{6})").Cast<Match>().Last().Groups[1].Value;
    }

    /// <summary>
    /// Counts every "login &lt;account&gt; id" line in the server log as it stands, so the totals
    /// of 3 below take in the logins of every start of the run.
    /// </summary>
    static int Logins(GameRun run, string account)
    {
        return Regex.Matches(run.ServerLog, "login " + account + " id").Count;
    }

    [Fact]
    public void NoticeShowsAndItsCloseLogsInWithTheSavedAccount()
    {
        using (GameRun run = new GameRun())
        {
            // The first game shows the notification; closing it logs in. The player picks a name.
            string first = run.Play("wait 7; show; click Pop_NoticePanel(Clone)/Button_Land; wait 2; show; click Button_Random");
            Assert.Contains("NoticeTitle \"游戏通知\"", first);
            Assert.DoesNotContain("Pop_NoticePanel", Screen(first));
            Assert.Contains("login pob1001 id 1001", run.ServerLog);

            // The next start shows the notification, then the announcement, whose close logs in the saved account.
            string next = run.Play("wait 7; click Pop_NoticePanel(Clone)/Button_Land; wait 1; show; click Pop_NoticePanel(Clone)/Button_Land; wait 2; show");
            Assert.Contains("NoticeTitle \"游戏公告\"", next);
            Assert.Contains("Label_NoticeContent \"欢迎来到本地测试服。\"", next);
            Assert.Single(Regex.Matches(run.ServerLog, "GET /notice/Chinese.xml"));
            // The login request names a:pob1001, the account the first start saved.
            Assert.Contains("Login... http://127.0.0.1:8780/msg a:pob1001 ", next);
            string head = Screen(next);
            Assert.Contains("Label_Name \"pob1001\"", head);
            Assert.Contains("LvlLabel \"见习泡泡一段\"", head);
            Assert.Contains("team login pob1001", run.ServerLog);

            // The share link: the long one, shortened once, the short one kept on the device.
            Assert.Single(Regex.Matches(run.ServerLog, "short http://127.0.0.1:8780/share\\?id=1001&Account=pob1001 -> "));
            // The link is read from the saved line shortLink:pob1001, tab, s, tab, link. A missing
            // line gives an empty string, which fails the Equal.
            string tiny = Regex.Match(Prefs(run), @"shortLink:pob1001\ts\t(\S+)").Groups[1].Value;
            Assert.Equal("http://127.0.0.1:8780/share?s=0", tiny);
        }
    }

    [Fact]
    public void ChoosingTheOtherServerSavesItAndLogsInAgain()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Boot + "; select Button_SelectServerPopupList 本机服务器2; wait 2; show");
            Assert.Contains("Label_Server \"本机服务器2\"", Screen(log));
            // Logins counts every pob1001 login in this run's server log, Boot's included, so a
            // login added anywhere in the start changes this 3.
            Assert.Equal(3, Logins(run, "pob1001"));
            Assert.Contains("Server\ti\t2", Prefs(run));
        }
    }

    [Fact]
    public void RandomNameFillsTheField()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play("wait 7; click Button_Random; show");
            // \S+ takes the field's text up to the closing bracket, so a name containing a space
            // would not match.
            string name = Regex.Match(Screen(log), @"Input_account \[(\S+)\]").Groups[1].Value;
            // Five prefixes times five nouns give 25 possible names; the anchors forbid any text
            // before or after.
            Assert.Matches("^(快乐的|勇敢的|调皮的|神秘的|可爱的)(泡泡|小火龙|企鹅|飞侠|糖果)$", name);
            // A second start with no clicks must show the same text in the field, so the name is
            // kept between starts.
            Assert.Contains("Input_account [" + name + "]", run.Play("wait 7; show"));
        }
    }

    [Fact]
    public void AccountLoginWrongPasswordGuestSwitchAndForget()
    {
        using (GameRun run = new GameRun())
        {
            // alice logs in (the stand-in takes a name it has not seen as new) on one device...
            run.Play(Boot + "; " + AccountTab + "; click GameObj_BG; wait 1; type Input_UserName alice; type Pop_LogonPanel(Clone)/Input_Key abc12345; click Button_Logon; wait 2");
            // The test expects ids in the order the accounts are made: Boot's guest pob1001 has
            // 1001, alice 1002, then the guests pob1003 and pob1004 later on.
            Assert.Contains("login alice id 1002", run.ServerLog);

            // ...and on another one, where a wrong password shows its error and the logon panel again.
            run.Persistent = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
            // The string ends just after Input_Key and a space, so each use appends the password
            // to type.
            string logon = "click GameObj_BG; wait 1; type Input_UserName alice; type Pop_LogonPanel(Clone)/Input_Key ";
            string log = run.Play(Boot + "; " + AccountTab + "; " + logon + "wrong123; click Button_Logon; wait 1; show; "
                + "type Pop_LogonPanel(Clone)/Input_UserName alice; type Pop_LogonPanel(Clone)/Input_Key abc12345; click Button_Logon; wait 2; show; "
                // The other saved account (the guest) is picked from the list.
                + "click GameObj_BG; wait 2; show; "
                // A tap outside the dialog keeps alice; its confirm forgets her.
                + "click GameObj_Delete; wait 1; show; click Pop_NoTitleConfirmPanel(Clone)/Sprite_FuzzyBG; wait 1; show; "
                + "click GameObj_Delete; wait 1; click Button_SingleConfirm; wait 1; show; "
                // A new guest from the logon panel.
                + "click GameObj_BG; wait 1; click Button_Guest; wait 2; show");
            // Seven screens: 0 the wrong password, 1 alice logged in, 2 the guest picked, 3 the
            // delete prompt, 4 after the tap outside, 5 after the confirm, 6 the new guest.
            string[] screens = GameRun.Screens(log);
            Assert.Contains("Label_Pop \"密码错误\"", screens[0]);
            Assert.Contains("Pop_LogonPanel(Clone)", screens[0]);
            Assert.Contains("Label_Name \"alice\"", screens[1]);
            Assert.DoesNotContain("Pop_LogonPanel", screens[1]);
            // pob1003 is the guest made by the second device's Boot; the account list still shows
            // alice.
            Assert.Contains("Label_Name \"pob1003\"", screens[2]);
            Assert.Contains("Label_Accout \"alice\"", screens[2]);
            Assert.Contains("Label_Content \"确定删除账号alice吗？\"", screens[3]);
            Assert.DoesNotContain("Pop_NoTitleConfirmPanel", screens[4]);
            Assert.DoesNotContain("Label_Pop \"删除成功\"", screens[4]);
            Assert.Contains("Label_Accout \"alice\"", screens[4]);
            Assert.Contains("Label_Pop \"删除成功\"", screens[5]);
            Assert.DoesNotContain("Label_Accout \"alice\"", screens[5]);
            // Single needs exactly one PlayerAccountList line in the saved data, and that line
            // must no longer name alice.
            Assert.DoesNotContain("alice", Prefs(run).Split('\n').Single(line => line.StartsWith("PlayerAccountList")));
            Assert.Contains("Label_Name \"pob1004\"", screens[6]);
            Assert.Contains("r:1 ", log);
        }
    }

    [Fact]
    public void RegisterPasswordsProfileRenameAndReset()
    {
        using (GameRun run = new GameRun())
        {
            // The guest binds a phone; the code printed by the server is typed on the next start.
            string log = run.Play(Boot + "; " + Register + "; show");
            Assert.Contains("Label_Title \"新用户注册(2/2)\"", log);
            Assert.Contains("Label_Tel \"+86 13800000001\"", log);
            // Code(run) is evaluated while the script string is built, before Play starts. The
            // typed code is therefore the newest one logged by the earlier start, even though this
            // script's Register steps ask again.
            log = run.Play(Boot + "; " + Register + "; type Input_VerifyCode " + Code(run) + "; click Button_End; wait 1; show; "
                // Create a password, a too short one first.
                + "click Button_Update2; wait 1; type Input_Account abc; click Button_Enter; wait 1; show; type Input_Account abc12345; click Button_Enter; wait 1.5; show; "
                // Change it.
                + "click Button_Update2; wait 1; type Input_KeyOne abc12345; click Pop_ChangePasswordPanel(Clone)/Button_Nex; wait 1; type Input_KeyTwo abc; click Pop_ChangePasswordPanel(Clone)/Button_Nex; wait 1; show; type Input_KeyTwo xyz12345; click Pop_ChangePasswordPanel(Clone)/Button_Nex; wait 1.5; show; "
                // Sex and profile.
                + "click Button_Woman; click Button_Save; wait 1.5; show; "
                // The rename, step 1: it asks for a phone code.
                + "click Button_Update1; wait 1; show");
            // Seven screens: 0 bound, 1 the 3-character password abc refused, 2 abc12345 created
            // at the 8-character minimum, 3 abc refused again on change, 4 xyz12345 set, 5 the
            // profile saved with the woman's sprite, 6 rename step 1.
            string[] screens = GameRun.Screens(log);
            Assert.Contains("Label_Pop \"绑定成功\"", screens[0]);
            Assert.DoesNotContain("Button_Reg", screens[0]);
            Assert.Contains("Label_Update2 \"创建密码\"", screens[0]);
            Assert.Contains("Label_Pop \"密码须在8到14个字符之间\"", screens[1]);
            Assert.Contains("Label_Pop \"密码修改成功\"", screens[2]);
            Assert.Contains("Label_Update2 \"修改密码\"", screens[2]);
            Assert.Contains("Label_Pop \"密码须在8到14个字符之间\"", screens[3]);
            Assert.Contains("Label_Pop \"密码修改成功\"", screens[4]);
            Assert.Contains("Label_Pop \"登录成功\"", screens[5]);
            Assert.Contains("Sprite_Woman", screens[5]);
            // The server log records the woman choice as sex 1 for account 1001.
            Assert.Contains("account 1001 sex 1", run.ServerLog);
            Assert.Contains("Label_Title \"用户名修改(1/2)\"", screens[6]);
            // The phone shows its first three and last four digits, 138 and 0001, with the middle
            // four starred.
            Assert.Contains("Label_Tel \"138****0001\"", screens[6]);

            // The rename, step 2, on the next start: the code, then a digits-only name, a taken one and a good one.
            log = run.Play(Boot + "; " + AccountTab + "; click Button_Update1; wait 1; type Input_VerifyCode " + Code(run) + "; click Pop_UpdateUserPanel(Clone)/Button_Nex; wait 1; show; "
                + "type Input_NewUser 12345; click Pop_UpdateUserPanel(Clone)/Button_Nex; wait 1; show; type Input_NewUser pob1001; click Pop_UpdateUserPanel(Clone)/Button_Nex; wait 1; show; "
                + "type Input_NewUser bubble_01; click Pop_UpdateUserPanel(Clone)/Button_Nex; wait 1.5; show; "
                // Find the password by phone: ask for the code.
                + "click GameObj_BG; wait 1; click Button_Forget; wait 1; type Pop_RetrievedPanel(Clone)/Input_Tel 13800000001; click Pop_RetrievedPanel(Clone)/Button_Texted; wait 1; show");
            // Screens: 0 step 2, 1 the digits-only 12345 refused, 2 pob1001 refused as taken
            // although it is this account's own name, 3 renamed to bubble_01, 4 the code sent for
            // the password reset.
            screens = GameRun.Screens(log);
            Assert.Contains("Label_Title \"用户名修改(2/2)\"", screens[0]);
            Assert.Contains("Label_Pop \"账号ID不能全为数字\"", screens[1]);
            Assert.Contains("Label_Pop \"账号名已存在\"", screens[2]);
            Assert.Contains("Label_Pop \"用户名修改成功\"", screens[3]);
            Assert.Contains("Label_Name \"bubble_01\"", screens[3]);
            Assert.Contains("account 1001 renamed pob1001 -> bubble_01", run.ServerLog);
            Assert.Contains("Label_Pop \"验证码已发送，请注意查收\"", screens[4]);

            // On the next start, the printed code and a new password log in.
            log = run.Play(Boot + "; " + AccountTab + "; click GameObj_BG; wait 1; click Button_Forget; wait 1; type Pop_RetrievedPanel(Clone)/Input_Tel 13800000001; click Pop_RetrievedPanel(Clone)/Button_Texted; wait 1; "
                + "type Pop_RetrievedPanel(Clone)/Input_VerifyCode " + Code(run) + "; type Pop_RetrievedPanel(Clone)/Input_Key new12345; click Pop_RetrievedPanel(Clone)/Button_Land; wait 2; show");
            // Contains matches plain text, so the question mark here is literal.
            Assert.Contains("GET /rstpswd?", run.ServerLog);
            Assert.DoesNotContain("Pop_RetrievedPanel", Screen(log));
            Assert.Contains("Label_Name \"bubble_01\"", Screen(log));
            // Three bubble_01 logins are expected in the whole server log, this reset's included.
            Assert.Equal(3, Logins(run, "bubble_01"));
        }
    }

    [Fact]
    public void ReloginPanelLogsInAgain()
    {
        using (GameRun run = new GameRun())
        {
            // The first start saves the account; the second skips closing the notice, and closing
            // the notice is what logs in.
            run.Play(Boot);
            // Before the notice's login the user centre's request fails ("Not logged in"): the relogin panel logs in.
            string log = run.Play("wait 7; click Button_UserInfo; wait 1; show; click Pop_ReloginPanel(Clone)/Button_Land; wait 2; show");
            string[] screens = GameRun.Screens(log);
            Assert.Contains("Label_Pop \"服务器神游中\"", screens[0]);
            Assert.Contains("NoticeTitle \"错误\"", screens[0]);
            Assert.Contains("Label \"重新连接\"", screens[0]);
            Assert.DoesNotContain("Pop_ReloginPanel", screens[1]);
            Assert.Contains("Label_Name \"pob1001\"", screens[1]);
            // The expected 3 counts pob1001 logins over both starts of this run.
            Assert.Equal(3, Logins(run, "pob1001"));
        }
    }

    [Fact]
    public void EscapeOpensTheQuitDialog()
    {
        using (GameRun run = new GameRun())
        {
            // The script has three show steps, but the last comes after the confirm quits the
            // game. So only two screens are expected, and the log must end with the host's quit
            // line.
            string log = run.Play(Boot + "; key Escape; wait 1; show; click Button_DoubleCancel; wait 1; show; key Escape; wait 1; click Button_DoubleConfirm; wait 1; show");
            string[] screens = GameRun.Screens(log);
            Assert.Contains("Pop_ExitGamePanel(Clone)", screens[0]);
            Assert.DoesNotContain("Pop_ExitGamePanel", screens[1]);
            Assert.Equal(2, screens.Length);
            Assert.EndsWith("[Host] quit", log.TrimEnd());
        }
    }

    [Fact]
    public void ShopIsNotYetOpen()
    {
        using (GameRun run = new GameRun())
        {
            Assert.Contains("Label_Pop \"暂未开放\"", Screen(run.Play(Boot + "; click Button_Shop; wait 1.2; show")));
            // No request carrying c=60 may reach the server, so the shop button must show its
            // notice without asking the server.
            Assert.DoesNotContain("c=60", run.ServerLog);
        }
    }

    [Fact]
    public void NewerServerVersionPromptsInTheLobby()
    {
        // The run is built with version data for 1.5.1, and the update dialog is expected on the
        // first screen, before any login step.
        using (GameRun run = new GameRun(GameRun.VersionData("1.5.1")))
        {
            string log = run.Play("wait 7; show; click Button_DoubleConfirm; wait 1; show");
            string[] screens = GameRun.Screens(log);
            Assert.Contains("Pop_LoginPanel", screens[0]);
            Assert.Contains("Label_Title \"版本更新\"", screens[0]);
            Assert.Contains("Label_Content \"发现新版本，请更新到最新版本后再进入游戏。\"", screens[0]);
            Assert.Contains("Button_DoubleCancel", screens[0]);
            // Confirming the dialog prints the OpenURL line for the download page.
            Assert.Contains("OpenURL http://127.0.0.1:8780/download", log);
            Assert.DoesNotContain("Pop_TitleConfirmPanel", screens[1]);
        }
    }

    [Fact]
    public void UserCentreShowsStatsAndRecordAndChangesTheAvatar()
    {
        // One solo round of 8 seconds first.
        using (GameRun run = new GameRun(round: 8))
        {
            // wait 14 spans the 8-second round; the clicks after it leave the result screens and
            // press Button_OneMore before the user centre opens.
            string log = run.Play(Boot + "; click Button_Land; wait 1; click CloseButton; wait 1; click Pop_BattleReady(Clone)/Button_Land; wait 14; "
                + "click BG; wait 1; click BG; wait 2; click Button_OneMore; wait 3; "
                + "click Button_UserInfo; wait 1; show; click Button_GameRecord; wait 1; show; click Button_UserInformation; wait 1; show; "
                + "click Button_PersonalData; wait 1; click Button_Setting; wait 1; show; click RoleCarrerItem(Clone); wait 1; click Button_OFF; wait 1; show");
            string[] screens = GameRun.Screens(log);
            // Regex.Match gives the first Input_account field in the log, the name this start
            // showed, which the match record must list at rank 1.
            string name = Regex.Match(log, @"Input_account \[(\S+)\]").Groups[1].Value;
            // The stats the server holds after the round.
            Assert.Contains("Label_Round \"1\"", screens[0]);
            Assert.Contains("Label_Champion \"1\"", screens[0]);
            Assert.Contains("Label_Kill \"0\"", screens[0]);
            Assert.Contains("Label_Positionl \"北京\"", screens[0]);
            // The match record.
            Assert.Matches("UI_RecordRankItem\\(Clone\\)\\s+Label_name \"" + name + "\"\\s+Label_ranking \"1\"", screens[1]);
            // The account tab.
            Assert.Contains("Label_User \"pob1001\"", screens[2]);
            // Six avatars; the first one is set and the detail asked again; closing the centre.
            Assert.Equal(6, Regex.Matches(screens[3], "RoleCarrerItem\\(Clone\\)").Count);
            // afterPick keeps the server log from the last c=17 onward, so the icon and detail
            // checks only see requests after that point. If no c=17 was logged, LastIndexOf gives
            // -1 and Substring throws.
            string afterPick = run.ServerLog.Substring(run.ServerLog.LastIndexOf("c=17", StringComparison.Ordinal));
            Assert.Contains("account 1001 icon 1001", afterPick);
            // Contains takes the brackets and comma literally.
            Assert.Contains("msg c=13 [c, 13]&[u, 1001]", afterPick);
            Assert.DoesNotContain("Pop_UserInfoPanel", screens[4]);
        }
    }
}
