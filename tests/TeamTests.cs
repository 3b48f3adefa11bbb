// The team screens, from the start, with one or two players against one stand-in.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class TeamTests
{
    // The closed team service says when it opens; once open the team button makes a team and shows its room.
    [Fact]
    public void CreateTeamAndSeeTheRoom()
    {
        using (GameRun run = new GameRun())
        using (Client a = new Client(run))
        {
            string name = Boot(run, a)[0];
            Admin("/teamopen?t=3600");
            Assert.Contains("团战模式暂未开放，距离开放还有00:59:", a.Show("click Button_GB; wait 1"));
            Admin("/teamopen?t=0");
            string room = a.Show("click Button_GB; wait 2");
            Assert.Contains("Label_TeamName \"" + name + "的队伍(1/5)\"", room);
            Assert.Matches("UI_RecordRankItem\\(Clone\\)\\s+Texture_Head\\s+Label_name \"" + name + "\"\\s+Nickname\\s+Label_Nickname \\[.+\\]", room);
            Assert.Contains("team " + name + " CreateTeam", run.ServerLog);
        }
    }

    // The own row's nickname, typed and random, is saved; a too long one is refused by the server, a sensitive one
    // by the client.
    [Fact]
    public void ChangeTheTeamNickname()
    {
        using (GameRun run = new GameRun())
        using (Client a = new Client(run))
        {
            string name = OpenTeam(run, a);
            Assert.Contains("Label_Pop \"修改成功\"", a.Show("type Label_Nickname 队长小明; submit Label_Nickname; wait 1"));
            Assert.Contains("team name " + name + " = 队长小明", run.ServerLog);
            int from = run.ServerLog.Length;
            a.Do("click UI_RecordRankItem(Clone)/Button_Random; wait 1").Until("[Host] > wait");
            Assert.Matches("team name " + name + " = (?!队长小明)", ServerWait(run, from, "team name " + name + " = "));
            Assert.Contains("Label_Pop \"名字非法\"", a.Show("type Label_Nickname 一二三四五六七八九十一二三四五; submit Label_Nickname; wait 1"));
            Assert.Contains("team name rejected: 一二三四五六七八九十一二三四五", run.ServerLog);
            Assert.Contains("请不要在昵称中输入敏感的词汇哦！", a.Show("type Label_Nickname GM; submit Label_Nickname; wait 1"));
            Assert.DoesNotContain("= GM", run.ServerLog);
            a.Show("type Label_Nickname gm; submit Label_Nickname; wait 1");
            Assert.DoesNotContain("= gm", run.ServerLog);
        }
    }

    // The role picked on the ready screen ("确定" goes back to the room) becomes the member's role in the team.
    [Fact]
    public void PickTheRoleForTheTeam()
    {
        using (GameRun run = new GameRun())
        using (Client a = new Client(run))
        {
            string name = OpenTeam(run, a);
            int from = run.ServerLog.Length;
            string ready = a.Show("click Button_Ready; wait 1");
            Assert.Contains("Label_Land \"确定\"", ready);
            string room = a.Show("click Grid_Role/RoleCarrerItem(Clone); click Pop_BattleReady(Clone)/Button_Land; wait 2");
            Assert.Contains("Pop_TeamPanel(Clone)", room);
            Assert.DoesNotContain("Pop_BattleReady(Clone)", room);
            MatchCollection lists = Regex.Matches(run.ServerLog.Substring(from), "members: (.*)");
            Assert.Matches("^" + name + " \\S+ 101 leader$", lists[lists.Count - 1].Groups[1].Value.Trim());
        }
    }

    // The leader's invite list holds the online mutual follows; the invitation pops up on the friend's screen.
    [Fact]
    public void InviteAnOnlineFriend()
    {
        using (GameRun run = new GameRun())
        using (GameRun device = new GameRun(serve: false))
        using (Client a = new Client(run))
        using (Client b = new Client(device))
        {
            string[] names = Friends(run, a, b);
            Assert.Contains("Pop_TeamPanel(Clone)", a.Show("click Button_GB; wait 2"));
            string list = a.Show("click Button_Invited; wait 2");
            Assert.Matches("UI_RecordRankItem\\(Clone\\)\\s+UnSeleted\\s+Label_name \"" + names[1] + "\"\\s+Label_State \"在线\"\\s+ItemButton_Show", list);
            string sent = a.Show("click ItemButton_Show; click Pop_InvitedPanel(Clone)/Button_Land; wait 1");
            Assert.Contains("Label_Pop \"已发送邀请\"", sent);
            Assert.Contains("Pop_TeamPanel(Clone)", sent);
            Assert.Matches("Pop_InviteTipsItem\\(Clone\\)\\s+Label_InviteContent \"" + names[0] + "邀请你加入队伍\\?\"", b.Show("wait 1"));
            Assert.Contains("team 1 invites " + names[1], run.ServerLog);
        }
    }

    // The invited friend declines, lets the invitation time out (15 s), and accepts: both see the team of two.
    [Fact]
    public void AnswerAnInvitation()
    {
        using (GameRun run = new GameRun())
        using (GameRun device = new GameRun(serve: false))
        using (Client a = new Client(run))
        using (Client b = new Client(device))
        {
            string[] names = Friends(run, a, b);
            a.Show("click Button_GB; wait 2");
            Invite(a, b);
            Assert.DoesNotContain("Pop_InviteTipsItem", b.Show("click Pop_InviteTipsItem(Clone)/Button_Cancel; wait 1"));
            Assert.Contains("team invitation declined by " + names[1], run.ServerLog);
            int from = run.ServerLog.Length;
            Invite(a, b);
            Assert.DoesNotContain("Pop_InviteTipsItem", b.Show("wait 16"));
            Assert.Contains("team invitation declined by " + names[1], run.ServerLog.Substring(from));
            Invite(a, b);
            string joined = Room(b.Show("click Pop_InviteTipsItem(Clone)/Button_Ok; wait 2"));
            Assert.Contains("Label_TeamName \"" + names[0] + "的队伍(2/5)\"", joined);
            Assert.Contains("Label_OtherNickname", joined);
            Assert.DoesNotContain("\n      Button_Land", joined);
            string room = Room(a.Show("wait 1"));
            Assert.Contains("Label_TeamName \"" + names[0] + "的队伍(2/5)\"", room);
            Assert.Contains("\n      Button_Land", room);
            Assert.Contains("team 1 joined by " + names[1], run.ServerLog);
        }
    }

    // A member leaves (the leader sees the team shrink); the leader dissolves (the member is told, its room closes).
    [Fact]
    public void LeaveAndDissolveTheTeam()
    {
        using (GameRun run = new GameRun())
        using (GameRun device = new GameRun(serve: false))
        using (Client a = new Client(run))
        using (Client b = new Client(device))
        {
            string[] names = TeamOfTwo(run, a, b);
            Assert.Contains("Label_Content \"确认离开队伍？\"", b.Show("click Pop_TeamPanel(Clone)/Sprite_FuzzyBG; wait 1"));
            Assert.DoesNotContain("Pop_TeamPanel(Clone)", b.Show("click Button_SingleConfirm; wait 1"));
            Assert.Contains("Label_TeamName \"" + names[0] + "的队伍(1/5)\"", a.Show("wait 1"));
            Assert.Contains("team 1 left by " + names[1], run.ServerLog);
            Invite(a, b);
            Assert.Contains("(2/5)", b.Show("click Pop_InviteTipsItem(Clone)/Button_Ok; wait 2"));
            Assert.Contains("Label_Content \"确认解散队伍？\"", a.Show("click Pop_TeamPanel(Clone)/Sprite_FuzzyBG; wait 1"));
            a.Do("click Button_SingleConfirm");
            string told = b.Show("wait 1");
            Assert.DoesNotContain("Pop_TeamPanel(Clone)", a.Show("wait 0"));
            Assert.Contains("Label_Pop \"队伍已解散\"", told);
            Assert.DoesNotContain("Pop_TeamPanel(Clone)", told);
            Assert.Contains("team 1 dissolved by " + names[0], run.ServerLog);
        }
    }

    // The leader starts (first time: the prompt); every member gets the room address and key and logs in to the
    // room on the team map, whose rank list shows their team (green, its player count).
    [Fact]
    public void StartTheTeamMatch()
    {
        using (GameRun run = new GameRun())
        using (GameRun device = new GameRun(serve: false))
        using (Client a = new Client(run))
        using (Client b = new Client(device))
        {
            string[] names = TeamOfTwo(run, a, b);
            Assert.Contains("Pop_TeamPromptPanel(Clone)", a.Show("click Pop_TeamPanel(Clone)/Button_Land; wait 1"));
            a.Do("click Pop_TeamPromptPanel(Clone)/Button_Ok; wait 3");
            string log = ServerWait(run, 0, " joins as player ", 2);
            Assert.Contains("team 1 starts with 2", log);
            Assert.Matches("room 1: " + names[0] + " .*joins as player", log);
            Assert.Matches("room 1: " + names[1] + " .*joins as player", log);
            Assert.Contains("room 1 opens on map 2001", log);
            foreach (Client p in new[] { a, b })
            {
                string shown = p.Show("wait 1");
                Assert.Contains("Pop_BattlePanel(Clone)", shown);
                Assert.Matches("Label_RankingList \"\\[00FF00\\]1\\[-\\]\\(2\\)\"\\s+Label_KillCount \"0\"", shown);
                Assert.Contains("Analysis event 1005", p.Log);
            }
            Assert.Contains("Analysis event 1004", a.Log);
            Assert.Contains("Analysis event 1004", b.Log);
        }
    }

    // The team server's marquee: title, countdown and the notice file's third text.
    [Fact]
    public void ServerMarquee()
    {
        using (GameRun run = new GameRun())
        using (Client a = new Client(run))
        {
            Boot(run, a);
            Assert.Equal("marquee sent to 1", Admin("/teamnotice?t=30"));
            string shown = a.Show("wait 2");
            Assert.Matches("Pop_SeverNoticMsg\\(Clone\\)\\(Clone\\)\\s+Root\\s+Title \"系统公告\"\\s+Time \"00:00:2\\d\"\\s+ScrollView\\s+Text \"团战服务器公告：今晚八点举行团战赛。\"", shown);
        }
    }

    // Boots the players to the lobby and closes the notice (a login again, and a new team link); gives back the
    // account names.
    static string[] Boot(GameRun run, params Client[] players)
    {
        foreach (Client p in players) p.Do("wait 4");
        ServerWait(run, 0, "team login ", players.Length, 60);
        int from = run.ServerLog.Length;
        foreach (Client p in players) p.Do("click Pop_NoticePanel(Clone)/Button_Land");
        ServerWait(run, from, "team login ", players.Length);
        return Array.ConvertAll(players, p => Regex.Match(p.Show("wait 1"), "Label_Name \"(.+)\"").Groups[1].Value);
    }

    // Boots both players, who then follow each other by name from their relations panel (each gets the team server's
    // "followed you" push).
    static string[] Friends(GameRun run, Client a, Client b)
    {
        string[] names = Boot(run, a, b);
        Follow(a, names[1]);
        Assert.Contains("Label_FansNum \"你有1个新粉丝\"", b.Show("wait 1"));
        Follow(b, names[0]);
        Assert.Contains("team push: " + names[1] + " follows " + names[0], run.ServerLog);
        return names;
    }

    // The friends make a team: the leader (a) invites the other, who accepts; gives back the account names.
    static string[] TeamOfTwo(GameRun run, Client a, Client b)
    {
        string[] names = Friends(run, a, b);
        a.Show("click Button_GB; wait 2");
        Invite(a, b);
        b.Show("click Pop_InviteTipsItem(Clone)/Button_Ok; wait 2");
        return names;
    }

    static void Follow(Client p, string whom)
    {
        p.Show("click Button_Nexus; wait 1; click Button_Add; wait 1; type Input_Account " + whom
            + "; click Pop_CommonInputPanel(Clone)/Button_Land; wait 1; click Pop_NexusPanel(Clone)/Button_Back; wait 1");
    }

    // The leader (in the team room) invites the only friend, whose screen then shows the invitation.
    static void Invite(Client leader, Client friend)
    {
        leader.Show("click Button_Invited; wait 2; click ItemButton_Show; click Pop_InvitedPanel(Clone)/Button_Land; wait 1");
        Assert.Contains("Pop_InviteTipsItem(Clone)", friend.Show("wait 1"));
    }

    // The team room's part of a show.
    static string Room(string shown)
    {
        int at = shown.IndexOf("Pop_TeamPanel(Clone)");
        return at < 0 ? "" : shown.Substring(at);
    }

    static string OpenTeam(GameRun run, Client p)
    {
        string name = Boot(run, p)[0];
        Assert.Contains("Pop_TeamPanel(Clone)", p.Show("click Button_GB; wait 2"));
        return name;
    }

    static string Admin(string path)
    {
        using (WebClient web = new WebClient()) return web.DownloadString("http://127.0.0.1:8780" + path);
    }

    // Waits until the server log, from the given length on, holds the text (so many times); gives back that part.
    static string ServerWait(GameRun run, int from, string text, int times = 1, int seconds = 20)
    {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); ; Thread.Sleep(100))
        {
            string since = run.ServerLog.Substring(from);
            if (Regex.Matches(since, Regex.Escape(text)).Count >= times || DateTime.Now > end) return since;
        }
    }
}
