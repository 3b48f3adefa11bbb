// Home pages, follows, relations, guestbook, ranks
// and grades, from Host.exe against the servers stand-in, each with two players on two devices: mostly B (pob1001)
// starts first, then A (pob1002) acts.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Drives the social features end to end: each test plays a scripted command string on a device
/// against a server run, then checks the screens captured by the script's show commands and lines
/// of the server log. Most tests go through WithB, which boots a separate device first so its
/// account exists before the run's own device logs in; the account names asserted (pob1001 for the
/// earlier device, pob1002 for the later one) rest on that order. Scripts are built by joining the
/// constants and helpers below with "; ", so each piece is a whole command sequence with no
/// trailing separator. GuestFollows adds followers by posting to the server's HTTP endpoint
/// directly, with no device.
/// </summary>
public class SocialTests
{
    // Boot, then close the notice, which logs in.
    const string Boot = "wait 7; click Pop_NoticePanel(Clone)/Button_Land; wait 2";
    // The first row of the grade rank list (the lowest id of the same grade: B) opens that player's home page.
    const string OpenB = "click Button_Rank; wait 1.5; click Grid_RankList/UI_RecordRankItem(Clone); wait 1.5";
    /// <summary>
    /// Opens the guestbook tab of whichever home page is showing; scripts use it after OpenB for
    /// B's page, or after clicking Sprite_Head for the player's own page.
    /// </summary>
    const string Guestbook = "click Button_Note/UnSeleted; wait 1.5";

    /// <summary>
    /// Builds the follow-by-name sequence from the relations panel: open the input dialog, type the
    /// name, confirm. Nothing waits after the confirm, so callers append their own wait before the
    /// next show.
    /// </summary>
    static string FollowByName(string name)
    {
        return "click Pop_NexusPanel(Clone)/Button_Add; wait 0.5; type Input_Account " + name + "; click Pop_CommonInputPanel(Clone)/Button_Land";
    }

    /// <summary>
    /// Types into the guestbook input and sends. The one-second wait at the end lets the answer
    /// arrive before the next command, and GuestbookReadAndLoadMore chains six of these back to
    /// back.
    /// </summary>
    static string Post(string text)
    {
        return "type Input_Message " + text + "; click Button_sending; wait 1";
    }

    // A runs the script after B made its account on another device.
    static string[] WithB(GameRun a, string script)
    {
        // B's device plays only the boot, which logs in and so makes its account. Play hands back
        // the finished log, so B's account exists before A's script starts.
        new GameRun(serve: false).Play(Boot);
        // A's script always starts with Boot, so callers pass only what follows the login. The
        // assertions read the returned array in the order of the script's shows.
        return GameRun.Screens(a.Play(Boot + "; " + script));
    }

    [Fact]
    public void FollowAndUnfollowFromAHomePage()
    {
        using (GameRun run = new GameRun())
        {
            // There are four shows: the page before following, after the follow, the unfollow
            // confirm dialog, and after confirming. The fan count goes 0, 1, 0 across s[0], s[1]
            // and s[3].
            string[] s = WithB(run, OpenB + "; show; click Button_State; wait 1.5; show; click Button_State; wait 0.5; show; click Button_SingleConfirm; wait 1.5; show");
            Assert.Contains("Label_Name \"pob1001\"", s[0]);
            Assert.Contains("Label_State \"关注\"", s[0]);
            Assert.Contains("Label_FamsNum \"0粉丝\"", s[0]);
            Assert.Contains("Label_Pop \"关注成功\"", s[1]);
            // The expected text ties the tick texture to the line after the state label, so
            // carriage returns are stripped first and the match holds for logs with Windows line
            // ends.
            Assert.Contains("Label_State \"已关注\"\n            Texture_Tick", s[1].Replace("\r", ""));
            Assert.Contains("Label_FamsNum \"1粉丝\"", s[1]);
            Assert.Contains("Label_Content \"确定要取消关注吗？\"", s[2]);
            Assert.Contains("Label_Pop \"已取消关注\"", s[3]);
            Assert.Contains("Label_State \"关注\"", s[3]);
            Assert.Contains("Label_FamsNum \"0粉丝\"", s[3]);
            Assert.Contains("follow pob1002 -> pob1001", run.ServerLog);
            Assert.Contains("unfollow pob1002 -> pob1001", run.ServerLog);
        }
    }

