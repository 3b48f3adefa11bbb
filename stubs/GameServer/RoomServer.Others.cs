// Stand-in of the room server's dealings between players: skills with their
// cool-down, charges and effects (a kicked bomb flies, a dash, a buff on those near with its end), the skill change, kill-streak tips and voice (room
// voice info, speaking with its cost and time, the speaker told to the others, bans through HTTP BanVoice/UnBanVoice).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;
using usercmd;
using UserCmdRet;

public static partial class RoomServer
{
    const uint SpeakCost = 10, SpeakSeconds = 10;   // what speaking costs and how long it lasts
    const int KickSpeed = 800;                      // cm/s of a kicked bomb
    static Dictionary<uint, XmlElement> skills;
    static readonly Dictionary<ulong, HashSet<ulong>> voiceBans = new Dictionary<ulong, HashSet<ulong>>();   // who -> muted uids

    // The HTTP voice bans (Program calls each Register).
    public static class Voice
    {
        public static void Register()
        {
            Msg.Handlers[(int)Command.BanVoice] = (ctx, who, args) => BanVoice(who, args, true);
            Msg.Handlers[(int)Command.UnBanVoice] = (ctx, who, args) => BanVoice(who, args, false);
        }
    }

    static byte[] BanVoice(Account who, Dictionary<string, string> args, bool ban)
    {
        string u;
        ulong uid;
        if (!args.TryGetValue("u", out u) || !ulong.TryParse(u, out uid)) return Msg.Error(6);
        HashSet<ulong> muted;
        if (!voiceBans.TryGetValue(who.Id, out muted)) voiceBans[who.Id] = muted = new HashSet<ulong>();
        if (ban) muted.Add(uid);
        else muted.Remove(uid);
        Console.WriteLine("voice " + (ban ? "ban " : "unban ") + who.Name + " mutes " + string.Join(",", muted));
        return Msg.Error(0);
    }

    static XmlElement SkillRow(uint id)
    {
        if (skills == null)
        {
            skills = new Dictionary<uint, XmlElement>();
            foreach (XmlElement row in Rows("SkillConfig")) skills[(uint)Int(row, "Id")] = row;
        }
        XmlElement found;
        return skills.TryGetValue(id, out found) ? found : null;
    }

    static XmlElement BuffRow(uint id)
    {
        foreach (XmlElement row in Rows("BuffConfig"))
        {
            if (Int(row, "Id") == id) return row;
        }
        return null;
    }

    // A skill's charges: Left now, the next one back at Next.
    class Charges
    {
        public int Left;
        public DateTime Next;
    }

    public partial class Player
    {
        public uint Skill;    // the first slot's skill from a skill change (0: the role's)
        public uint Streak, Multi;
        public DateTime LastKill;
        readonly Dictionary<uint, Charges> charges = new Dictionary<uint, Charges>();

        public bool HasSkill(uint skill)
        {
            return skill != 0 && (skill == Skill || Array.IndexOf(Room.Map.Roles[Carrer].GetAttribute("Skills").Split(','), skill.ToString()) >= 0);
        }

        // Takes a charge of the skill: false if none is left; left gets what remains.
        public bool TakeCharge(XmlElement row, DateTime now, out int left)
        {
            int max = Math.Max(1, Int(row, "SkillCastCount"));
            TimeSpan cd = TimeSpan.FromMilliseconds(Int(row, "SkillCDTime"));
            Charges c;
            if (!charges.TryGetValue((uint)Int(row, "Id"), out c)) charges[(uint)Int(row, "Id")] = c = new Charges { Left = max };
            while (c.Left < max && now >= c.Next)
            {
                c.Left++;
                c.Next += cd;
            }
            left = c.Left;
            if (c.Left == 0) return false;
            if (c.Left == max) c.Next = now + cd;
            left = --c.Left;
            return true;
        }
    }

    public partial class Room
    {
        readonly List<KeyValuePair<DateTime, Action>> later = new List<KeyValuePair<DateTime, Action>>();

        void RunLater(DateTime now)
        {
            foreach (KeyValuePair<DateTime, Action> job in later.FindAll(j => j.Key <= now))
            {
                later.Remove(job);
                job.Value();
            }
        }

