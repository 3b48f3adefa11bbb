// The account server of the game's HTTP side: login, the account options
// (/accopt, /changetel), the phone codes (/nauthcode, /rstpswd), the user centre's detail, match list, icon and profile,
// and the link shortener (/short). Codes that would go by SMS are printed on the console.
// Other server parts: a match's results go to the stats fields and Matches below (the record, newest first), a grade
// change that the next login announces to Reward; OnDetail adds their fields to a RetDetailInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using usercmd;
using UserCmdRet;

public partial class Account
{
    public string Password = "";   // as the client sends it (md5 hex); "" for a guest
    public string Tel = "";
    public uint Icon;              // 0 until the client picks one of 1001..1006
    public uint Sex;               // 0 male, 1 female
    public uint Money, PlayNum, FirstNum, KillNum, DeadNum, SoulNum, Scores;
    public uint Level = 1;
    public readonly List<RetMatchList.MatchData> Matches = new List<RetMatchList.MatchData>();   // newest first
    public RetLoginMsg.SReward Reward;   // shown once, by the next login
    public bool RenameChecked;     // the rename's phone code was right
    public DateTime Renamed = DateTime.MinValue;
}

public static class AccountServer
{
    public static event Action<Account, Account, RetDetailInfo> OnDetail;   // (asker, shown account, reply)

    static readonly Random random = new Random();
    static readonly Dictionary<string, KeyValuePair<string, DateTime>> codes = new Dictionary<string, KeyValuePair<string, DateTime>>();   // tel -> SMS code, sent at
    static readonly TimeSpan codeLife = TimeSpan.FromMinutes(5);
    static readonly List<string> links = new List<string>();
    static readonly TimeSpan renameLock = TimeSpan.FromDays(30);

