// Stand-in of the room (battle) server: GET /login answers
// the room address and a key; the room link on TCP Program.RoomPort plays rounds of --round seconds on the first
// first map of MapConfig of the room's type (personal, or team for a team start), read from the client's own map and config XMLs. Players enter, move, drop bombs whose
// cross-shaped blast (stopped by walls, the map's edge and the first box) destroys boxes, drops their NPCConfig Drop
// prop and kills players; they eat props, relife, get the top list with the clock and, at the round's end, the
// results, which go to their accounts (match list, stats, grade).
// Admin path on 127.0.0.1: /roomcut cuts every room link (the team links stay).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using usercmd;
using UserCmdRet;

public partial class Account
{
    // A finished round for the account side's match list, stats and grade (GradesConfig: freerank "win,tie" places).
    public void AddRound(string nickName, uint rank, uint kills, uint deaths, uint souls)
    {
        Matches.Insert(0, new RetMatchList.MatchData
        {
            Icon = Icon == 0 ? 1001 : Icon, NickName = nickName, Time = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds,
            Rank = rank, KillNum = kills, DeadNum = deaths, SoulNum = souls,
        });
        PlayNum++;
        if (rank == 1) FirstNum++;
        KillNum += kills;
        DeadNum += deaths;
        SoulNum += souls;
        RoomServer.Grade grade = RoomServer.Grades(Level);
        int scores = (int)Scores + (rank <= grade.Win ? grade.WinScore : rank <= grade.Tie ? grade.TieScore : -grade.DefeatScore);
        if (scores > grade.MaxScore && RoomServer.Grades(Level + 1) != null)
        {
            Level++;
            scores = 0;
        }
        else if (scores < 0 && Level > 1)
        {
            Level--;
            scores = RoomServer.Grades(Level).MaxScore;
        }
        Scores = (uint)Math.Max(0, Math.Min(scores, RoomServer.Grades(Level).MaxScore));
    }
}

public static partial class RoomServer
{
    public static int RoundSeconds = 180;
    const double FuseSeconds = 3;
    const int MaxPlayers = 8;
    const uint MaxPower = 3, MaxSpeed = 4;   // what the battle HUD can show
    const int BaseSpeed = 300;               // the client's own speed (cm/s) with no speed props

    // What a room key stands for: the account, the kind of room (model: 0 personal, 1 join, 2 watch, 4 team) and its
    // target (the player to join or watch, or the team).
    class Ticket
    {
        public Account Account;
        public int Model;
        public ulong Oid;
    }

    static readonly Dictionary<string, Ticket> tickets = new Dictionary<string, Ticket>();
    static readonly List<Room> rooms = new List<Room>();
    static readonly List<TcpClient> links = new List<TcpClient>();   // the open room links
    static uint nextRoomId = 1;
    static string configDir;
    static readonly Dictionary<string, Map> maps = new Dictionary<string, Map>();

    public static void Register()
    {
        Program.Routes["/login"] = RoomLogin;
        Program.Routes["/roomcut"] = ctx =>
        {
            foreach (TcpClient link in links) link.Client.Shutdown(SocketShutdown.Both);
            Program.Reply(ctx, 200, Encoding.UTF8.GetBytes("room links cut: " + links.Count));
        };
        Frames.Listen(Program.RoomPort, Serve);
        new Thread(() =>
        {
            while (true)
            {
                Thread.Sleep(100);
                lock (Accounts.Sync)
                {
                    foreach (Room room in rooms.ToArray()) room.Tick(DateTime.Now);
                }
            }
        }) { IsBackground = true }.Start();
    }

    // A key for the room link: the room login's answer, or a team start's (model 4, oid the team).
    public static string Key(Account who, int model, ulong oid)
    {
        string key = Guid.NewGuid().ToString("N");
        tickets[key] = new Ticket { Account = who, Model = model, Oid = oid };
        return key;
    }