    [Fact]
    public void FollowByNameAndItsThreeErrors()
    {
        using (GameRun run = new GameRun())
        {
            // The first follow types pob1001 straight into the dialog opened at the start. The
            // next three use FollowByName with A's own name, an unknown name and the
            // already-followed name, giving the errors checked in s[2] to s[4].
            string[] s = WithB(run, "click Button_Nexus; wait 1; click Pop_NexusPanel(Clone)/Button_Add; wait 0.5; show; type Input_Account pob1001; "
                + "click Pop_CommonInputPanel(Clone)/Button_Land; wait 0.5; show; wait 2; " + FollowByName("pob1002") + "; wait 0.5; show; wait 2.5; "
                + FollowByName("nobody") + "; wait 0.5; show; wait 2.5; " + FollowByName("pob1001") + "; wait 0.5; show");
            Assert.Contains("NickNameTitle \"输入对方用户名\"", s[0]);
            Assert.Contains("Label_Pop \"关注成功\"", s[1]);
            Assert.Contains("Label_Name \"pob1001\"", s[1]);
            Assert.Contains("Label_Pop \"不能关注自己\"", s[2]);
            Assert.Contains("Label_Pop \"用户名不存在\"", s[3]);
            Assert.Contains("Label_Pop \"已关注\"", s[4]);
            // Only the first attempt reaches the server as a follow, so the log line occurs
            // exactly once.
            Assert.Single(Regex.Matches(run.ServerLog, "follow pob1002 -> pob1001"));
        }
    }

    [Fact]
    public void BlockAndUnblock()
    {
        using (GameRun run = new GameRun())
        {
            // There are six shows: the More menu, the block confirm, the add result, the menu with
            // its label flipped, the remove result (removal is clicked with no confirm), and the
            // menu back at its first label.
            string[] s = WithB(run, OpenB + "; click Button_More; wait 0.5; show; click Button_Block; wait 0.5; show; click Button_DoubleConfirm; wait 1; show; "
                + "click Button_More; wait 0.5; show; click Button_Block; wait 1; show; click Button_More; wait 0.5; show");
            Assert.Contains("Label_Block \"加入黑名单\"", s[0]);
            Assert.Contains("Label_Content \"确定将该玩家添加到黑名单中么？", s[1]);
            Assert.Contains("Label_Pop \"添加成功\"", s[2]);
            Assert.Contains("Label_Block \"移除黑名单\"", s[3]);
            Assert.Contains("Label_Pop \"移出成功\"", s[4]);
            Assert.Contains("Label_Block \"加入黑名单\"", s[5]);
            Assert.Contains("block pob1002 -> pob1001", run.ServerLog);
            Assert.Contains("unblock pob1002 -> pob1001", run.ServerLog);
        }
    }

    [Fact]
    public void SetARemark()
    {
        using (GameRun run = new GameRun())
        {
            // The remark is typed into the same Input_Account field that follow-by-name uses;
            // afterwards the name label shows the remark in brackets after the account name.
            string[] s = WithB(run, OpenB + "; click Button_More; wait 0.5; click Button_Comments; wait 0.5; show; type Input_Account Bob; "
                + "click Pop_CommonInputPanel(Clone)/Button_Land; wait 1.5; show");
            Assert.Contains("NickNameTitle \"设置备注名\"", s[0]);
            Assert.Contains("Label_Pop \"备注成功\"", s[1]);
            Assert.Contains("Label_Name \"pob1001(Bob)\"", s[1]);
            Assert.Contains("remark pob1002 -> pob1001: Bob", run.ServerLog);
        }
    }

    [Fact]
    public void JoinAPlayerReachesTheRoomLogin()
    {
        using (GameRun run = new GameRun())
        {
            WithB(run, OpenB + "; click Button_Put; wait 2");
            // Joining goes through a login request whose query carries A's account, model=1 and
            // oid=1001; the .* spans whatever fields lie between them.
            Assert.Matches(new Regex(@"GET /login\?a=pob1002&.*&model=1&oid=1001&"), run.ServerLog);
        }
    }

