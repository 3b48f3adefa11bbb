// The battle, from the start, against the room server stand-in on map
// 1001: the hero spawns at (0,0) in the middle row, a wall stands three cells to its left, a box that drops the
// bomb prop one cell to its right, one that drops the soul prop one cell below it. Positions come from the room
// server's log of the stops the client reports.
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class BattleTests
{
    // Boot, close the notice (logs in), start: the first-run guide closes to the battle-ready screen, whose start enters.
    const string Enter = "wait 6; click Pop_NoticePanel(Clone)/Button_Land; wait 2; click Button_Land; wait 1; click CloseButton; wait 1; "
        + "click Pop_BattleReady(Clone)/Button_Land; wait 5";

    // What each show printed, from 1 on (0: what came before the first).
    static string[] Shows(string log)
    {
        string[] shows = log.Split(new[] { "[Host] show" }, System.StringSplitOptions.None);
        for (int i = 1; i < shows.Length; i++) shows[i] = shows[i].Substring(0, shows[i].IndexOf("[Host] end"));
        return shows;
    }

    // The x of each stop the room server logged.
    static double[] Stops(string serverLog)
    {
        MatchCollection stops = Regex.Matches(serverLog, @"stops at \((-?\d+\.\d+),-?\d+\.\d+\)");
        double[] x = new double[stops.Count];
        for (int i = 0; i < x.Length; i++) x[i] = double.Parse(stops[i].Groups[1].Value, CultureInfo.InvariantCulture);
        return x;
    }

    // The guide's pages lead to the battle-ready screen; the role picked there is the one the room gets.
    [Fact]
    public void GuideLeadsToBattleReadyAndThePickedRoleIsSent()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play("wait 6; click Pop_NoticePanel(Clone)/Button_Land; wait 2; click Button_Land; wait 1; show; "
                + "click DragBtn; wait 1; click DragBtn; wait 1; click DragBtn; wait 1; show; "
                + "click Grid_Role/RoleCarrerItem(Clone); wait 1; show; click Pop_BattleReady(Clone)/Button_Land; wait 5");
            string[] shows = Shows(log);
            Assert.Contains("Pop_GuidePanel(Clone)", shows[1]);
            Assert.DoesNotContain("Pop_GuidePanel(Clone)", shows[2]);
            Assert.Contains("Label_Land \"进入游戏\"", shows[2]);
            Assert.Contains("Label_Name1 \"推泡\"", shows[3]);
            Assert.Matches(@"joins as player 1 \S+, carrer 101", run.ServerLog);
            Assert.Contains("(carrer 101) enters", run.ServerLog);
        }
    }

    // The room login and the map load end in the battle panel: clock, rank list with the hero, the operate block;
    // the hero is at its spawn, the middle cell (a short step right stops just right of it).
    [Fact]
    public void EnteringShowsTheBattlePanelAndTheHeroAtItsSpawn()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; show; hold D 0.2; wait 0.5");
            string name = Regex.Match(log, "Self_NameLabel \"(\\S+)\"").Groups[1].Value;
            Assert.Contains("room login ", run.ServerLog);
            Assert.Contains("player 1 " + name + " (carrer", run.ServerLog);
            Assert.Contains(") enters at (0.00,0.00)", run.ServerLog);
            Assert.Contains("Pop_BattlePanel(Clone)", log);
            Assert.Matches("Label_Time \"0[23]:[0-5][0-9]\"", log);
            Assert.Contains("Label_RankingList \"[u]" + name + "[/u]\"", log);
            Assert.Contains("Button_Release", log);
            double[] stops = Stops(run.ServerLog);
            Assert.Single(stops);
            Assert.InRange(stops[0], 0.2, 0.9);
        }
    }

    // Holding a key moves the hero; the wall three cells to the left stops it at its edge (-2.5 less the radius).
    [Fact]
    public void HoldingAKeyMovesTheHeroUntilAWallStopsIt()
    {
        using (GameRun run = new GameRun())
        {
            run.Play(Enter + "; hold A 1.5; wait 0.5; hold D 0.3; wait 0.5");
            double[] stops = Stops(run.ServerLog);
            Assert.Equal(2, stops.Length);
            Assert.InRange(stops[0], -2.3, -2.0);
            Assert.InRange(stops[1] - stops[0], 0.6, 1.2);
        }
    }

    // A bomb dropped at the spawn explodes after its fuse while the hero is away; the box beside it goes and drops
    // its prop.
    [Fact]
    public void BombExplodesDestroysTheBoxAndDropsAProp()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; key Space; hold A 1; wait 4; show");
            Assert.Matches(@"drops bomb (\d+) at \(0\.00,0\.00\)", run.ServerLog);
            Assert.Contains("box 3 at (1.00,0.00) destroyed, drops prop 1", run.ServerLog);
            Assert.Matches(@"bomb \d+ explodes, reach 1,1,1,1", run.ServerLog);
            Assert.DoesNotContain("killed", run.ServerLog);
            Assert.DoesNotContain("Pop_HeroDeadPanel", log);
        }
    }

    // Walking onto the dropped bomb prop eats it: the bomb counter goes up (its tip shows) and the room counts it;
    // then the soul prop below the spawn: the soul counter goes up.
    [Fact]
    public void EatingThePropRaisesItsCounter()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; key Space; hold A 1; wait 4; show; hold D 1.2; show; hold A 0.4; hold S 0.4; wait 2; show");
            string[] shows = Shows(log);
            Assert.DoesNotMatch(@"Effect\s+bomb", shows[1]);
            Assert.Matches(@"Effect\s+bomb", shows[2]);
            Assert.Contains("eats prop 1 at (1.00,0.00): bombs 2 power 1", run.ServerLog);
            Assert.Contains("SoulNum \"0\"", shows[2]);
            Assert.Contains("SoulNum \"1\"", shows[3]);
            Assert.Contains("eats prop 4 at (0.00,-1.00): bombs 2 power 1 speed 0 souls 1", run.ServerLog);
        }
    }

    // Staying on one's bomb kills the hero: the death panel shows the killer and counts down; continue relifes the
    // hero at the spawn, where it moves again.
    [Fact]
    public void StandingInTheBlastKillsAndRelifePutsTheHeroBack()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; key Space; wait 8; show; wait 2; show; click Button_PlayOn; wait 1; hold D 0.2; wait 0.5; show");
            string[] shows = Shows(log);
            string name = Regex.Match(log, "Self_NameLabel \"(\\S+)\"").Groups[1].Value;
            Assert.Contains("Label_KillMessage \"[a0bdff]你被[-][cbdef7][u]" + name + "[/u][-][a0bdff]炸死了!\"", shows[1]);
            Assert.Contains("Label_Died \"死亡数: 1\"", shows[1]);
            int first = int.Parse(Regex.Match(shows[1], @"继续比赛\((\d+)\)").Groups[1].Value);
            int later = int.Parse(Regex.Match(shows[2], @"继续比赛\((\d+)\)").Groups[1].Value);
            Assert.InRange(first - later, 1, 3);
            Assert.DoesNotContain("Pop_HeroDeadPanel", shows[3]);
            Assert.Contains("Pop_BattlePanel(Clone)", shows[3]);
            Assert.Contains("player 1 " + name + " killed by 1 " + name, run.ServerLog);
            Assert.Contains("relifes at (0.00,0.00)", run.ServerLog);
            double[] stops = Stops(run.ServerLog);
            Assert.InRange(stops[stops.Length - 1], 0.2, 0.9);
        }
    }

    // Two players end a short round: the end panel with the place, the grade gone up, the results with
    // both rows and the follow button on the other's, following from there; one more goes back to the lobby, where the
    // record holds the match.
    [Fact]
    public void RoundEndsWithResultsFollowAndOneMore()
    {
        using (GameRun run = new GameRun(round: 20))
        using (GameRun other = new GameRun(serve: false))
        {
            const string round = Enter + "; wait 25; show; click BG; wait 1; show; click BG; wait 2; show";
            Task<string> second = Task.Run(() => other.Play(round + "; click Button_OneMore; wait 2"));
            string log = run.Play(round + "; click Button_guanzhu; wait 0.5; show; click Button_OneMore; wait 3; show; "
                + "click Button_UserInfo; wait 2; click Button_GameRecord; wait 2; show");
            second.Wait();
            string[] shows = Shows(log);
            string name = Regex.Match(log, @"Input_account \[(\S+)\]").Groups[1].Value;
            Assert.Contains("Pop_LevelBattleEndPanel(Clone)", shows[1]);
            Assert.Matches("LvLabel \"第[12]名\"", shows[1]);
            Assert.Contains("Pop_LevelGoUpPanel(Clone)", shows[2]);
            Assert.Contains("Title \"恭喜你！段位提升\"", shows[2]);
            Assert.Contains("Pop_GameOverPanel(Clone)", shows[3]);
            Assert.Equal(2, Regex.Matches(shows[3], "Label_Kill \"0\"").Count);
            Assert.Contains("Label_Name \"" + name + "\"", shows[3]);
            Assert.Contains("Button_guanzhu", shows[3]);
            Assert.Contains("关注成功", shows[4]);
            Assert.Contains("Label_Followed", shows[4]);
            Assert.Contains("Pop_LoginPanel(Clone)", shows[5]);
            Assert.DoesNotContain("Pop_GameOverPanel", shows[5]);
            Assert.Matches("UI_RecordRankItem\\(Clone\\)\\s+Label_name \"" + name + "\"\\s+Label_ranking \"[12]\"", shows[6]);
            Assert.Equal(2, Regex.Matches(run.ServerLog, @"room 1 ends: [12]\. player \d \S+ kills 0 deaths 0, grade 1/1").Count);
        }
    }

    // Escape in a fight, and the death panel's return, each leave the battle for the lobby; the room sees them go.
    [Fact]
    public void EscapeAndTheDeathPanelsReturnLeaveTheBattle()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; key Escape; wait 3; show; click Button_Land; wait 1; click Pop_BattleReady(Clone)/Button_Land; "
                + "wait 5; key Space; wait 8; click Button_Return; wait 3; show");
            string[] shows = Shows(log);
            foreach (string show in new[] { shows[1], shows[2] })
            {
                Assert.Contains("Pop_LoginPanel(Clone)", show);
                Assert.DoesNotContain("Pop_BattlePanel", show);
                Assert.DoesNotContain("Pop_HeroDeadPanel", show);
            }
            Assert.Matches(@"room 1: player 1 \S+ left", run.ServerLog);
            Assert.Contains("killed by", run.ServerLog);
            Assert.Matches(@"room 2: player 1 \S+ left", run.ServerLog);
        }
    }

    // The room link lost in battle (the team link stays) gives the dialog, whose button goes back to the
    // login panel, the battle panel closed.
    [Fact]
    public void LostRoomLinkGoesBackToTheLogin()
    {
        using (GameRun run = new GameRun())
        using (Client player = new Client(run))
        {
            Assert.Contains("Pop_BattlePanel", player.Show(Enter));
            Assert.Equal("room links cut: 1", new System.Net.WebClient().DownloadString("http://127.0.0.1:8780/roomcut"));
            Assert.Contains("服务器已断开链接，请重新登录", player.Show("wait 5"));
            string login = player.Show("click Button_SingleConfirm; wait 3");
            Assert.Contains("Pop_LoginPanel", login);
            Assert.DoesNotContain("Pop_BattlePanel", login);
        }
    }
}