    // GET /login?a=<account>&p=..&u=<nickname>&ver=..&dev=..&device=..&model=N&oid=F&sign=..: JSON {Err, Address, Key}.
    static void RoomLogin(HttpListenerContext ctx)
    {
        Dictionary<string, string> args = new Dictionary<string, string>();
        foreach (string pair in ctx.Request.Url.Query.TrimStart('?').Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0) args[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
        }
        string name, model, oid;
        Account who = Accounts.ByName(args.TryGetValue("a", out name) ? name : "");
        int m;
        float o;
        string json;
        if (who == null)
        {
            json = "{\"Err\":5}";   // no such account: the client opens the account login
        }
        else if (!args.TryGetValue("model", out model) || !int.TryParse(model, out m) || !args.TryGetValue("oid", out oid)
            || !float.TryParse(oid, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out o))
        {
            json = "{\"Err\":6}";
        }
        else if ((m == 1 || m == 2) && Playing((ulong)o) == null)
        {
            json = "{\"Err\":14}";   // the player to join or watch is in no match
        }
        else
        {
            Console.WriteLine("room login " + who.Name + " model " + m + " oid " + (ulong)o);
            json = "{\"Err\":0,\"Address\":\"127.0.0.1:" + Program.RoomPort + "\",\"Key\":\"" + Key(who, m, (ulong)o) + "\"}";
        }
        Program.Reply(ctx, 200, Encoding.UTF8.GetBytes(json));
    }

    static void Serve(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        Player player = null;
        int id;
        byte[] body;
        lock (Accounts.Sync) links.Add(client);
        while (Frames.Read(stream, out id, out body))
        {
            lock (Accounts.Sync)
            {
                try
                {
                    if (id == (int)Command.Login) player = Login(stream, Frames.Body<MsgLogin>(body));
                    else if (player != null) player.Room.Handle(player, id, body);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
        lock (Accounts.Sync)
        {
            links.Remove(client);
            if (player != null) player.Room.Leave(player);
        }
        client.Close();
    }

    static Player Login(NetworkStream stream, MsgLogin msg)
    {
        Ticket ticket;
        Map map = null;
        if (!tickets.TryGetValue(msg.key ?? "", out ticket) || (map = FirstMap(ticket.Model == 4 ? "2" : "1")) == null)
        {
            Console.WriteLine("room login refused: " + msg.name);
            Send(stream, Command.Login, new MsgLoginResult { ok = false });
            return null;
        }
        if (ticket.Model == 2) return Watch(stream, ticket, msg.name);
        Room room = Joined(ticket) ?? rooms.Find(r => !r.Ended && r.Map == map && ticket.Model == 4 && r.Players.Exists(p => p.Team == ticket.Oid && p.Link != null))
            ?? rooms.Find(r => !r.Ended && r.Map == map && r.Online < MaxPlayers);
        if (room == null)
        {
            room = new Room(nextRoomId++, map, DateTime.Now.AddSeconds(RoundSeconds));
            rooms.Add(room);
            Console.WriteLine("room " + room.Id + " opens on map " + map.Id + " for " + RoundSeconds + " s");
        }
        Player player = room.Join(ticket.Account, msg.name, msg.carrer, stream);
        player.Team = ticket.Model == 4 ? (uint)ticket.Oid : 0;
        Console.WriteLine("room " + room.Id + ": " + ticket.Account.Name + " (model " + ticket.Model + ", oid " + ticket.Oid + ") joins as player "
            + player + ", carrer " + player.Carrer);
        Send(stream, Command.Login, new MsgLoginResult { ok = true, MapId = map.Id });
        return player;
    }

    static void Send(NetworkStream stream, Command id, object msg)
    {
        byte[] frame = Frames.Write((int)id, msg);
        try
        {
            lock (stream) stream.Write(frame, 0, frame.Length);
        }
        catch (Exception)
        {
            // The link is closing; its reader thread cleans up.
        }
    }

    // --- the client's data: the map of MapConfig and the config tables a round reads ---

    // The first map of MapConfig of a type (1 personal, 2 team), null if none.
    static Map FirstMap(string type)
    {
        Map found;
        if (maps.TryGetValue(type, out found)) return found;
        foreach (XmlElement map in Rows("MapConfig"))
        {
            if (map.GetAttribute("type") == type) return maps[type] = new Map(uint.Parse(map.GetAttribute("mapid")), type == "2");
        }
        return null;
    }

    // The root of a config XML, from the --data folder's (or else the repo's) 001_usercmd/Resources/config.
    static XmlElement Root(string name)
    {
        if (configDir == null)
        {
            configDir = Path.Combine(Program.DataDir, "001_usercmd", "Resources", "config");
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); !Directory.Exists(configDir) && d != null; d = d.Parent)
            {
                configDir = Path.Combine(d.FullName, "001_usercmd", "Resources", "config");
            }
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(configDir, name + ".xml"));
        return doc.DocumentElement;
    }

    static IEnumerable<XmlElement> Rows(string name)
    {
        foreach (XmlNode node in Root(name).ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element != null) yield return element;
        }
    }

