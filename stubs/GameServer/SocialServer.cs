// The social part of the game's HTTP side: follows and fans, friends (mutual follows),
// rivals (who killed whom), blocks, remarks, the home page's social fields, the guestbook, the rank lists, and the
// seasons whose end the next login announces (RetLoginMsg.Reward).
// Other server parts: the battle calls RecordKill(killer, victim) for each kill; the team server adds to OnFollow
// to push "followed you"; Follows(a, b) tells whether a follows b.
// A season is a calendar month, or, when <data>/stubs/GameServer/season.txt holds a number, that many seconds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using usercmd;
using UserCmdRet;

public partial class Account
{
    public readonly Dictionary<ulong, DateTime> Follows = new Dictionary<ulong, DateTime>();   // followed id -> since
    public readonly Dictionary<ulong, DateTime> Fans = new Dictionary<ulong, DateTime>();      // follower id -> since
    public readonly Dictionary<ulong, DateTime> Blocks = new Dictionary<ulong, DateTime>();    // blocked id -> since
    public readonly Dictionary<ulong, string> Remarks = new Dictionary<ulong, string>();       // id -> remark
    public readonly List<SocialServer.Note> Notes = new List<SocialServer.Note>();             // guestbook, oldest first
    public DateTime FansSeen = DateTime.MinValue, RivalsSeen = DateTime.MinValue;             // later ones are new
    public int Season = SocialServer.SeasonOf(DateTime.Now);
}

public static class SocialServer
{
    // (follower, followed) after each new follow.
    public static event Action<Account, Account> OnFollow;

    public class Note
    {
        public int Id;
        public Account Author;
        public DateTime Time;
        public string Text;
        public Note Reply;   // the note this one answers
        public readonly HashSet<ulong> Likes = new HashSet<ulong>();
    }

    class Kill
    {
        public DateTime Time;
        public Account Killer, Victim;
    }

    // Relation kinds of the list rows (RelType): the client marks 4, mutual.
    const uint Following = 1, Fan = 2, Mutual = 4;
    const int NotesPage = 5, RankRows = 50;
    const uint FloorLevel = 3;   // GradesConfig warningLevel: a new season starts no grade above it
    static readonly List<Kill> kills = new List<Kill>();
    static readonly DateTime started = DateTime.Now;
    static int nextNote = 1;
    static double seasonSeconds;