    // A new guest, on its own device, follows the named player (the client's c=1 and AddFollow requests).
    static void GuestFollows(string name)
    {
        // Both posts share one cookie container, so the follow carries any cookie set by the
        // login's answer.
        CookieContainer cookies = new CookieContainer();
        // The first request, with an empty account and r=1, makes the new guest; the second (c=19)
        // follows the given account.
        foreach (string request in new[] { "c=1&a=&p=&r=1", "c=19&a=" + name })
        {
            HttpWebRequest post = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:8780/msg");
            post.Method = "POST";
            post.CookieContainer = cookies;
            post.ContentType = "application/x-www-form-urlencoded";
            // The form field b holds the request as UTF-8 bytes in Base64, then percent-escaped,
            // because Base64 output can contain +, / and =, which a form body would alter.
            byte[] form = Encoding.ASCII.GetBytes("b=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(request))));
            using (Stream body = post.GetRequestStream()) body.Write(form, 0, form.Length);
            // The response is closed unread; only the server-side effect is wanted.
            post.GetResponse().Close();
        }
    }

    [Fact]
    public void RelationsListTabsPagingAndMutualToggle()
    {
        using (GameRun run = new GameRun())
        {
            // Seven more players (pob1003 to pob1009) follow A; A follows B and pob1003, who follows back.
            new GameRun(serve: false).Play(Boot);
            // B boots first on the separate device and A once on the run, so A's account pob1002
            // exists before the loop's seven guests follow it; the guests take the following ids,
            // pob1003 to pob1009.
            run.Play(Boot);
            for (int i = 0; i < 7; i++) GuestFollows("pob1002");
            // Ten shows, s[0] to s[9]: lobby, relations on open, after the two follows, the
            // mutual-only toggle on, fans page one, page two, a second PageDown past the last
            // page, rivals, a fan's home page, and the blacklist after blocking that fan.
            string[] s = GameRun.Screens(run.Play(Boot + "; show; click Button_Nexus; wait 1; show; " + FollowByName("pob1001") + "; wait 2.5; " + FollowByName("pob1003") + "; wait 2.5; show; "
                + "click Button_Show; wait 1; show; click Button_Show; wait 1; click Button_Fans/UnSeleted; wait 1; show; click Button_PageDown; wait 1; show; "
                + "click Button_PageDown; wait 0.3; show; click Button_Rivals/UnSeleted; wait 1; show; click Button_Fans/UnSeleted; wait 1; click UI_RecordRankItem_1; wait 1.5; show; "
                + "click Button_More; click Button_Block; wait 0.5; click Button_DoubleConfirm; wait 1.5; click Pop_HomepagePanel(Clone)/GameObj_Common/Button_Back; wait 1.5; "
                + "click Button_Blacklist/UnSeleted; wait 1; show"));
            // The lobby's red dot and the tab counts with the new fans.
            Assert.Matches(new Regex(@"Button_Nexus\s+Texture_UnSelectedHint\s+Label_UnSelectedHint ""7"""), s[0]);
            // The follow count is 0, and the fans tab's count and red hint are both 7, one for
            // each guest that followed before A logged in.
            Assert.Matches(new Regex(@"Button_Follow\s+Selected\s+Label_NumSelected ""0""\s+Button_Fans\s+UnSeleted\s+Label_NumUnSelected ""7""\s+Texture_UnSelectedHint\s+Label_UnSelectedHint ""7"""), s[1]);
            Assert.Contains("GameObj_NoData \"关注列表暂时没人呢\"", s[1]);
            // Follows, newest first, the mutual one marked; the mutual-only toggle keeps that one.
            Assert.Contains("Label_NumSelected \"2\"", s[2]);
            // The regex fixes the row order and requires Button_Replaced in pob1003's row, with
            // pob1001's row running straight into GameObj_Page, so an extra element in either row
            // fails it.
            Assert.Matches(new Regex(@"UI_RecordRankItem_1\s+Texture_Head\s+Label_Name ""pob1003""\s+Texture_Man\s+Label_State ""离线""\s+Button_Replaced\s+"
                + @"UI_RecordRankItem_2\s+Texture_Head\s+Label_Name ""pob1001""\s+Texture_Man\s+Label_State ""离线""\s+GameObj_Page"), s[2]);
            Assert.Contains("Texture_Show", s[3]);
            Assert.Contains("Label_Name \"pob1003\"", s[3]);
            Assert.DoesNotContain("\"pob1001\"", s[3]);
            // Fans: six a page, the new ones marked, then the second page and its end.
            Assert.Equal(6, Regex.Matches(s[4], "Texture_New").Count);
            Assert.Contains("Label_Name \"pob1009\"", s[4]);
            Assert.Contains("Label_Pages \"1/2\"", s[4]);
            Assert.Contains("Label_Name \"pob1003\"", s[5]);
            Assert.Contains("Label_Pages \"2/2\"", s[5]);
            Assert.DoesNotContain("UI_RecordRankItem_2", s[5]);
            Assert.Contains("Label_Pop \"已经是最后一页\"", s[6]);
            Assert.Contains("GameObj_NoData \"对手列表暂时没人呢\"", s[7]);
            // A row opens the home page; blocking there fills the blacklist tab.
            Assert.Contains("Pop_HomepagePanel(Clone)", s[8]);
            Assert.Contains("Label_Name \"pob1009\"", s[8]);
            Assert.Matches(new Regex(@"Button_Blacklist\s+Selected\s+Label_NumSelected ""1"""), s[9]);
            Assert.Contains("Label_Name \"pob1009\"", s[9]);
        }
    }

    [Fact]
    public void NewFansToastAfterAFollow()
    {
        // A (pob1001) stays in the lobby while B follows A by name.
        using (GameRun run = new GameRun())
        using (Client a = new Client(run))
        {
            // A's device stays open through the Client, so the toast can reach it while B's
            // separate device follows it.
            a.Show(Boot);
            new GameRun(serve: false).Play(Boot + "; click Button_Nexus; wait 1; " + FollowByName("pob1001") + "; wait 2");
            Assert.Contains("Label_FansNum \"你有1个新粉丝\"", a.Show("wait 1"));
            string relations = a.Show("click Button_FansNum; wait 1.5");
            Assert.Contains("Pop_NexusPanel(Clone)", relations);
            Assert.Matches(new Regex(@"Button_Fans\s+UnSeleted\s+Label_NumUnSelected ""1""\s+Texture_UnSelectedHint\s+Label_UnSelectedHint ""1"""), relations);
        }
    }

    [Fact]
    public void GuestbookReadAndLoadMore()
    {
        using (GameRun run = new GameRun())
        {
            // Six notes are posted after the first show. After Button_Top only five items are
            // listed and the oldest, note1, is missing; clicking GameObj_End adds it, for six.
            string[] s = WithB(run, OpenB + "; " + Guestbook + "; show; " + string.Join("; ", Enumerable.Range(1, 6).Select(i => Post("note" + i)))
                + "; click Button_Top; wait 1.5; show; click GameObj_End; wait 1.5; show");
            Assert.Contains("Label_MessageNum \"(0)\"", s[0]);
            Assert.Contains("Label_End \"没有更多留言了\"", s[0]);
            Assert.Contains("Label_MessageNum \"(6)\"", s[1]);
            Assert.Equal(5, Regex.Matches(s[1], "GameObj_Item\\(Clone\\)").Count);
            Assert.DoesNotContain("\"note1\"", s[1]);
            Assert.Contains("Label_End \"点击加载更多\"", s[1]);
            Assert.Contains("Label_MainTxt \"note1\"", s[2]);
            Assert.Equal(6, Regex.Matches(s[2], "GameObj_Item\\(Clone\\)").Count);
            Assert.Contains("Label_End \"没有更多留言了\"", s[2]);
        }
    }

    [Fact]
    public void GuestbookPostAndReply()
    {
        using (GameRun run = new GameRun())
        {
            // The click on the note picks it as the reply target, so the second Post becomes note
            // 2, a reply to note 1 that quotes "pob1002:hello".
            string[] s = WithB(run, OpenB + "; " + Guestbook + "; " + Post("hello") + "; show; click GameObj_Item(Clone); " + Post("thanks") + "; wait 0.5; show");
            Assert.Contains("Label_Pop \"留言成功\"", s[0]);
            Assert.Contains("Label_MessageNum \"(1)\"", s[0]);
            Assert.Contains("Label_MainTxt \"hello\"", s[0]);
            Assert.Contains("Label_Pop \"回复成功\"", s[1]);
            Assert.Contains("Label_MessageNum \"(2)\"", s[1]);
            Assert.Contains("Label_MainTxt \"thanks\"", s[1]);
            Assert.Contains("Label_ReplyScript \"pob1002:hello\"", s[1]);
            Assert.Equal(2, Regex.Matches(s[1], "GameObj_Item\\(Clone\\)").Count);
            Assert.Contains("note 2 by pob1002 on pob1001's page replies to 1: thanks", run.ServerLog);
        }
    }

    [Fact]
    public void GuestbookLikeAndUnlike()
    {
        using (GameRun run = new GameRun())
        {
            // B writes on its own page; A likes the note, then takes the like back.
            new GameRun(serve: false).Play(Boot + "; click Sprite_Head; wait 1.5; " + Guestbook + "; " + Post("likeme"));
            // B's separate device first writes a note on its own page, so A opens B's guestbook on
            // one note with zero likes. Two clicks of the same button like it and then take the
            // like back.
            string[] s = GameRun.Screens(run.Play(Boot + "; " + OpenB + "; " + Guestbook + "; show; click Button_Nice; wait 1; show; click Button_Nice; wait 1; show"));
            Assert.Contains("Label_NiceNum \"0\"", s[0]);
            Assert.Contains("Label_NiceNum \"1\"", s[1]);
            Assert.Contains("Label_NiceNum \"0\"", s[2]);
        }
    }

    [Fact]
    public void GuestbookDelete()
    {
        using (GameRun run = new GameRun())
        {
            // The player writes three notes on its own page; on the next start it deletes the newest, the first shown.
            string own = Boot + "; click Sprite_Head; wait 1.5; " + Guestbook;
            // The same device starts twice. The first start writes notes 1 to 3; the second lists
            // them newest first and deletes the item it clicks first, note 3.
            run.Play(own + "; " + Post("first") + "; " + Post("second") + "; " + Post("oops"));
            string[] s = GameRun.Screens(run.Play(own + "; show; click GameObj_Item(Clone)/Button_More; wait 0.5; click Button_Delete; wait 1.5; show"));
            Assert.Matches(new Regex(@"Label_MainTxt ""oops""(.|\n)*Label_MainTxt ""second""(.|\n)*Label_MainTxt ""first"""), s[0]);
            Assert.Contains("Label_MessageNum \"(2)\"", s[1]);
            Assert.Matches(new Regex(@"Label_MainTxt ""second""(.|\n)*Label_MainTxt ""first"""), s[1]);
            Assert.DoesNotContain("oops", s[1]);
            Assert.Contains("note 3 deleted by pob1001", run.ServerLog);
        }
    }

    [Fact]
    public void RankListsForEachKindAndPeriodMarkTheOwnRow()
    {
        using (GameRun run = new GameRun())
        {
            // Each kind's screens cover its three periods in turn, so the kill list is s[1] to
            // s[3], fans s[4] to s[6] and soul s[7] to s[9]; the home page is s[10], and the list
            // after closing it is s[11].
            const string Periods = "; wait 1; show; click Button_Week/UnSelected; wait 1; show; click Button_Month/UnSelected; wait 1; show";
            // A follows B before opening the ranks, which gives B the one fan counted in the fans
            // lists.
            string[] s = WithB(run, "click Button_Nexus; wait 1; " + FollowByName("pob1001") + "; wait 2; click Pop_NexusPanel(Clone)/Button_Back; "
                + "click Button_Rank; wait 1.5; show; click Pop_RankPanel(Clone)/Button_Kill" + Periods + "; click Pop_RankPanel(Clone)/Button_Fans" + Periods
                + "; click Button_Soul" + Periods + "; click Grid_RankList/UI_RecordRankItem(Clone); wait 1.5; show; click Pop_HomepagePanel(Clone)/GameObj_Common/Button_Back; wait 1.5; show");
            // Grades first; the own row is highlighted.
            Assert.Contains("Label_Level \"段位\"", s[0]);
            Assert.Matches(new Regex(@"Label_Name ""pob1001""(.|\n)*Label_Name ""\[c5d6fe\]pob1002"""), s[0]);
            // A's own row, named with the colour prefix, must be present in every kind and period,
            // s[1] to s[9].
            for (int i = 1; i <= 9; i++) Assert.Contains("Label_Name \"[c5d6fe]pob1002\"", s[i]);
            Assert.Contains("Label_Total \"总击杀人数\"", s[1]);
            Assert.Contains("Label_Up", s[2]);
            Assert.DoesNotContain("Label_Up", s[3]);
            // Fans: B has the new fan in every period.
            Assert.Contains("Label_Total \"总粉丝人数\"", s[4]);
            Assert.Matches(new Regex(@"Label_Name ""pob1001""\s+Texture_Man\s+Label_Up ""1""\s+Label_Sum ""1"""), s[4]);
            Assert.Matches(new Regex(@"Label_Name ""pob1001""\s+Texture_Man\s+Label_Sum ""1"""), s[6]);
            Assert.Contains("Label_Total \"总灵魂数\"", s[7]);
            foreach (string c in new[] { "c=31", "c=32", "c=35" })
            {
                // Each of the three kinds must be requested for periods 1, 2 and 3, nine requests
                // in all. Substring(2) strips "c=", so "c=31" with period 1 expects "msg c=31 [c,
                // 31]&[t, 1]".
                foreach (string t in new[] { "1", "2", "3" }) Assert.Contains("msg " + c + " [c, " + c.Substring(2) + "]&[t, " + t + "]", run.ServerLog);
            }
            // A row opens the home page; closing it goes back to the list.
            Assert.Contains("Pop_HomepagePanel(Clone)", s[10]);
            Assert.Contains("Pop_RankPanel(Clone)", s[11]);
            Assert.DoesNotContain("Pop_HomepagePanel(Clone)", s[11]);
        }
    }

    [Fact]
    public void HomePageOwnAndOthersWithDataAndMatchTabs()
    {
        using (GameRun run = new GameRun())
        {
            // There are four shows: A's own page (no GameObj_Others), B's page opened from the
            // ranks, its data tab, and its match record tab.
            string[] s = WithB(run, "click Sprite_Head; wait 1.5; show; click Pop_HomepagePanel(Clone)/GameObj_Common/Button_Back; wait 1; " + OpenB
                + "; show; click Button_Game/UnSeleted; wait 1.5; show; click Button_Record/UnSelected; wait 1.5; show");
            Assert.Contains("Label_Name \"pob1002\"", s[0]);
            Assert.DoesNotContain("GameObj_Others", s[0]);
            Assert.Contains("Label_Name \"pob1001\"", s[1]);
            Assert.Contains("GameObj_Others", s[1]);
            Assert.Contains("Label_Kill \"0\"", s[2]);
            Assert.Contains("LvlLabel \"见习泡泡一段\"", s[2]);
            Assert.Contains("GameObj_MatchRankView", s[3]);
            // B's home page is fetched with message c=14 and u=1001.
            Assert.Contains("msg c=14 [c, 14]&[u, 1001]", run.ServerLog);
        }
    }

    [Fact]
    public void GradePanelAndItsHelp()
    {
        using (GameRun run = new GameRun())
        {
            // HelpButton is clicked twice in a row before its show. Then the help's close button
            // and a click on NoticeBG must leave neither the level panel nor its help in s[3].
            string[] s = WithB(run, OpenB + "; click Button_Game/UnSeleted; wait 1.5; click GameObj_UserInfoView/LevelInfoBtn; wait 1; show; click NextButton; wait 0.5; show; "
                + "click HelpButton; click HelpButton; wait 1; show; click Pop_LevelHelpPanel(Clone)/Button_OFF; click NoticeBG; wait 1; show");
            Assert.Matches(new Regex(@"NoticeTitle ""当前段位""(.|\n)*LvlLabel ""见习泡泡一段"""), s[0]);
            Assert.Matches(new Regex(@"NoticeTitle ""下一段位""(.|\n)*LvlLabel ""见习泡泡二段"""), s[1]);
            Assert.Contains("CurLabel \"当前段位 （见习泡泡一段） 升降星规则：\"", s[2]);
            Assert.Contains("StarLabel \"1.在自由模式中排名前3,加1星;排名低于6,减1星\"", s[2]);
            Assert.DoesNotContain("Pop_LevelPanel", s[3]);
            Assert.DoesNotContain("Pop_LevelHelpPanel", s[3]);
        }
    }

    [Fact]
    public void GradeNoticeAfterLoginInANewSeason()
    {
        // Seasons of 15 seconds: A's first start is in the first; after B's, A's next login shows the new season's grade.
        string data = GameRun.CopyData();
        // The season length is written into the data folder that this run alone is given, not the
        // default data.
        File.WriteAllText(Path.Combine(data, "stubs/GameServer/season.txt"), "15");
        using (GameRun run = new GameRun(data))
        {
            string first = run.Play(Boot + "; show");
            // Booting B's separate device in between lets the 15-second season end before A's next
            // login.
            new GameRun(serve: false).Play(Boot);
            string next = run.Play(Boot + "; show");
            Assert.DoesNotContain("Pop_LevelNew", first);
            // The run's device boots first here, so it is pob1001, and its grade stays 1 across
            // the season change.
            Assert.Contains("season 1 ended for pob1001: grade 1 -> 1", run.ServerLog);
            // Only the last screen of the second start is checked for the new-season grade pop.
            Assert.Matches(new Regex(@"Pop_LevelNew\(Clone\)(.|\n)*LvlLabel ""见习泡泡一段"""), GameRun.Screens(next).Last());
        }
    }
}