        // The messages of others' dealings; false if the id is none of them.
        bool Others(Player p, int id, byte[] body)
        {
            switch (id)
            {
                case (int)Command.SkillCastReq:
                    if (!Ended && p.Loaded && !p.Dead) CastSkill(p, Frames.Body<MsgSkillCastReq>(body));
                    return true;
                case (int)Command.ChangeSkill:
                    ChangeSkill(p, Frames.Body<MsgChangeSkillReq>(body));
                    return true;
                case (int)Command.ToSpeak:
                    if (!Ended && p.Loaded && !p.Dead) Speak(p);
                    return true;
            }
            return false;
        }

        void CastSkill(Player p, MsgSkillCastReq req)
        {
            XmlElement row = SkillRow(req.SkillId);
            int left;
            if (row == null || !p.HasSkill(req.SkillId) || !p.TakeCharge(row, DateTime.Now, out left))
            {
                Console.WriteLine("room " + Id + ": player " + p + " skill " + req.SkillId + " refused");
                return;
            }
            Broadcast(Command.Skill, new MsgSkill { PlayerId = p.Id, SkillId = req.SkillId, CD = (uint)Int(row, "SkillCDTime"), RemainSkillCount = (uint)left });
            Console.WriteLine("room " + Id + ": player " + p + " casts skill " + req.SkillId + " way " + req.Way + ", charges left " + left);
            int dist = Math.Max(1, Int(row, "SkillFuncDist"));
            int start = Map.CellOf(req.Realposx, req.Realposz);
            Bomb bomb = Int(row, "SkillTargetType") == 1 ? bombs.Find(b => b.Id == req.TargetId) ?? bombs.Find(b => b.Cell == start) : null;
            if (bomb != null) Kick(bomb, req.Way, dist);
            else if (req.SkillId == 1002) Dash(p, start, req.Way, dist);
            else if (BuffRow(req.SkillId) != null) Buff(p, BuffRow(req.SkillId), dist);
        }

        // The buff of the skill's id (as the freeze) on each opponent alive within dist cells, until its BuffTime.
        void Buff(Player p, XmlElement buff, int dist)
        {
            foreach (Player other in Players.FindAll(o => o != p && o.Loaded && o.Link != null && !o.Dead && (o.Team == 0 || o.Team != p.Team)
                && Math.Sqrt(Math.Pow(o.X - p.X, 2) + Math.Pow(o.Z - p.Z, 2)) <= dist * 100))
            {
                uint id = nextObject++;
                Broadcast(Command.StartBuff, new MsgStartBuff { Id = id, PlayerId = other.Id, BuffId = (uint)Int(buff, "Id") });
                double seconds = double.Parse(buff.GetAttribute("BuffTime"), System.Globalization.CultureInfo.InvariantCulture);
                later.Add(new KeyValuePair<DateTime, Action>(DateTime.Now.AddSeconds(seconds), () =>
                {
                    Broadcast(Command.EndBuff, new MsgEndBuff { Id = id, PlayerId = other.Id });
                    Console.WriteLine("room " + Id + ": buff " + id + " of player " + other + " ends");
                }));
                Console.WriteLine("room " + Id + ": player " + other + " gets buff " + Int(buff, "Id") + " (" + id + ") for " + seconds + " s");
            }
        }

        // The farthest free cell up to dist cells from the cell the given way (1 left, 2 right, 3 up, 4 down).
        int Reach(int cell, uint way, int dist)
        {
            int dx = way == 1 ? -1 : way == 2 ? 1 : 0, dz = way == 3 ? -1 : way == 4 ? 1 : 0;
            int x = cell % Map.Cols, z = cell / Map.Cols;
            for (int step = 0; step < dist; step++)
            {
                int nx = x + dx, nz = z + dz, next = nz * Map.Cols + nx;
                if (nx < 0 || nx >= Map.Cols || nz < 0 || nz >= Map.Rows || Map.Type[next] == 1 || boxes.ContainsKey(next) || bombs.Exists(b => b.Cell == next)) break;
                x = nx;
                z = nz;
            }
            return z * Map.Cols + x;
        }

        void Kick(Bomb bomb, uint way, int dist)
        {
            int from = bomb.Cell, to = Reach(from, way, dist);
            bomb.Cell = to;
            int cells = Math.Abs(to % Map.Cols - from % Map.Cols) + Math.Abs(to / Map.Cols - from / Map.Cols);
            Broadcast(Command.ObjBeginMove, new MsgObjBeginMove { ObjId = bomb.Id, ObjType = 2, X = Map.X(to) - Map.X(from), Z = Map.Z(to) - Map.Z(from),
                Speed = KickSpeed, Realposx = Map.X(from), Realposz = Map.Z(from) });
            later.Add(new KeyValuePair<DateTime, Action>(DateTime.Now.AddSeconds(cells * 100.0 / KickSpeed), () =>
                Broadcast(Command.ObjEndMove, new MsgObjEndMove { ObjId = bomb.Id, ObjType = 2, Realposx = Map.X(bomb.Cell), Realposz = Map.Z(bomb.Cell) })));
            Console.WriteLine("room " + Id + ": bomb " + bomb.Id + " kicked from " + Pos(Map.X(from), Map.Z(from)) + " to " + Pos(Map.X(to), Map.Z(to)));
        }