    static int Int(XmlElement row, string attribute)
    {
        int value;
        int.TryParse(row.GetAttribute(attribute), out value);
        return value;
    }

    public class Grade
    {
        public uint Level, Win, Tie;
        public int MaxScore, WinScore, TieScore, DefeatScore;
    }

    static Dictionary<uint, Grade> grades;

    // The GradesConfig row of a level (null past the last).
    public static Grade Grades(uint level)
    {
        if (grades == null)
        {
            grades = new Dictionary<uint, Grade>();
            foreach (XmlElement row in Rows("GradesConfig"))
            {
                string[] places = row.GetAttribute("freerank").Split(',');
                Grade grade = new Grade
                {
                    Level = (uint)Int(row, "Level"), MaxScore = Int(row, "Maxscore"), WinScore = Int(row, "Winscore"),
                    TieScore = Int(row, "Tiescore"), DefeatScore = Int(row, "Defeatscore"),
                    Win = uint.Parse(places[0]), Tie = uint.Parse(places[places.Length - 1]),
                };
                grades[grade.Level] = grade;
            }
        }
        Grade found;
        return grades.TryGetValue(level, out found) ? found : null;
    }

    // A map: its grid (walls, the boxes at the start, flow cells) and what its boxes drop; cells by index z*cols+x.
    public class Map
    {
        public readonly uint Id;
        public readonly int StartX, StartZ, Cols, Rows;
        public readonly int[] Type, CellObj;
        public readonly bool[] Flow;
        public readonly Dictionary<int, int> Drop = new Dictionary<int, int>();        // box NPCConfig id -> PropConfig id
        public readonly Dictionary<int, int> PropEffect = new Dictionary<int, int>();  // PropConfig id -> EffectType
        public readonly Dictionary<uint, XmlElement> Roles = new Dictionary<uint, XmlElement>();
        public readonly uint FirstRole, BombTemplate;
        public readonly bool Team;   // a team map: players carry their team, the top list ranks teams

        public Map(uint id, bool team)
        {
            Id = id;
            Team = team;
            XmlElement terrain = Root(id.ToString());
            StartX = Int(terrain, "startX");
            StartZ = Int(terrain, "startZ");
            Cols = Int(terrain, "cols");
            Rows = Int(terrain, "rows");
            Type = new int[Cols * Rows];
            CellObj = new int[Cols * Rows];
            Flow = new bool[Cols * Rows];
            foreach (XmlElement cell in RoomServer.Rows(id.ToString()))
            {
                int index = Int(cell, "z") * Cols + Int(cell, "x");
                Type[index] = Int(cell, "celltype");
                CellObj[index] = Int(cell, "cellObj");
                Flow[index] = Int(cell, "flow") != 0;
            }
            foreach (XmlElement npc in RoomServer.Rows("NPCConfig")) Drop[Int(npc, "Id")] = Int(npc, "Drop");
            foreach (XmlElement prop in RoomServer.Rows("PropConfig")) PropEffect[Int(prop, "Id")] = Int(prop, "EffectType");
            foreach (XmlElement role in RoomServer.Rows("RoleConfig"))
            {
                if (Roles.Count == 0) FirstRole = (uint)Int(role, "Id");
                Roles[(uint)Int(role, "Id")] = role;
            }
            foreach (XmlElement bomb in RoomServer.Rows("BombConfig"))
            {
                BombTemplate = (uint)Int(bomb, "Id");
                break;
            }
        }