    public static void Register()
    {
        Msg.Handlers[1] = Login;
        Msg.Handlers[(int)Command.DetailInfo] = Detail;
        Msg.Handlers[(int)Command.MatchList] = (ctx, who, args) =>
        {
            Account shown = Find(args, "u");
            if (shown == null) return Msg.Error(11);
            // The client lists them from the last one sent: oldest first on the wire.
            RetMatchList list = new RetMatchList();
            list.Datas.AddRange(Enumerable.Reverse(shown.Matches));
            return Msg.Reply((int)Command.MatchList, list);
        };
        Msg.Handlers[(int)Command.SetIcon] = (ctx, who, args) =>
        {
            uint icon;
            if (!uint.TryParse(Arg(args, "i"), out icon) || icon < 1001 || icon > 1006) return Msg.Error(6);
            who.Icon = icon;
            Console.WriteLine("account " + who.Id + " icon " + icon);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.FillInfo] = (ctx, who, args) =>
        {
            uint sex;
            if (!uint.TryParse(Arg(args, "s"), out sex) || sex > 1) return Msg.Error(6);
            who.Sex = sex;
            Console.WriteLine("account " + who.Id + " sex " + sex);
            return Msg.Error(0);
        };

        // Binding the phone (register), the password, the account name.
        Msg.Handlers[(int)Command.CheckBindTel] = (ctx, who, args) => Msg.Error(TelFree(Arg(args, "tel")));
        Msg.Handlers[(int)Command.AskBindCode] = (ctx, who, args) =>
        {
            string tel = Arg(args, "tel");
            uint err = TelFree(tel);
            if (err == 0) SendCode(tel);
            return Msg.Error(err);
        };
        Msg.Handlers[(int)Command.BindTel] = (ctx, who, args) =>
        {
            string tel = Arg(args, "tel");
            uint err = TelFree(tel);
            if (err != 0) return Msg.Error(err);
            if (!TakeCode(tel, Arg(args, "code"))) return Msg.Error(35);
            if (Arg(args, "p").Length != 32) return Msg.Error(6);
            who.Tel = tel;
            who.Password = Arg(args, "p");
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.ChangePasswd] = (ctx, who, args) =>
        {
            if (who.Password.Length > 0 && Arg(args, "old") != who.Password) return Msg.Error(5);
            if (Arg(args, "new").Length != 32) return Msg.Error(6);
            who.Password = Arg(args, "new");
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.TransferAccount] = (ctx, who, args) =>
        {
            TimeSpan left = who.Renamed + renameLock - DateTime.Now;
            if (left > TimeSpan.Zero) return Msg.Reply((int)Command.TransferAccount, new RetAskChangeAcc { ErrorCode = 2, RemainTime = (long)left.TotalSeconds });
            if (who.Tel.Length == 0) return Msg.Error(37);
            // 1: the phone code comes first; 0: it was given, the new name is next.
            return Msg.Reply((int)Command.TransferAccount, new RetAskChangeAcc { ErrorCode = who.RenameChecked ? 0 : 1 });
        };
        Msg.Handlers[(int)Command.TransferAskCode] = (ctx, who, args) =>
        {
            if (who.Tel.Length == 0) return Msg.Error(37);
            SendCode(who.Tel);
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.TransferSubmitCode] = (ctx, who, args) =>
        {
            if (!TakeCode(who.Tel, Arg(args, "code"))) return Msg.Error(35);
            who.RenameChecked = true;
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.CheckTransferName] = (ctx, who, args) =>
        {
            uint err = NameFree(Uri.UnescapeDataString(Arg(args, "name")));
            if (err != 0) return Msg.Error(err);
            return Msg.Reply((int)Command.CheckTransferName, new CheckAccountRet { Exist = false });
        };
        Msg.Handlers[(int)Command.TransferTo] = (ctx, who, args) =>
        {
            string name = Uri.UnescapeDataString(Arg(args, "name"));
            if (!who.RenameChecked) return Msg.Error(117);
            uint err = NameFree(name);
            if (err != 0) return Msg.Error(err);
            Console.WriteLine("account " + who.Id + " renamed " + who.Name + " -> " + name);
            who.Name = name;
            who.RenameChecked = false;
            who.Renamed = DateTime.Now;
            return Msg.Error(0);
        };
        Msg.Handlers[(int)Command.ChangeTelAskPhone] = (ctx, who, args) =>
        {
            string tel = who.Tel.Length == 11 ? who.Tel.Substring(0, 3) + "****" + who.Tel.Substring(7) : who.Tel;
            return Msg.Reply((int)Command.ChangeTelAskPhone, new UserTel { Tel = tel });
        };

        Program.Routes["/nauthcode"] = ctx =>
        {
            string tel = ctx.Request.QueryString["tel"] ?? "";
            uint err = ByTel(tel) == null ? 37u : 0u;
            if (err == 0) SendCode(tel);
            Json(ctx, "{\"Err\":" + err + "}");
        };
        Program.Routes["/rstpswd"] = ctx =>
        {
            string tel = ctx.Request.QueryString["tel"] ?? "", p = ctx.Request.QueryString["p"] ?? "";
            Account account = ByTel(tel);
            uint err = account == null ? 37u : !TakeCode(tel, ctx.Request.QueryString["code"]) ? 35u : p.Length != 32 ? 6u : 0u;
            if (err == 0) account.Password = p;
            Json(ctx, "{\"Err\":" + err + ",\"Account\":\"" + (err == 0 ? account.Name.Replace("\\", "\\\\").Replace("\"", "\\\"") : "") + "\"}");
        };
        Program.Routes["/short"] = ctx =>
        {
            string url = null;
            foreach (string pair in new StreamReader(ctx.Request.InputStream).ReadToEnd().Split('&'))
            {
                if (pair.StartsWith("url=")) url = Uri.UnescapeDataString(pair.Substring(4).Replace('+', ' '));
            }
            if (string.IsNullOrEmpty(url))
            {
                Json(ctx, "{\"status\":\"1\"}");
                return;
            }
            int n = links.IndexOf(url);
            if (n < 0)
            {
                links.Add(url);
                n = links.Count - 1;
            }
            string tiny = "http://" + ctx.Request.Url.Authority + "/share?s=" + n;
            Console.WriteLine("short " + url + " -> " + tiny);
            Json(ctx, "{\"status\":\"0\",\"tinyurl\":\"" + tiny + "\"}");
        };
    }