        void Dash(Player p, int from, uint way, int dist)
        {
            if (from < 0) return;
            int to = Reach(from, way, dist);
            p.X = Map.X(to);
            p.Z = Map.Z(to);
            Broadcast(Command.ForceSetPlayerPosition, new MsgForceSetPlayerPosition { Id = p.Id, posx = p.X, posz = p.Z });
            Console.WriteLine("room " + Id + ": player " + p + " dashes to " + Pos(p.X, p.Z));
        }

        // The skill change (while dead): the skill asked for takes the first slot.
        void ChangeSkill(Player p, MsgChangeSkillReq req)
        {
            uint skill = req.Skills.Count > 0 ? req.Skills[0] : 0;
            if (SkillRow(skill) == null) return;
            p.Skill = skill;
            MsgChangeSkillRet ret = new MsgChangeSkillRet { Id = p.Id };
            ret.skills.Add(new MsgSkill { PlayerId = p.Id, SkillId = skill, RemainSkillCount = (uint)Math.Max(1, Int(SkillRow(skill), "SkillCastCount")), SourceType = 0 });
            p.Send(Command.ChangeSkill, ret);
            Console.WriteLine("room " + Id + ": player " + p + " changes skill to " + skill);
        }

        // A death resets the victim's streak; the killer's streak and multi-kill (kills within 10 s) at 3 or more tip all.
        void KillTip(Player p, Player killer)
        {
            p.Streak = 0;
            if (killer == p) return;
            DateTime now = DateTime.Now;
            killer.Streak++;
            killer.Multi = now - killer.LastKill <= TimeSpan.FromSeconds(10) ? killer.Multi + 1 : 1;
            killer.LastKill = now;
            if (killer.Streak < 3 && killer.Multi < 3) return;
            Broadcast(Command.KillTip, new RetKillTip { PlayerId = killer.Id, ContinueKillCount = killer.Streak, MutliKillCount = killer.Multi });
            Console.WriteLine("room " + Id + ": kill tip for player " + killer + ": streak " + killer.Streak + ", multi " + killer.Multi);
        }

        // Speaking: the cost and time to the speaker, the speaker to everyone (each told whether they muted them).
        void Speak(Player p)
        {
            p.Send(Command.ToSpeak, new RetToSpeak { RetCode = 0, Money = SpeakCost, Time = SpeakSeconds });
            foreach (Player other in Players)
            {
                HashSet<ulong> muted;
                bool banned = voiceBans.TryGetValue(other.Account.Id, out muted) && muted.Contains(p.Account.Id);
                if (other.Loaded) other.Send(Command.SpeakUser, new RetSpeakUser { Id = p.Account.Id, Name = p.Name, NeedTm = SpeakSeconds, TotalTm = SpeakSeconds, IsBaned = banned ? 1u : 0u });
            }
            Console.WriteLine("room " + Id + ": player " + p + " speaks for " + SpeakSeconds + " s");
        }
    }
}

// Team rooms (a team start, on the team map): the team rank list, teams ranked by their players' kills, then souls.
public static partial class RoomServer
{
    public partial class Room
    {
        void SendTeamTop(List<Player> ranking)
        {
            List<RetTeamRankList.TeamRank> teams = new List<RetTeamRankList.TeamRank>();
            foreach (Player p in ranking)
            {
                RetTeamRankList.TeamRank team = teams.Find(t => t.Tname == p.Team);
                if (team == null) teams.Add(team = new RetTeamRankList.TeamRank { Tname = p.Team });
                if (p.Link != null) team.Num++;
                team.KillNum += p.KillNum;
                team.SoulNum += p.SoulNum;
            }
            teams.Sort((a, b) => a.KillNum != b.KillNum ? b.KillNum.CompareTo(a.KillNum) : b.SoulNum.CompareTo(a.SoulNum));
            foreach (Player p in ranking)
            {
                RetTeamRankList list = new RetTeamRankList { EndTime = SecondsLeft(DateTime.Now), WatchRoomNum = (uint)Watchers.Count,
                    WatchMeNum = (uint)Watchers.FindAll(w => w.Watching == p).Count };
                list.Teams.AddRange(teams);
                p.Send(Command.TeamRankList, list);
                foreach (Player w in Watchers.FindAll(w => w.Watching == p)) w.Send(Command.TeamRankList, list);
            }
            Console.WriteLine("room " + Id + ": team ranks " + string.Join(", ", teams.ConvertAll(t => t.Tname + ":" + t.Num + "/" + t.KillNum)));
        }
    }
}