        // The cell of a position in cm (as the client's SceneInterface.GetCell), -1 off the map.
        public int CellOf(int x, int z)
        {
            int cx = (int)Math.Floor(x / 100.0 - StartX + 0.5), cz = (int)Math.Floor(StartZ + 0.5 - z / 100.0);
            return cx < 0 || cx >= Cols || cz < 0 || cz >= Rows ? -1 : cz * Cols + cx;
        }

        public int X(int cell) { return (StartX + cell % Cols) * 100; }
        public int Z(int cell) { return (StartZ - cell / Cols) * 100; }
    }

    public partial class Player
    {
        public uint Id;
        public Account Account;
        public string Name;
        public uint Carrer, Team;    // Team: the team id in a team room (the client's tname), else 0
        public Room Room;
        public NetworkStream Link;   // null once the player has left
        public bool Loaded, Dead;
        public int X, Z;             // the last reported position, cm
        public uint BombNum, PowerNum, SpeedNum, SoulNum, KillNum, DeadNum, BombsOut;
        public DateTime AliveSince;

        public void Send(Command id, object msg)
        {
            if (Link != null) RoomServer.Send(Link, id, msg);
        }

        public MsgPlayer Message()
        {
            return new MsgPlayer
            {
                Id = Id, Uid = Account.Id, name = Name, Realposx = X, Realposz = Z, Speed = BaseSpeed, BDead = Dead, Carrer = Carrer,
                SoulNum = SoulNum, KillNum = KillNum, BombNum = BombNum, PowerNum = PowerNum, SpeedNum = SpeedNum, DeadNum = DeadNum,
                IsOffline = Link == null, tname = Team,
            };
        }

        public override string ToString()
        {
            return Id + " " + Name;
        }
    }

    class Bomb
    {
        public uint Id;
        public Player Owner;
        public int Cell;
        public uint Radius;
        public DateTime At;
    }

    public partial class Room
    {
        public readonly uint Id;
        public readonly Map Map;
        public readonly List<Player> Players = new List<Player>();   // all who entered, in order
        public bool Ended;
        readonly DateTime endAt;
        readonly Dictionary<int, MsgSceneObj> boxes = new Dictionary<int, MsgSceneObj>();   // by cell
        readonly Dictionary<int, MsgSceneItem> items = new Dictionary<int, MsgSceneItem>(); // props by cell
        readonly List<Bomb> bombs = new List<Bomb>();
        uint nextObject = 1;
        DateTime nextTop;

        public Room(uint id, Map map, DateTime endAt)
        {
            Id = id;
            Map = map;
            this.endAt = endAt;
            for (int cell = 0; cell < map.Type.Length; cell++)
            {
                if (map.Type[cell] != 2) continue;
                boxes[cell] = new MsgSceneObj { id = nextObject++, templateid = (uint)map.CellObj[cell], cellx = cell % map.Cols, cellz = cell / map.Cols };
            }
        }

        public int Online
        {
            get { return Players.FindAll(p => p.Link != null).Count; }
        }

        public Player Join(Account account, string name, uint carrer, NetworkStream link)
        {
            Player player = new Player
            {
                Id = (uint)Players.Count + 1, Account = account, Name = name, Carrer = Map.Roles.ContainsKey(carrer) ? carrer : Map.FirstRole,
                Room = this, Link = link,
            };
            Players.Add(player);
            return player;
        }

