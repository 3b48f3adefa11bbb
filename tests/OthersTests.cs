// The battle with others, from the start, with one or two
// players (two Host runs at once) against one stand-in on map 1001.
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class OthersTests
{
    // Boot, close the notice (logs in), start: the first-run guide closes to the battle-ready screen, whose start enters.
    const string Enter = "wait 6; click Pop_NoticePanel(Clone)/Button_Land; wait 2; click Button_Land; wait 1; click CloseButton; wait 1; "
        + "click Pop_BattleReady(Clone)/Button_Land; wait 5";

    // Plays two devices against the run's server at once, the second starting a second later; gives back both logs.
    static string[] Together(GameRun run, string first, string second)
    {
        using (GameRun device = new GameRun(serve: false))
        {
            Task<string> other = Task.Run(() => { Thread.Sleep(1000); return device.Play(second); });
            return new[] { run.Play(first), other.Result };
        }
    }

    static string Name(string log)
    {
        return Regex.Match(log, "Self_NameLabel \"(\\S+)\"").Groups[1].Value;
    }

    // The second player shows in the first's rank list, its moves are relayed, and its leaving marks its row "--".
    [Fact]
    public void OthersJoinMoveAndLeave()
    {
        using (GameRun run = new GameRun())
        {
            string[] logs = Together(run, Enter + "; wait 4; show; wait 8; show", Enter + "; show; hold A 0.5; wait 6");
            string b = Name(logs[1]);
            Assert.Matches("Label_RankingList \"" + b + "\"\\s+Label_KillCount \"0\"", logs[0].Substring(0, logs[0].LastIndexOf("[Host] show")));
            Assert.Matches("player 2 " + b + " stops at .*, told 1", run.ServerLog);
            Assert.Contains("player 2 " + b + " left", run.ServerLog);
            Assert.Matches("Label_RankingList \"" + b + "\"\\s+Label_KillCount \"--\"", logs[0].Substring(logs[0].LastIndexOf("[Host] show")));
        }
    }

    // The role's skill (101: 推泡, one charge, 10 s) kicks the hero's own bomb away; the cool-down shows and a
    // second click within it sends nothing.
    [Fact]
    public void SkillCoolDownAndEffect()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter.Replace("click Pop_BattleReady", "click Grid_Role/RoleCarrerItem(Clone); wait 1; click Pop_BattleReady")
                + "; click Button_Release; wait 0.3; click Button_skill1; wait 0.5; show; click Button_skill1; wait 3");
            Assert.Matches("Button_skill1\\s+Texture_skill\\s+SkillNameLabel \"\"\\s+SpriteCD", log);
            Assert.Single(Regex.Matches(run.ServerLog, "casts skill 1001 way \\d, charges left 0"));
            Assert.Matches("bomb (\\d+) kicked from \\(0.00,0.00\\) to \\((?!0.00,0.00)", run.ServerLog);
            Assert.DoesNotContain("refused", run.ServerLog);
        }
    }

    // The saved role's skill (301: 冰冻) freezes the second player next to the hero: its skill and bomb buttons are
    // disabled until the buff ends.
    [Fact]
    public void SkillBuffAndItsEnd()
    {
        using (GameRun run = new GameRun())
        {
            System.IO.Directory.CreateDirectory(run.Persistent);
            System.IO.File.WriteAllText(System.IO.Path.Combine(run.Persistent, "PlayerPrefs.txt"), "carrerId\ti\t301\n");
            string[] logs = Together(run, Enter + "; wait 4.5; click Button_skill1; wait 6",
                Enter + "; hold D 1.3; wait 0.3; hold S 0.6; wait 2.5; show; wait 4; show");
            string[] b = logs[1].Split(new[] { "[Host] show" }, System.StringSplitOptions.None);
            Assert.Matches("player 2 \\S+ gets buff 1003 \\((\\d+)\\) for 3 s[\\s\\S]*buff \\d+ of player 2 \\S+ ends", run.ServerLog);
            Assert.Matches("Button_skill1\\s+Texture_skill\\s+SkillNameLabel \"\"\\s+GameObj_Disable", b[1]);
            Assert.Contains("GameObj_ReleaseDisable", b[1]);
            Assert.DoesNotContain("GameObj_ReleaseDisable", b[2]);
        }
    }

    // Dead, the hero (saved role 301) picks another role on the ready screen; the relife carries it, the room
    // answers its skill, which is cast after relife.
    [Fact]
    public void SkillChangesWhileDead()
    {
        using (GameRun run = new GameRun())
        {
            System.IO.Directory.CreateDirectory(run.Persistent);
            System.IO.File.WriteAllText(System.IO.Path.Combine(run.Persistent, "PlayerPrefs.txt"), "carrerId\ti\t301\n");
            string log = run.Play(Enter + "; click Button_Release; wait 7.5; show; click Button_Ready; wait 1; click Grid_Role/RoleCarrerItem(Clone); "
                + "wait 0.5; click Pop_BattleReady(Clone)/Button_Land; wait 1; click Button_PlayOn; wait 1; click Button_skill1; wait 0.5");
            Assert.Contains("Pop_HeroDeadPanel(Clone)", log);
            Assert.Matches("changes skill to 1001\\s+.*relifes at [^\\n]*\\s+.*casts skill 1001 ", run.ServerLog);
        }
    }

    // The clock counts down, the ping shows, the rank list has the hero and the watcher count.
    [Fact]
    public void RankListClockAndPing()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; show; wait 6; show");
            MatchCollection times = Regex.Matches(log, "Label_Time \"0(\\d):(\\d\\d)\"");
            Assert.Equal(2, times.Count);
            int first = int.Parse(times[0].Groups[1].Value) * 60 + int.Parse(times[0].Groups[2].Value);
            int second = int.Parse(times[1].Groups[1].Value) * 60 + int.Parse(times[1].Groups[2].Value);
            Assert.InRange(first - second, 5, 7);
            Assert.Matches("Label_Ping \"\\d+ms\"", log);
            Assert.Contains("Label_RankingList \"[u]" + Name(log) + "[/u]\"", log);
            Assert.Contains("Watch_NumLabel \"观看人数：0\"", log);
        }
    }

    // Entering, the room's voice address and id go to the phone's voice plug-in, which registers the mic.
    [Fact]
    public void VoiceRegistration()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter);
            Assert.Contains("currentActivity.SetUDPIP(127.0.0.1:8790|1001)", log);
            Assert.Contains("currentActivity.RegisterMic(1|0|0)", log);
        }
    }

    // The mic button asks to speak; the answer's cost and countdown show and the plug-in records.
    [Fact]
    public void Speak()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Enter + "; click Button_Mic; wait 1; show");
            Assert.Matches("Button_Mic\\s+MicCost \"-10\"\\s+Label_MicTime \"[89]\"(\\s+\\S+)*\\s+Label_Mic \"正在说话\\([89]\\)\"", log);
            Assert.Contains("currentActivity.StartMicRecoder()", log);
            Assert.Contains("player 1 " + Name(log) + " speaks for 10 s", run.ServerLog);
        }
    }

    // The other player hears the speaker (name shown, the plug-in told), then mutes and unmutes them.
    [Fact]
    public void HearBanAndUnbanASpeaker()
    {
        using (GameRun run = new GameRun())
        {
            string[] logs = Together(run, Enter + "; wait 2; click Button_Mic; wait 8",
                Enter + "; wait 3; show; click NotMicBtn; wait 1; show; click NotMicBtn; wait 1; show");
            string[] shows = logs[1].Split(new[] { "[Host] show" }, System.StringSplitOptions.None);
            Assert.Equal(4, shows.Length);
            Assert.Matches("Label_MicingName \"" + Regex.Match(run.ServerLog, "player 1 (\\S+) speaks").Groups[1].Value + "\"\\s+Attention\\s+NotMicBtn\\s+Lable_Btn \"屏蔽\"\\s+\\[Host\\] end", shows[1]);
            Assert.Contains("currentActivity.NoticeStartSpeak()", logs[1]);
            Assert.Matches("Lable_Btn \"取消屏蔽\"\\s+Sprite_Not", shows[2]);
            Assert.Contains("Lable_Btn \"屏蔽\"\n", shows[3].Replace("\r", ""));
            Assert.Matches("currentActivity.ShieldSpeakMic\\(\\d+\\|\\d+\\)", logs[1]);
            Assert.Matches("currentActivity.BackShieldSpeakMic\\(\\d+\\|\\d+\\)", logs[1]);
            Assert.Matches("voice ban \\S+ mutes \\d+\\s[\\s\\S]*voice unban \\S+ mutes \\s", run.ServerLog);
        }
    }

    // Three times the second player walks into the blast of the first's bomb at the middle (which steps two cells
    // left, then back); the third kill in a row gives the first a kill tip.
    [Fact]
    public void ThreeKillsGiveATip()
    {
        using (GameRun run = new GameRun())
        {
            const string Bomb = "click Button_Release; hold A 0.66", Back = "hold D 0.66";
            const string Walk = "wait 0.5; hold A 1.3; wait 0.3; hold S 0.6", Relife = "click Button_PlayOn";
            string[] logs = Together(run,
                Enter + "; wait 4.5; " + Bomb + "; wait 7.8; " + Back + "; wait 2.3; " + Bomb + "; wait 7.8; " + Back + "; wait 2.3; " + Bomb + "; wait 3.3; show",
                Enter + "; hold D 1.3; wait 0.3; hold S 0.6; wait 8.8; " + Relife + "; " + Walk + "; wait 8.8; " + Relife + "; " + Walk + "; wait 6");
            string killer = Regex.Match(run.ServerLog, "player 1 (\\S+) \\(carrer").Groups[1].Value;
            Assert.Equal(3, Regex.Matches(run.ServerLog, "player 2 \\S+ killed by 1 ").Count);
            Assert.Contains("kill tip for player 1 " + killer + ": streak 3", run.ServerLog);
            Assert.Contains("Pop_KillTipPanel(Clone)\n      Label_KillTip \"" + killer + "正在[40c06b]大杀特杀[-]\"", logs[0].Replace("\r", ""));
        }
    }

    // The second player opens the first's home page from the rank list; watching it before the first
    // plays gives the error, watching once it plays shows the match (the first's rank list counts the watcher; the
    // watcher registers for the room's voice), then the second joins it from watching.
    [Fact]
    public void WatchAPlayerAndJoin()
    {
        using (GameRun run = new GameRun())
        {
            string[] logs = Together(run, Enter.Replace("wait 2; click Button_Land", "wait 14; click Button_Land") + "; wait 12; show; wait 15",
                "wait 7; click Pop_NoticePanel(Clone)/Button_Land; wait 4; click Button_Rank; wait 1.5; click Grid_RankList/UI_RecordRankItem(Clone); wait 1.5; "
                + "click Button_Match; wait 1; show; wait 1; show; wait 15; click Button_Match; wait 5; show; wait 8; click Button_Play; wait 5; show");
            string[] a = logs[0].Split(new[] { "[Host] show" }, System.StringSplitOptions.None);
            string[] b = logs[1].Split(new[] { "[Host] show" }, System.StringSplitOptions.None);
            string watched = Name(logs[0]);
            Assert.Contains("Label_Pop \"玩家不在游戏\"", b[1] + b[2]);
            Assert.Matches("pob1002 watches player 1 " + watched, run.ServerLog);
            Assert.Contains("currentActivity.SetUDPIP(127.0.0.1:8790|1002)", b[2]);
            Assert.Contains("currentActivity.RegisterMic(1|0|1001)", b[2]);
            Assert.Matches("Self_NameLabel \"" + watched + "\"[\\s\\S]*Watch_NumLabel \"观看人数：1\\(1\\)\"[\\s\\S]*Button_Play\\s+Button_Exit", b[3]);
            Assert.Contains("Watch_NumLabel \"观看人数：1(1)\"", a[1]);
            Assert.Matches("room 1: pob1002 \\(model 1, oid 1001\\) joins as player 2", run.ServerLog);
            Assert.Contains("Label_RankingList \"[u]" + Name(b[4]) + "[/u]\"", b[4]);
        }
    }
}