// Watching a player's room (model 2) and joining it (model 1): watchers get the room's messages with the watched
// player as their hero, and count in the top list.
public static partial class RoomServer
{
    // The room where the ticket's target (oid: an account id) plays, if open.
    static Room Joined(Ticket ticket)
    {
        if (ticket.Model != 1) return null;
        Room room = rooms.Find(r => !r.Ended && r.Online < MaxPlayers && r.Players.Exists(p => p.Account.Id == ticket.Oid && p.Link != null));
        if (room != null) Console.WriteLine("room " + room.Id + ": " + ticket.Account.Name + " joins player " + ticket.Oid);
        return room;
    }

    // The open room where the account plays, null if none.
    static Room Playing(ulong uid)
    {
        return rooms.Find(r => !r.Ended && r.Players.Exists(p => p.Account.Id == uid && p.Link != null));
    }

    static Player Watch(NetworkStream stream, Ticket ticket, string name)
    {
        Room room = Playing(ticket.Oid);
        if (room == null)
        {
            Console.WriteLine("room watch refused: " + ticket.Oid + " plays nowhere");
            Send(stream, Command.Login, new MsgLoginResult { ok = false });
            return null;
        }
        Player watcher = new Player { Account = ticket.Account, Name = name, Room = room, Link = stream,
            Watching = room.Players.Find(p => p.Account.Id == ticket.Oid && p.Link != null) };
        Console.WriteLine("room " + room.Id + ": " + ticket.Account.Name + " watches player " + watcher.Watching);
        Send(stream, Command.Login, new MsgLoginResult { ok = true, MapId = room.Map.Id });
        return watcher;
    }

    public partial class Player
    {
        public Player Watching;   // for a watcher: the player watched
    }

    public partial class Room
    {
        public readonly List<Player> Watchers = new List<Player>();   // loaded watchers

        // A watcher's messages: the heartbeat, and the scene load, answered with the watched player as the hero and, as
        // to a player, the room's voice info.
        bool Watched(Player w, int id)
        {
            if (id == (int)Command.HeartBeat) w.Send(Command.HeartBeat, new ClientHeartBeat());
            if (id != (int)Command.LoadSceneComplete || w.Loaded) return true;
            w.Loaded = true;
            MsgSceneResult scene = new MsgSceneResult { Self = w.Watching.Message() };
            foreach (Player other in Players)
            {
                if (other != w.Watching && other.Loaded && other.Link != null) scene.Others.Add(other.Message());
            }
            scene.Objs.AddRange(boxes.Values);
            scene.Sitems.AddRange(items.Values);
            foreach (Bomb b in bombs) scene.Bombs.Add(BombMessage(b));
            w.Send(Command.SceneResult, scene);
            w.Send(Command.VoiceInfo, new RetVoiceInfo { Address = "127.0.0.1:" + Program.RoomPort, RoomId = Id });
            Watchers.Add(w);
            Console.WriteLine("room " + Id + ": " + w.Account.Name + " watching " + w.Watching + ", watchers " + Watchers.Count);
            SendTop();
            return true;
        }

        void TellWatchers(Player p, MsgMove move)
        {
            foreach (Player w in Watchers)
            {
                if (move.X == 0 && move.Z == 0) w.Send(Command.PlayerStop, new MsgPlayerStop { Id = p.Id, nextposx = p.X, nextposz = p.Z });
                else w.Send(Command.RetPlayerMove, new MsgPlayerMove { Id = p.Id, nextposx = p.X, nextposz = p.Z });
            }
        }

        bool Unwatch(Player w)
        {
            if (w.Watching == null) return false;
            w.Link = null;
            if (Watchers.Remove(w)) SendTop();
            Console.WriteLine("room " + Id + ": " + w.Account.Name + " stops watching");
            return true;
        }
    }
}