    public static void Register()
    {
        double seconds;
        string file = Path.Combine(Program.DataDir ?? "", "stubs/GameServer/season.txt");
        if (File.Exists(file) && double.TryParse(File.ReadAllText(file).Trim(), out seconds) && seconds > 0) seasonSeconds = seconds;
        new Thread(EndSeasons) { IsBackground = true }.Start();

        AccountServer.OnDetail += (who, shown, info) =>
        {
            info.IsFollow = Follows(who, shown);
            info.FollowNum = (uint)shown.Follows.Count;
            info.FansNum = (uint)shown.Fans.Count;
            info.BanListNum = (uint)shown.Blocks.Count;
            info.IsBanList = who.Blocks.ContainsKey(shown.Id);
            string remark;
            info.Remark = who.Remarks.TryGetValue(shown.Id, out remark) ? remark : "";
            info.OLState = StateOf(shown);
        };

        Msg.Handlers[(int)Command.RelationStat] = (ctx, who, args) =>
        {
            List<Account> rivals = Rivals(who).ToList();
            RetRelationStat stat = new RetRelationStat
            {
                FollowNum = (uint)who.Follows.Count,
                FansNum = (uint)who.Fans.Count,
                FansAddNum = (uint)who.Fans.Values.Count(t => t > who.FansSeen),
                BlackNum = (uint)rivals.Count,
                BlackAddNum = (uint)rivals.Count(r => kills.Any(k => k.Victim == who && k.Killer == r && k.Time > who.RivalsSeen)),
                BansNum = (uint)who.Blocks.Count,
                FriendNum = (uint)Friends(who).Count(),
            };
            return Msg.Reply((int)Command.RelationStat, stat);
        };
        Msg.Handlers[(int)Command.FollowList] = (ctx, who, args) =>
        {
            RetFollowList list = new RetFollowList();
            list.Players.AddRange(Page(Newest(who.Follows), args).Select(a => Row(who, a)));
            return Msg.Reply((int)Command.FollowList, list);
        };
        Msg.Handlers[(int)Command.FriendList] = (ctx, who, args) =>
        {
            RetFriendList list = new RetFriendList();
            list.Players.AddRange(Page(Friends(who), args).Select(a => Row(who, a)));
            return Msg.Reply((int)Command.FriendList, list);
        };
        Msg.Handlers[(int)Command.FansList] = (ctx, who, args) =>
        {
            RetFansList list = new RetFansList();
            foreach (Account a in Page(Newest(who.Fans), args))
            {
                list.players.Add(new RetFansList.FanUser
                {
                    Id = a.Id, Account = a.Name, Icon = a.Icon, Sex = a.Sex, State = StateOf(a), PassIcon = "",
                    IsNew = who.Fans[a.Id] > who.FansSeen ? 1u : 0u, RelType = Relation(who, a),
                });
            }
            who.FansSeen = DateTime.Now;
            return Msg.Reply((int)Command.FansList, list);
        };
        Msg.Handlers[(int)Command.EnemyList] = (ctx, who, args) =>
        {
            // Oldest first: the client turns the list round.
            RetBlackList list = new RetBlackList();
            foreach (Account a in Rivals(who))
            {
                list.players.Add(new RetBlackList.BlackUser
                {
                    Id = a.Id, Account = a.Name, Icon = a.Icon, Sex = a.Sex, State = StateOf(a), PassIcon = "",
                    BeKillNum = (uint)kills.Count(k => k.Killer == a && k.Victim == who), RelType = Relation(who, a),
                });
            }
            who.RivalsSeen = DateTime.Now;
            return Msg.Reply((int)Command.EnemyList, list);
        };
        Msg.Handlers[(int)Command.OPBanInfo] = (ctx, who, args) =>
        {
            RetBanInfoList list = new RetBanInfoList();
            foreach (KeyValuePair<ulong, DateTime> block in who.Blocks.OrderByDescending(b => b.Value))
            {
                Account a = Accounts.ById[block.Key];
                list.Data.Add(new RetBanInfoList.BanInfoMsg
                {
                    Id = who.Id + "-" + a.Id, ToId = a.Id, Account = a.Name, Sex = a.Sex, Icon = a.Icon, PassIcon = "",
                    Time = new DateTimeOffset(block.Value).ToUnixTimeSeconds(), State = StateOf(a),
                });
            }
            return Msg.Reply((int)Command.OPBanInfo, list);
        };

        // a = the account name (follow by name) or u = the id.
        Msg.Handlers[(int)Command.AddFollow] = (ctx, who, args) =>
        {
            Account to = args.ContainsKey("a") ? Accounts.ByName(args["a"]) : Find(args, "u");
            if (to == null) return Msg.Error((uint)ErrorCode.ErrAccountNotExist);
            if (to == who) return Msg.Error((uint)ErrorCode.ErrNoSelf);
            if (Follows(who, to)) return Msg.Error((uint)ErrorCode.ErrRelationAdded);
            DateTime now = DateTime.Now;
            who.Follows[to.Id] = now;
            to.Fans[who.Id] = now;
            Console.WriteLine("follow " + who.Name + " -> " + to.Name);
            if (OnFollow != null) OnFollow(who, to);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.UnFollow] = (ctx, who, args) =>
        {
            Account to = Find(args, "u");
            if (to == null) return Msg.Error(11);
            if (!who.Follows.Remove(to.Id)) return Msg.Error(6);
            to.Fans.Remove(who.Id);
            Console.WriteLine("unfollow " + who.Name + " -> " + to.Name);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.CheckFollow] = (ctx, who, args) =>
        {
            RetCheckFollows reply = new RetCheckFollows();
            foreach (string id in Arg(args, "f").Split(','))
            {
                Account a = Find(id);
                if (a != null) reply.Follows.Add(new RetCheckFollows.FollowFlag { Id = a.Id, IsFollow = Follows(who, a), FType = Relation(who, a) });
            }
            return Msg.Reply((int)Command.CheckFollow, reply);
        };
        Msg.Handlers[(int)Command.AddBan] = (ctx, who, args) =>
        {
            Account to = Find(args, "toid");
            if (to == null) return Msg.Error(11);
            if (to == who) return Msg.Error(6);
            who.Blocks[to.Id] = DateTime.Now;
            Console.WriteLine("block " + who.Name + " -> " + to.Name);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.DelBan] = (ctx, who, args) =>
        {
            Account to = Find(args, "toid");
            if (to == null || !who.Blocks.Remove(to.Id)) return Msg.Error(6);
            Console.WriteLine("unblock " + who.Name + " -> " + to.Name);
            return Msg.Error(0);
        };
        // An empty remark clears it.
        Msg.Handlers[(int)Command.AddUserNote] = (ctx, who, args) =>
        {
            Account to = Find(args, "u");
            if (to == null) return Msg.Error(11);
            string text = Arg(args, "t").Trim();
            if (text.Length == 0) who.Remarks.Remove(to.Id);
            else who.Remarks[to.Id] = text;
            Console.WriteLine("remark " + who.Name + " -> " + to.Name + ": " + text);
            return Msg.Error(0);
        };

        // The guestbook, newest first. Nothing is pinned: the top list is empty and counts the notes.
        Msg.Handlers[(int)Command.GetTopMessages] = (ctx, who, args) =>
        {
            Account owner = Find(args, "u");
            if (owner == null) return Msg.Error(11);
            return Msg.Reply((int)Command.GetTopMessages, new RetGetTopMessages { MsgNum = (uint)owner.Notes.Count });
        };
        // mid = "" gives the newest page, otherwise the page older than mid.
        Msg.Handlers[(int)Command.GetRecentMessages] = (ctx, who, args) =>
        {
            Account owner = Find(args, "u");
            if (owner == null) return Msg.Error(11);
            int mid;
            if (!int.TryParse(Arg(args, "mid"), out mid)) mid = int.MaxValue;
            RetRecentMessages reply = new RetRecentMessages { MsgNum = (uint)owner.Notes.Count };
            reply.Datas.AddRange(owner.Notes.Where(n => n.Id < mid).Reverse().Take(NotesPage).Select(n => Message(who, n)));
            return Msg.Reply((int)Command.GetRecentMessages, reply);
        };
        // Every note newer than mid.
        Msg.Handlers[(int)Command.GetNewMessages] = (ctx, who, args) =>
        {
            Account owner = Find(args, "u");
            if (owner == null) return Msg.Error(11);
            int mid;
            int.TryParse(Arg(args, "mid"), out mid);
            RetNewMessages reply = new RetNewMessages { MsgNum = (uint)owner.Notes.Count };
            reply.Datas.AddRange(owner.Notes.Where(n => n.Id > mid).Reverse().Select(n => Message(who, n)));
            return Msg.Reply((int)Command.GetNewMessages, reply);
        };
        Msg.Handlers[(int)Command.LeaveMessage] = (ctx, who, args) => Leave(who, Find(args, "u"), null, Arg(args, "t"));
        Msg.Handlers[(int)Command.ReplayMessage] = (ctx, who, args) =>
        {
            Account owner;
            Note note = FindNote(Arg(args, "mid"), out owner);
            if (note == null) return Msg.Error(6);
            return Leave(who, owner, note, Arg(args, "t"));
        };
        Msg.Handlers[(int)Command.AddMsgStar] = (ctx, who, args) =>
        {
            Account owner;
            Note note = FindNote(Arg(args, "mid"), out owner);
            if (note == null) return Msg.Error(6);
            if (note.Author == who) return Msg.Error(64);
            if (!note.Likes.Add(who.Id)) return Msg.Error(59);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.DelMsgStar] = (ctx, who, args) =>
        {
            Account owner;
            Note note = FindNote(Arg(args, "mid"), out owner);
            if (note == null) return Msg.Error(6);
            if (!note.Likes.Remove(who.Id)) return Msg.Error(60);
            return Msg.Error(0);
        };
        // The page's owner may delete any note on it, others their own.
        Msg.Handlers[(int)Command.DelMessage] = (ctx, who, args) =>
        {
            Account owner;
            Note note = FindNote(Arg(args, "mid"), out owner);
            if (note == null) return Msg.Error(6);
            if (owner != who && note.Author != who) return Msg.Error(203);
            owner.Notes.Remove(note);
            Console.WriteLine("note " + note.Id + " deleted by " + who.Name);
            return Msg.Error(0);
        };

        // The rank lists, t = 1 day, 2 week, 3 month: the gain in that time, then the total.
        // The kill and the soul lists share one form: each counts its own field of the record and the stats.
        foreach (Command kind in new[] { Command.EatNumRankList, Command.SoulNumRankList })
        {
            bool souls = kind == Command.SoulNumRankList;
            Msg.Handlers[(int)kind] = (ctx, who, args) =>
            {
                DateTime since = Since(args);
                RetEatNumRankList list = new RetEatNumRankList();
                list.Players.AddRange(Ranked(a => Gained(a, since, m => souls ? m.SoulNum : m.KillNum), a => souls ? a.SoulNum : a.KillNum)
                    .Select(r => new RetEatNumRankList.EatUser { Id = r.Item1.Id, Account = r.Item1.Name, Icon = r.Item1.Icon, Sex = r.Item1.Sex, IncEatNum = r.Item2, AllEatNum = r.Item3, PassIcon = "" }));
                return Msg.Reply((int)kind, list);
            };
        }
        Msg.Handlers[(int)Command.FanNumRankList] = (ctx, who, args) =>
        {
            DateTime since = Since(args);
            RetFansNumRankList list = new RetFansNumRankList();
            list.Players.AddRange(Ranked(a => (uint)a.Fans.Values.Count(t => t >= since), a => (uint)a.Fans.Count)
                .Select(r => new RetFansNumRankList.FansUser { Id = r.Item1.Id, Account = r.Item1.Name, Icon = r.Item1.Icon, Sex = r.Item1.Sex, IncFanNum = r.Item2, AllFanNum = r.Item3, PassIcon = "" }));
            return Msg.Reply((int)Command.FanNumRankList, list);
        };
        Msg.Handlers[(int)Command.GlevelRank] = (ctx, who, args) =>
        {
            RetGLevelRankList list = new RetGLevelRankList();
            list.Players.AddRange(Accounts.ById.Values.OrderByDescending(a => a.Level).ThenByDescending(a => a.Scores).ThenBy(a => a.Id).Take(RankRows)
                .Select(a => new RetGLevelRankList.LevelUser { Id = a.Id, Account = a.Name, Icon = a.Icon, Sex = a.Sex, Level = a.Level, Stars = a.Scores, PassIcon = "" }));
            return Msg.Reply((int)Command.GlevelRank, list);
        };
    }

