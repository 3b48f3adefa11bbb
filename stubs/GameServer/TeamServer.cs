// Stand-in of the team server: the team address and opening time on /msg, and the team
// link on TCP Program.TeamPort (login, heartbeat, teams of up to five, invitations, start, and the pushes).
// Admin paths on 127.0.0.1: /teamnotice?t=<seconds> pushes the marquee to every linked player,
// /teamopen?t=<seconds> sets the seconds until the team service opens (0 = open, the default).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using usercmd;
using UserCmdRet;

public partial class Account
{
    public TeamServer.Link TeamLink; // null while the player has no team link
    public TeamServer.Team Team;     // null while the player is in no team
    public string TeamName = "";     // the nickname in the team
    public uint TeamCarrer;
}

public static class TeamServer
{
    const int MaxMembers = 5;
    // Codes of the client's ErrCodeTips.
    const uint BadName = 1, NoTeam = 3, Offline = 12, TeamFull = 13;

    static readonly Dictionary<string, ulong> keys = new Dictionary<string, ulong>();
    static DateTime openAt = DateTime.MinValue;
    static ulong nextTeamId = 1;

    public class Team
    {
        public ulong Id;
        public Account Leader;
        public readonly List<Account> Members = new List<Account>();
        public readonly HashSet<ulong> Invited = new HashSet<ulong>();
    }

    public class Link
    {
        public readonly NetworkStream Stream;
        public Account Who;

        public Link(NetworkStream stream)
        {
            Stream = stream;
        }

        public void Send(Command id, object msg)
        {
            byte[] frame = Frames.Write((int)id, msg);
            try
            {
                lock (Stream) Stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                // The link is closing; its reader thread cleans up.
            }
        }
    }

    public static void Register()
    {
        Msg.Handlers[(int)Command.TeamAddr] = (ctx, who, args) =>
        {
            string key = Guid.NewGuid().ToString("N");
            keys[key] = who.Id;
            return Msg.Reply((int)Command.TeamAddr, new RetTeamAddr { Address = "127.0.0.1:" + Program.TeamPort, Key = key });
        };
        Msg.Handlers[(int)Command.CheckTeam] = (ctx, who, args) =>
        {
            double left = Math.Max(0, (openAt - DateTime.Now).TotalSeconds);
            return Msg.Reply((int)Command.CheckTeam, new ReqCheckTeam { OpenTime = (uint)Math.Ceiling(left) });
        };
        Program.Routes["/teamnotice"] = ctx =>
        {
            int sent = 0;
            foreach (Account a in Accounts.ById.Values)
            {
                if (a.TeamLink == null) continue;
                a.TeamLink.Send(Command.RetSendNotice, new RetSendNotice { MsgType = 1, LastTm = Seconds(ctx, 60) });
                sent++;
            }
            Program.Reply(ctx, 200, Encoding.UTF8.GetBytes("marquee sent to " + sent));
        };
        Program.Routes["/teamopen"] = ctx =>
        {
            openAt = DateTime.Now.AddSeconds(Seconds(ctx, 0));
            Program.Reply(ctx, 200, Encoding.UTF8.GetBytes("team opens at " + openAt));
        };
        SocialServer.OnFollow += OnFollowed;

        Frames.Listen(Program.TeamPort, Serve);
    }

    static uint Seconds(HttpListenerContext ctx, uint otherwise)
    {
        uint t;
        return uint.TryParse(ctx.Request.QueryString["t"], out t) ? t : otherwise;
    }