        public void Handle(Player p, int id, byte[] body)
        {
            if (p.Watching != null && Watched(p, id)) return;
            switch (id)
            {
                case (int)Command.HeartBeat:
                    p.Send(Command.HeartBeat, new ClientHeartBeat());
                    break;
                case (int)Command.LoadSceneComplete:
                    if (!p.Loaded) Enter(p);
                    break;
                case (int)Command.PlayerMove:
                    if (!Ended && p.Loaded && !p.Dead) Move(p, Frames.Body<MsgMove>(body));
                    break;
                case (int)Command.BombAdd:
                    if (!Ended && p.Loaded && !p.Dead) AddBomb(p, Frames.Body<ReqBombAdd>(body));
                    break;
                case (int)Command.PlayerRelife:
                    if (!Ended && p.Dead) Relife(p, Frames.Body<MsgRelife>(body).Carrer);
                    break;
                default:
                    if (!Others(p, id, body)) Console.WriteLine("room " + Id + ": player " + p + " sent " + (Command)id + ", not handled");
                    break;
            }
        }

        void Broadcast(Command id, object msg)
        {
            foreach (Player p in Players)
            {
                if (p.Loaded) p.Send(id, msg);
            }
            foreach (Player w in Watchers) w.Send(id, msg);
        }

        void Enter(Player p)
        {
            p.Loaded = true;
            Reset(p);
            Place(p);
            MsgSceneResult scene = new MsgSceneResult { Self = p.Message() };
            foreach (Player other in Players)
            {
                if (other != p && other.Loaded && other.Link != null) scene.Others.Add(other.Message());
            }
            scene.Objs.AddRange(boxes.Values);
            scene.Sitems.AddRange(items.Values);
            foreach (Bomb b in bombs) scene.Bombs.Add(BombMessage(b));
            p.Send(Command.SceneResult, scene);
            p.Send(Command.VoiceInfo, new RetVoiceInfo { Address = "127.0.0.1:" + Program.RoomPort, RoomId = Id });
            foreach (Player other in Players)
            {
                if (other != p && other.Loaded) other.Send(Command.AddPlayer, new MsgAddPlayer { player = p.Message() });
            }
            Console.WriteLine("room " + Id + ": player " + p + " (carrer " + p.Carrer + ") enters at " + Pos(p.X, p.Z));
            SendTop();
        }

        // The role's counts, as at the start and after a death.
        void Reset(Player p)
        {
            XmlElement role = Map.Roles[p.Carrer];
            p.BombNum = (uint)Math.Max(1, Int(role, "DefaultBombNum"));
            p.PowerNum = (uint)Math.Max(1, Int(role, "DefaultBombRange"));
            p.SpeedNum = 0;
        }

        // Alive at a free cell: the middle one for the first, else the one farthest from the others alive.
        void Place(Player p)
        {
            p.Dead = false;
            p.AliveSince = DateTime.Now;
            int middle = Map.Rows / 2 * Map.Cols + Map.Cols / 2;
            int best = -1;
            double bestScore = double.MinValue;
            for (int cell = 0; cell < Map.Type.Length; cell++)
            {
                if (Map.Type[cell] != 0 || Map.Flow[cell] || boxes.ContainsKey(cell) || bombs.Exists(b => b.Cell == cell)) continue;
                double nearest = double.MaxValue;
                foreach (Player other in Players)
                {
                    if (other != p && other.Loaded && other.Link != null && !other.Dead) nearest = Math.Min(nearest, Distance(cell, other.X, other.Z));
                }
                double score = (nearest == double.MaxValue ? 0 : nearest * 1000) - Distance(cell, Map.X(middle), Map.Z(middle));
                if (score > bestScore)
                {
                    best = cell;
                    bestScore = score;
                }
            }
            p.X = Map.X(best);
            p.Z = Map.Z(best);
        }

        double Distance(int cell, int x, int z)
        {
            return Math.Sqrt(Math.Pow(Map.X(cell) - x, 2) + Math.Pow(Map.Z(cell) - z, 2)) / 100;
        }