    // A kill in a match, for the rivals list.
    public static void RecordKill(Account killer, Account victim)
    {
        if (killer == null || victim == null || killer == victim) return;
        kills.Add(new Kill { Time = DateTime.Now, Killer = killer, Victim = victim });
    }

    public static bool Follows(Account a, Account b)
    {
        return a != null && b != null && a.Follows.ContainsKey(b.Id);
    }

    // Blocked players may not leave notes on the blocker's page (and the room server may refuse their watching or joining).
    public static bool Blocked(Account owner, Account other)
    {
        return owner != null && other != null && owner.Blocks.ContainsKey(other.Id);
    }

    public static int SeasonOf(DateTime time)
    {
        if (seasonSeconds > 0) return 1 + (int)((time - started).TotalSeconds / seasonSeconds);
        return time.Year * 12 + time.Month;
    }

    // At each new season every grade comes down to the floor grade at most, without stars; the next login
    // shows the old and the new grade.
    static void EndSeasons()
    {
        while (true)
        {
            Thread.Sleep(500);
            lock (Accounts.Sync)
            {
                int season = SeasonOf(DateTime.Now);
                foreach (Account account in Accounts.ById.Values)
                {
                    if (account.Season >= season) continue;
                    uint level = Math.Min(account.Level, FloorLevel);
                    account.Reward = new RetLoginMsg.SReward { OldSeason = (uint)account.Season, OldLevel = account.Level, OldScores = account.Scores, NewLevel = level, NewScores = 0 };
                    Console.WriteLine("season " + account.Season + " ended for " + account.Name + ": grade " + account.Level + " -> " + level);
                    account.Level = level;
                    account.Scores = 0;
                    account.Season = season;
                }
            }
        }
    }