    static void Serve(TcpClient client)
    {
        Link link = new Link(client.GetStream());
        int id;
        byte[] body;
        while (Frames.Read(link.Stream, out id, out body))
        {
            lock (Accounts.Sync)
            {
                try
                {
                    Handle(link, id, body);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
        lock (Accounts.Sync)
        {
            Account who = link.Who;
            if (who != null && who.TeamLink == link)
            {
                Console.WriteLine("team " + who.Name + " link closed");
                who.TeamLink = null;
                Leave(who);
            }
        }
        client.Close();
    }

    static void Handle(Link link, int id, byte[] body)
    {
        Account who = link.Who;
        if (who != null && id != (int)Command.HeartBeatTeam) Console.WriteLine("team " + who.Name + " " + (TeamCmd)id);
        if (id == (int)Command.TeamServerLogin)
        {
            Login(link, Frames.Body<ReqTeamLogin>(body));
            return;
        }
        if (who == null) return;
        switch (id)
        {
            case (int)Command.HeartBeatTeam:
                link.Send(Command.RetHeartBeatTeam, new ReqHeartBeat());
                break;
            case (int)Command.CreateTeam:
                if (who.Team == null) Join(who, new Team { Id = nextTeamId++, Leader = who });
                link.Send(Command.CreateTeam, new RetCreateTeam());
                break;
            case (int)Command.TeamInviteList:
                link.Send(Command.TeamInviteList, List(who.Team));
                break;
            case (int)Command.ChangeInfoInTeam:
                ChangeName(who, Frames.Body<ReqChangeName>(body));
                break;
            case (int)Command.OnlineFriendList:
                link.Send(Command.OnlineFriendList, Friends(who));
                break;
            case (int)Command.TeamInvite:
                Invite(who, Frames.Body<ReqTeamInvite>(body));
                break;
            case (int)MainCmdId.TeamCmd:
                DoInvite(who, Frames.Body<ReqDoInvite>(body));
                break;
            case (int)Command.DissolveTeam:
                Leave(who);
                break;
            case (int)Command.StartGame:
                Start(who);
                break;
        }
    }

    static void Login(Link link, ReqTeamLogin req)
    {
        ulong id;
        if (!keys.TryGetValue(req.Key ?? "", out id))
        {
            link.Send(Command.RetTeamLogin, new RetTeamLogin { RetCode = 1 });
            return;
        }
        keys.Remove(req.Key);
        Account who = Accounts.ById[id];
        if (who.TeamLink != null) who.TeamLink.Stream.Close();
        link.Who = who;
        who.TeamLink = link;
        if (who.Team == null)
        {
            who.TeamName = req.Name ?? "";
            who.TeamCarrer = req.Carrer;
        }
        Console.WriteLine("team login " + who.Name + " as " + who.TeamName + " role " + who.TeamCarrer);
        link.Send(Command.RetTeamLogin, new RetTeamLogin { RetCode = 0, RemTime = 0 });
    }

    static void Join(Account who, Team team)
    {
        team.Members.Add(who);
        who.Team = team;
    }

    // Leaves the team; a leaving leader dissolves it and every member is told.
    static void Leave(Account who)
    {
        Team team = who.Team;
        if (team == null) return;
        who.Team = null;
        team.Members.Remove(who);
        if (team.Leader == who)
        {
            Send(team.Members, Command.DissolveTeam, new RetDissolveTeam());
            if (who.TeamLink != null) who.TeamLink.Send(Command.DissolveTeam, new RetDissolveTeam());
            foreach (Account m in team.Members) m.Team = null;
            team.Members.Clear();
            Console.WriteLine("team " + team.Id + " dissolved by " + who.Name);
        }
        else
        {
            Console.WriteLine("team " + team.Id + " left by " + who.Name);
            Tell(team);
        }
    }

    static RetTeamInviteList List(Team team)
    {
        RetTeamInviteList list = new RetTeamInviteList();
        if (team == null) return list;
        foreach (Account m in team.Members)
        {
            list.Players.Add(new RetTeamInviteList.MemberData { Id = m.Id, Account = m.Name, Name = m.TeamName, Carrer = m.TeamCarrer, IsLeader = m == team.Leader });
        }
        Console.WriteLine("team " + team.Id + " members: " + string.Join(", ", list.Players.ConvertAll(p => p.Account + " " + p.Name + " " + p.Carrer + (p.IsLeader ? " leader" : ""))));
        return list;
    }

    // Pushes the member list to every member.
    static void Tell(Team team)
    {
        Send(team.Members, Command.TeamInviteList, List(team));
    }

    static void Send(List<Account> to, Command id, object msg)
    {
        foreach (Account a in to)
        {
            if (a.TeamLink != null) a.TeamLink.Send(id, msg);
        }
    }

    static void ChangeName(Account who, ReqChangeName req)
    {
        string name = (req.Name ?? "").Trim();
        bool taken = name != who.TeamName && who.Team != null && who.Team.Members.Exists(m => m != who && m.TeamName == name);
        if (name.Length == 0 || name.Length > 14 || taken)
        {
            Console.WriteLine("team name rejected: " + name);
            who.TeamLink.Send(Command.ChangeInfoInTeam, new RetChangeName { RetCode = BadName });
            who.TeamLink.Send(Command.RetErrorMsgTeam, new RetErrorCmd { RetCode = BadName });
            return;
        }
        who.TeamName = name;
        who.TeamCarrer = req.Carrer;
        Console.WriteLine("team name " + who.Name + " = " + name + ", role " + req.Carrer);
        who.TeamLink.Send(Command.ChangeInfoInTeam, new RetChangeName { RetCode = 0 });
        if (who.Team != null) Tell(who.Team);
    }

    // The mutual follows that have a team link.
    static RetOnlineFriendList Friends(Account who)
    {
        RetOnlineFriendList list = new RetOnlineFriendList();
        foreach (Account a in Accounts.ById.Values)
        {
            if (a == who || a.TeamLink == null || !SocialServer.Follows(who, a) || !SocialServer.Follows(a, who)) continue;
            PlayerGameState state = PlayerGameState.Online;
            if (a.Team != null) state = PlayerGameState.Team;
            else if (who.Team != null && who.Team.Invited.Contains(a.Id)) state = PlayerGameState.TeamInv;
            list.Players.Add(new RetOnlineFriendList.FriendData { Id = a.Id, Account = a.Name, Icon = Icon(a), Sex = a.Sex, State = (uint)state, PassIcon = "" });
        }
        return list;
    }

    static void Invite(Account who, ReqTeamInvite req)
    {
        Team team = who.Team;
        if (team == null)
        {
            who.TeamLink.Send(Command.RetErrorMsgTeam, new RetErrorCmd { RetCode = NoTeam });
            return;
        }
        foreach (ulong id in req.Ids)
        {
            Account a;
            if (!Accounts.ById.TryGetValue(id, out a) || a.TeamLink == null)
            {
                who.TeamLink.Send(Command.RetErrorMsgTeam, new RetErrorCmd { RetCode = Offline });
                continue;
            }
            team.Invited.Add(id);
            Console.WriteLine("team " + team.Id + " invites " + a.Name);
            a.TeamLink.Send(Command.TeamInvite, new RetTeamInvite { LeaderId = team.Leader.Id, InvName = who.Name, InvId = who.Id, InvIcon = Icon(who), InvType = req.InvType, IsNewbie = false });
        }
    }

    // Options 1 accepts the leader's invitation; 2 declines it, or leaves the leader's team.
    static void DoInvite(Account who, ReqDoInvite req)
    {
        Account leader;
        Team team = null;
        if (Accounts.ById.TryGetValue(req.LeaderId, out leader) && leader.Team != null && leader.Team.Leader == leader) team = leader.Team;
        bool invited = team != null && team.Invited.Remove(who.Id);
        if (req.Options != 1)
        {
            if (team != null && who.Team == team) Leave(who);
            else Console.WriteLine("team invitation declined by " + who.Name);
            who.TeamLink.Send(Command.DoInvite, new RetDoInvite { RetCode = 0, Options = req.Options });
            return;
        }
        uint code = 0;
        if (team == null || !invited && who.Team != team) code = NoTeam;
        else if (who.Team != team && team.Members.Count >= MaxMembers) code = TeamFull;
        if (code != 0)
        {
            who.TeamLink.Send(Command.DoInvite, new RetDoInvite { RetCode = code, Options = req.Options });
            who.TeamLink.Send(Command.RetErrorMsgTeam, new RetErrorCmd { RetCode = code });
            return;
        }
        if (who.Team != team)
        {
            Leave(who);
            Join(who, team);
        }
        who.TeamCarrer = req.Carrer;
        Console.WriteLine("team " + team.Id + " joined by " + who.Name);
        who.TeamLink.Send(Command.DoInvite, new RetDoInvite { RetCode = 0, Options = req.Options });
        Tell(team);
    }

    // The leader starts: every member gets the room address and a room key for the team game.
    static void Start(Account who)
    {
        Team team = who.Team;
        if (team == null || team.Leader != who)
        {
            who.TeamLink.Send(Command.RetErrorMsgTeam, new RetErrorCmd { RetCode = NoTeam });
            return;
        }
        Console.WriteLine("team " + team.Id + " starts with " + team.Members.Count);
        foreach (Account m in team.Members)
        {
            if (m.TeamLink == null) continue;
            string key = RoomServer.Key(m, 4, team.Id);
            m.TeamLink.Send(Command.StartGame, new RetStartGame { Address = "127.0.0.1:" + Program.RoomPort, Key = key });
        }
    }

    static uint Icon(Account a)
    {
        return a.Icon == 0 ? 1001 : a.Icon;
    }

    // A new follow: the followed player's link gets the "followed you" push.
    static void OnFollowed(Account from, Account to)
    {
        if (to.TeamLink == null) return;
        RetPushMsgCmd push = new RetPushMsgCmd { MsgType = 3 };
        push.FUser = new RetPushMsgCmd.FollowUser { UID = from.Id, Account = from.Name, Sex = from.Sex, FollowType = 1, Icon = Icon(from), PassIcon = "" };
        Console.WriteLine("team push: " + from.Name + " follows " + to.Name);
        to.TeamLink.Send(Command.RetPushInfo, push);
    }
}