        static string Pos(int x, int z)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00},{1:0.00})", x / 100.0, z / 100.0);
        }

        void Move(Player p, MsgMove move)
        {
            p.X = move.Realposx;
            p.Z = move.Realposz;
            foreach (Player other in Players)
            {
                if (other == p || !other.Loaded) continue;
                if (move.X == 0 && move.Z == 0) other.Send(Command.PlayerStop, new MsgPlayerStop { Id = p.Id, nextposx = p.X, nextposz = p.Z });
                else other.Send(Command.RetPlayerMove, new MsgPlayerMove { Id = p.Id, nextposx = p.X, nextposz = p.Z });
            }
            TellWatchers(p, move);
            if (move.X == 0 && move.Z == 0) Console.WriteLine("room " + Id + ": player " + p + " stops at " + Pos(p.X, p.Z) + ", told " + (Players.FindAll(o => o != p && o.Loaded && o.Link != null).Count));
            int cell = Map.CellOf(p.X, p.Z);
            MsgSceneItem item;
            if (cell >= 0 && items.TryGetValue(cell, out item)) Eat(p, cell, item);
        }

        void Eat(Player p, int cell, MsgSceneItem item)
        {
            items.Remove(cell);
            MsgRemoveSceneItem removed = new MsgRemoveSceneItem();
            removed.DelInfos.Add(new SItemDelInfo { id = item.id, eater = p.Id });
            Broadcast(Command.RemoveSceneItem, removed);
            int effect;
            Map.PropEffect.TryGetValue((int)item.templateid, out effect);
            switch (effect)
            {
                case 1:
                    p.BombNum = Math.Min(p.BombNum + 1, (uint)Int(Map.Roles[p.Carrer], "MaxBombNum"));
                    break;
                case 2:
                    p.PowerNum = Math.Min(p.PowerNum + 1, MaxPower);
                    break;
                case 4:
                    p.SpeedNum = Math.Min(p.SpeedNum + 1, MaxSpeed);
                    Broadcast(Command.ForceSetPlayerSpeed, new MsgForceSetPlayerSpeed { Id = p.Id, speed = Speed(p) });
                    break;
                case 5:
                    p.SoulNum++;
                    Broadcast(Command.PlayerSoulCount, new MsgPlayerSoulCount { Id = p.Id, SoulNum = p.SoulNum });
                    break;
            }
            Console.WriteLine("room " + Id + ": player " + p + " eats prop " + item.templateid + " at " + Pos(Map.X(cell), Map.Z(cell))
                + ": bombs " + p.BombNum + " power " + p.PowerNum + " speed " + p.SpeedNum + " souls " + p.SoulNum);
        }

        static int Speed(Player p)
        {
            return BaseSpeed + 60 * (int)p.SpeedNum;
        }

        void AddBomb(Player p, ReqBombAdd req)
        {
            int cell = Map.CellOf(req.Realposx, req.Realposz);
            if (cell < 0 || p.BombsOut >= p.BombNum || bombs.Exists(b => b.Cell == cell)) return;
            Bomb bomb = new Bomb { Id = nextObject++, Owner = p, Cell = cell, Radius = p.PowerNum, At = DateTime.Now.AddSeconds(FuseSeconds) };
            bombs.Add(bomb);
            p.BombsOut++;
            MsgBombAdd added = new MsgBombAdd();
            added.bombs.Add(BombMessage(bomb));
            Broadcast(Command.BombAdd, added);
            Console.WriteLine("room " + Id + ": player " + p + " drops bomb " + bomb.Id + " at " + Pos(Map.X(cell), Map.Z(cell)));
        }

        MsgBomb BombMessage(Bomb b)
        {
            return new MsgBomb { id = b.Id, templateid = Map.BombTemplate, Realposx = Map.X(b.Cell), Realposz = Map.Z(b.Cell), ownerid = b.Owner.Id, radius = b.Radius };
        }

        // Explodes a bomb and those its blast reaches: the cross stops at walls and the map's edge, and at the first box.
        void Explode(Bomb first)
        {
            Queue<Bomb> queue = new Queue<Bomb>();
            queue.Enqueue(first);
            bombs.Remove(first);
            List<Player> killed = new List<Player>();
            Dictionary<Player, Player> killers = new Dictionary<Player, Player>();
            while (queue.Count > 0)
            {
                Bomb bomb = queue.Dequeue();
                bomb.Owner.BombsOut--;
                List<int> cells = new List<int> { bomb.Cell };
                uint[] reach = new uint[4];
                int[,] ways = { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };   // left, right, front (up the map), back
                for (int w = 0; w < 4; w++)
                {
                    int x = bomb.Cell % Map.Cols, z = bomb.Cell / Map.Cols;
                    for (uint step = 1; step <= bomb.Radius; step++)
                    {
                        x += ways[w, 0];
                        z += ways[w, 1];
                        if (x < 0 || x >= Map.Cols || z < 0 || z >= Map.Rows || Map.Type[z * Map.Cols + x] == 1) break;
                        int cell = z * Map.Cols + x;
                        cells.Add(cell);
                        reach[w] = step;
                        if (boxes.ContainsKey(cell))
                        {
                            DestroyBox(cell);
                            break;
                        }
                    }
                }
                Broadcast(Command.BombExp, new MsgBombExp { Id = bomb.Id, radius = bomb.Radius, left = reach[0], right = reach[1], front = reach[2], back = reach[3] });
                Console.WriteLine("room " + Id + ": bomb " + bomb.Id + " explodes, reach " + string.Join(",", reach));
                foreach (Bomb other in bombs.FindAll(b => cells.Contains(b.Cell)))
                {
                    bombs.Remove(other);
                    queue.Enqueue(other);
                }
                foreach (Player p in Players)
                {
                    if (p.Loaded && p.Link != null && !p.Dead && !killers.ContainsKey(p) && cells.Contains(Map.CellOf(p.X, p.Z)))
                    {
                        killers[p] = bomb.Owner;
                        killed.Add(p);
                    }
                }
            }
            foreach (Player p in killed) Kill(p, killers[p]);
            if (killed.Count > 0) SendTop();
        }

        void DestroyBox(int cell)
        {
            MsgSceneObj box = boxes[cell];
            boxes.Remove(cell);
            Broadcast(Command.KillCellObj, new MsgKillCellObj { Id = box.id });
            int drop;
            Map.Drop.TryGetValue((int)box.templateid, out drop);
            string dropped = "";
            if (drop != 0 && !items.ContainsKey(cell))
            {
                MsgSceneItem item = new MsgSceneItem { id = nextObject++, templateid = (uint)drop, cellx = box.cellx, cellz = box.cellz };
                items[cell] = item;
                MsgAddSceneItem added = new MsgAddSceneItem();
                added.sitems.Add(item);
                Broadcast(Command.AddSceneItem, added);
                dropped = ", drops prop " + drop;
            }
            Console.WriteLine("room " + Id + ": box " + box.id + " at " + Pos(Map.X(cell), Map.Z(cell)) + " destroyed" + dropped);
        }

        void Kill(Player p, Player killer)
        {
            p.Dead = true;
            p.DeadNum++;
            if (killer != p) killer.KillNum++;
            if (killer != p) SocialServer.RecordKill(killer.Account, p.Account);
            bool fast = p.SpeedNum > 0;
            Reset(p);
            Broadcast(Command.Death, new MsgDeath { Id = p.Id, killid = killer.Id });
            KillTip(p, killer);
            p.Send(Command.DeathBox, new DeathBox
            {
                Id = p.Id, KillNum = p.KillNum, DeadNum = p.DeadNum, killName = killer.Name,
                LiveTime = (uint)(DateTime.Now - p.AliveSince).TotalSeconds,
            });
            if (fast) Broadcast(Command.ForceSetPlayerSpeed, new MsgForceSetPlayerSpeed { Id = p.Id, speed = Speed(p) });
            Console.WriteLine("room " + Id + ": player " + p + " killed by " + killer);
        }

        // The relife carries the role picked while dead; a new role's skill takes the first slot.
        void Relife(Player p, uint carrer)
        {
            if (Map.Roles.ContainsKey(carrer) && carrer != p.Carrer)
            {
                p.Carrer = carrer;
                ChangeSkill(p, new MsgChangeSkillReq { Id = p.Id, Skills = { uint.Parse(Map.Roles[carrer].GetAttribute("Skills").Split(',')[0]) } });
            }
            Place(p);
            Broadcast(Command.PlayerRelife, new MsgRelife { Id = p.Id, Realposx = p.X, Realposz = p.Z, Carrer = p.Carrer });
            Console.WriteLine("room " + Id + ": player " + p + " relifes at " + Pos(p.X, p.Z));
        }

        // Places: more kills, then fewer deaths, then more souls, then who came first.
        List<Player> Ranking()
        {
            List<Player> ranking = new List<Player>(Players.FindAll(p => p.Loaded));
            ranking.Sort((a, b) => a.KillNum != b.KillNum ? b.KillNum.CompareTo(a.KillNum)
                : a.DeadNum != b.DeadNum ? a.DeadNum.CompareTo(b.DeadNum)
                : a.SoulNum != b.SoulNum ? b.SoulNum.CompareTo(a.SoulNum) : a.Id.CompareTo(b.Id));
            return ranking;
        }

        uint SecondsLeft(DateTime now)
        {
            return (uint)Math.Max(0, Math.Ceiling((endAt - now).TotalSeconds));
        }

        void SendTop()
        {
            nextTop = DateTime.Now.AddSeconds(5);
            List<Player> ranking = Ranking();
            if (Map.Team)
            {
                SendTeamTop(ranking);
                return;
            }
            foreach (Player p in ranking)
            {
                MsgTop top = new MsgTop { EndTime = SecondsLeft(DateTime.Now), Rank = (uint)ranking.IndexOf(p) + 1, KillNum = p.KillNum, SoulNum = p.SoulNum,
                    WatchRoomNum = (uint)Watchers.Count, WatchMeNum = (uint)Watchers.FindAll(w => w.Watching == p).Count };
                foreach (Player q in ranking) top.players.Add(q.Message());
                p.Send(Command.Top, top);
                foreach (Player w in Watchers.FindAll(w => w.Watching == p)) w.Send(Command.Top, top);
            }
        }

        public void Tick(DateTime now)
        {
            if (Ended) return;
            if (now >= endAt)
            {
                End();
                return;
            }
            foreach (Bomb bomb in bombs.FindAll(b => b.At <= now))
            {
                if (bombs.Contains(bomb)) Explode(bomb);
            }
            if (now >= nextTop) SendTop();
            RunLater(now);
        }

        // The round's end: each present player's results to their account, then EndRoom to each; the links stay open.
        void End()
        {
            Ended = true;
            List<Player> ranking = Ranking();
            List<EndPlayer> results = new List<EndPlayer>();
            foreach (Player p in ranking)
            {
                uint rank = (uint)ranking.IndexOf(p) + 1;
                if (p.Link != null) p.Account.AddRound(p.Name, rank, p.KillNum, p.DeadNum, p.SoulNum);
                results.Add(new EndPlayer
                {
                    Id = p.Id, Uid = p.Account.Id, UName = p.Account.Name, Name = p.Name, KillNum = p.KillNum, DeadNum = p.DeadNum,
                    SoulNum = p.SoulNum, Rank = rank, Level = p.Account.Level, Scores = p.Account.Scores,
                    Icon = p.Account.Icon == 0 ? 1001 : p.Account.Icon, IsOffline = p.Link == null, TName = p.Team,
                });
                Console.WriteLine("room " + Id + " ends: " + rank + ". player " + p + " kills " + p.KillNum + " deaths " + p.DeadNum
                    + (p.Link == null ? " (left)" : ", grade " + p.Account.Level + "/" + p.Account.Scores));
            }
            foreach (Player p in ranking)
            {
                MsgEndRoom end = new MsgEndRoom { UserSelf = results[ranking.IndexOf(p)] };
                end.players.AddRange(results);
                p.Send(Command.EndRoom, end);
            }
            if (Online == 0) rooms.Remove(this);
        }

        public void Leave(Player p)
        {
            if (Unwatch(p)) return;
            p.Link = null;
            Console.WriteLine("room " + Id + ": player " + p + " left");
            if (!Ended) Broadcast(Command.RemovePlayer, new MsgRemovePlayer { id = p.Id });
            if (!Ended) SendTop();
            if (Online == 0) rooms.Remove(this);
        }
    }
}