    static byte[] Leave(Account who, Account owner, Note reply, string text)
    {
        if (owner == null) return Msg.Error(11);
        if (Blocked(owner, who)) return Msg.Error(72);
        text = text.Trim();
        if (text.Length == 0) return Msg.Error(6);
        Note note = new Note { Id = nextNote++, Author = who, Time = DateTime.Now, Text = text, Reply = reply };
        owner.Notes.Add(note);
        Console.WriteLine("note " + note.Id + " by " + who.Name + " on " + owner.Name + "'s page" + (reply == null ? "" : " replies to " + reply.Id) + ": " + text);
        return Msg.Error(0);
    }

    static RecentMessage Message(Account who, Note n)
    {
        return new RecentMessage
        {
            MId = n.Id.ToString(), UId = n.Author.Id, Account = n.Author.Name, Icon = n.Author.Icon, PassIcon = "", Sex = n.Author.Sex,
            Time = (uint)new DateTimeOffset(n.Time).ToUnixTimeSeconds(), Stars = (uint)n.Likes.Count, CanStar = !n.Likes.Contains(who.Id), Text = n.Text,
            RAcc = n.Reply == null ? "" : n.Reply.Author.Name, RText = n.Reply == null ? "" : n.Reply.Text, RMId = n.Reply == null ? "" : n.Reply.Id.ToString(),
        };
    }