    // c=1: an empty a (or r=1) makes a guest; a name the stand-in has not seen (it keeps nothing across restarts)
    // is taken as the device presents it; a known one needs its password (error 5).
    static byte[] Login(HttpListenerContext ctx, Account who, Dictionary<string, string> args)
    {
        string a = Arg(args, "a"), p = Arg(args, "p");
        Account account;
        if (a.Length == 0 || Arg(args, "r") == "1")
        {
            account = Accounts.Create("");
            string name = "pob" + account.Id;   // the client takes names with "pob" for guests
            while (Accounts.ByName(name) != null) name += "_";
            account.Name = name;
        }
        else
        {
            account = Accounts.ByName(a);
            if (account == null)
            {
                account = Accounts.Create(a);
                account.Password = p;
            }
            else if (account.Password.Length > 0 && account.Password != p)
            {
                return Msg.Error(5);
            }
        }
        Console.WriteLine("login " + account.Name + " id " + account.Id);
        RetLoginMsg reply = new RetLoginMsg { Account = account.Name, Id = account.Id, IsNewbie = false, Password = "", Reward = account.Reward, TimeNow = DateTimeOffset.Now.ToUnixTimeSeconds() };
        account.Reward = null;
        Msg.NewSession(ctx, account);
        return Msg.Reply(1, reply);
    }

    static byte[] Detail(HttpListenerContext ctx, Account who, Dictionary<string, string> args)
    {
        Account shown = Find(args, "u");
        if (shown == null) return Msg.Error(11);
        RetDetailInfo info = new RetDetailInfo
        {
            Id = shown.Id, Account = shown.Name, Password = "", Icon = shown.Icon, Location = (1u << 16) | 1u,
            Money = shown.Money, Sign = "", Sex = shown.Sex, PlayNum = shown.PlayNum, FirstNum = shown.FirstNum,
            KillNum = shown.KillNum, DeadNum = shown.DeadNum, SoulNum = shown.SoulNum, IsFollow = false,
            CanModify = shown == who, Level = shown.Level, Scores = shown.Scores, IsBind = shown.Tel.Length > 0,
        };
        if (OnDetail != null) OnDetail(who, shown, info);
        return Msg.Reply((int)Command.DetailInfo, info);
    }

    static string Arg(Dictionary<string, string> args, string key)
    {
        string value;
        return args.TryGetValue(key, out value) ? value : "";
    }

    static Account Find(Dictionary<string, string> args, string key)
    {
        ulong id;
        Account account;
        return ulong.TryParse(Arg(args, key), out id) && Accounts.ById.TryGetValue(id, out account) ? account : null;
    }

    static Account ByTel(string tel)
    {
        return Accounts.ById.Values.FirstOrDefault(account => account.Tel.Length > 0 && account.Tel == tel);
    }

    // 0 when the number can be bound: 38 not a phone number, 41 bound already.
    static uint TelFree(string tel)
    {
        if (tel.Length != 11 || !tel.All(char.IsDigit)) return 38;
        return ByTel(tel) != null ? 41u : 0u;
    }

    // 0 when an account may take the name: 1 not a valid name (4 to 14 wide, not digits only), 10 taken.
    static uint NameFree(string name)
    {
        int width = name.Sum(ch => ch > 0xff ? 2 : 1);
        if (width < 4 || width > 14 || name.All(char.IsDigit) || !name.All(ch => char.IsLetterOrDigit(ch) || ch == '_')) return 1;
        return Accounts.ByName(name) != null ? 10u : 0u;
    }

    // A code stays good for five minutes; asking again in that time sends the same code.
    static void SendCode(string tel)
    {
        KeyValuePair<string, DateTime> sent;
        if (!codes.TryGetValue(tel, out sent) || DateTime.Now - sent.Value > codeLife)
        {
            sent = new KeyValuePair<string, DateTime>(random.Next(1000000).ToString("000000"), DateTime.Now);
            codes[tel] = sent;
        }
        Console.WriteLine("SMS to " + tel + ": code " + sent.Key);
    }

    static bool TakeCode(string tel, string code)
    {
        KeyValuePair<string, DateTime> sent;
        if (!codes.TryGetValue(tel, out sent) || sent.Key != code || DateTime.Now - sent.Value > codeLife) return false;
        codes.Remove(tel);
        return true;
    }

    static void Json(HttpListenerContext ctx, string json)
    {
        ctx.Response.ContentType = "application/json; charset=utf-8";
        Program.Reply(ctx, 200, Encoding.UTF8.GetBytes(json));
    }
}