    static Note FindNote(string mid, out Account owner)
    {
        int id;
        owner = null;
        if (!int.TryParse(mid, out id)) return null;
        foreach (Account a in Accounts.ById.Values)
        {
            Note note = a.Notes.Find(n => n.Id == id);
            if (note == null) continue;
            owner = a;
            return note;
        }
        return null;
    }

    static RelationUser Row(Account who, Account a)
    {
        return new RelationUser { Id = a.Id, Account = a.Name, Icon = a.Icon, Sex = a.Sex, Msg = "", State = StateOf(a), PassIcon = "", Level = a.Level, Scores = a.Scores, RelType = Relation(who, a) };
    }

    static uint Relation(Account who, Account a)
    {
        bool follows = Follows(who, a), fan = Follows(a, who);
        return follows && fan ? Mutual : follows ? Following : fan ? Fan : 0;
    }

    // Offline without a team link, in a team, or online.
    static uint StateOf(Account a)
    {
        if (a.TeamLink == null) return (uint)PlayerGameState.Offline;
        return (uint)(a.Team != null ? PlayerGameState.Team : PlayerGameState.Online);
    }

    static IEnumerable<Account> Newest(Dictionary<ulong, DateTime> relation)
    {
        return relation.OrderByDescending(r => r.Value).Select(r => Accounts.ById[r.Key]);
    }

    static IEnumerable<Account> Friends(Account who)
    {
        return Newest(who.Follows).Where(a => Follows(a, who));
    }

    // Who killed the player, by their last kill, oldest first.
    static IEnumerable<Account> Rivals(Account who)
    {
        return kills.Where(k => k.Victim == who).GroupBy(k => k.Killer).OrderBy(g => g.Max(k => k.Time)).Select(g => g.Key);
    }

    // p = "first,last" (inclusive, from 0).
    static IEnumerable<Account> Page(IEnumerable<Account> all, Dictionary<string, string> args)
    {
        string[] p = Arg(args, "p").Split(',');
        int first, last;
        if (p.Length != 2 || !int.TryParse(p[0], out first) || !int.TryParse(p[1], out last)) return all;
        return all.Skip(first).Take(Math.Max(0, last - first + 1));
    }

    static DateTime Since(Dictionary<string, string> args)
    {
        switch (Arg(args, "t"))
        {
            case "1": return DateTime.Now.AddDays(-1);
            case "2": return DateTime.Now.AddDays(-7);
            default: return DateTime.Now.AddDays(-30);
        }
    }

    // From the match record (MatchData.Time in Unix seconds).
    static uint Gained(Account a, DateTime since, Func<RetMatchList.MatchData, uint> count)
    {
        long from = new DateTimeOffset(since).ToUnixTimeSeconds();
        return (uint)a.Matches.Where(m => m.Time >= from).Sum(m => (long)count(m));
    }

    // Every player, by the gain, then the total.
    static IEnumerable<Tuple<Account, uint, uint>> Ranked(Func<Account, uint> gain, Func<Account, uint> total)
    {
        return Accounts.ById.Values.Select(a => Tuple.Create(a, gain(a), total(a)))
            .OrderByDescending(r => r.Item2).ThenByDescending(r => r.Item3).ThenBy(r => r.Item1.Id).Take(RankRows);
    }

    static string Arg(Dictionary<string, string> args, string key)
    {
        string value;
        return args.TryGetValue(key, out value) ? value : "";
    }

    static Account Find(Dictionary<string, string> args, string key)
    {
        return Find(Arg(args, key));
    }

    static Account Find(string id)
    {
        ulong n;
        Account account;
        return ulong.TryParse(id, out n) && Accounts.ById.TryGetValue(n, out account) ? account : null;
    }
}
