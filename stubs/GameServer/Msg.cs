// The account server's /msg, /accopt and /changetel: the form field b is Base64 of
// "c=<msg>&k=v...", the session comes from the cookie, and the reply is one frame. Servers add handlers by c.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using usercmd;

public static class Msg
{
    public delegate byte[] Handler(HttpListenerContext ctx, Account who, Dictionary<string, string> args);

    // Handlers by c; c = 1, the login, is the only one served without a session.
    public static readonly Dictionary<int, Handler> Handlers = new Dictionary<int, Handler>();
    public static readonly Dictionary<string, ulong> Sessions = new Dictionary<string, ulong>();
    public const string Cookie = "sid";

    public static void Register()
    {
        Program.Routes["/msg"] = Serve;
        Program.Routes["/accopt"] = Serve;
        Program.Routes["/changetel"] = Serve;
    }

    public static byte[] Reply(int c, object msg)
    {
        return Frames.Write(c, msg);
    }

    // The error reply (id 25); RetCode 0 is the answer of the ack-only requests.
    public static byte[] Error(uint code)
    {
        return Frames.Write(25, new RetErrorMsg { RetCode = code });
    }

    // Starts a session for the account: the login reply carries its cookie.
    public static void NewSession(HttpListenerContext ctx, Account account)
    {
        string sid = Guid.NewGuid().ToString("N");
        Sessions[sid] = account.Id;
        ctx.Response.AppendHeader("Set-Cookie", Cookie + "=" + sid + "; Path=/");
    }

    static void Serve(HttpListenerContext ctx)
    {
        string form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
        string b = null;
        foreach (string pair in form.Split('&'))
        {
            if (pair.StartsWith("b=")) b = Uri.UnescapeDataString(pair.Substring(2).Replace('+', ' '));
        }
        Dictionary<string, string> args = new Dictionary<string, string>();
        foreach (string pair in Encoding.UTF8.GetString(Convert.FromBase64String(b ?? "")).Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0) args[pair.Substring(0, eq)] = pair.Substring(eq + 1);
        }
        int c;
        int.TryParse(args.ContainsKey("c") ? args["c"] : "", out c);
        Console.WriteLine("msg c=" + c + " " + string.Join("&", args));
        Account who = null;
        Cookie cookie = ctx.Request.Cookies[Cookie];
        ulong id;
        if (cookie != null && Sessions.TryGetValue(cookie.Value, out id)) who = Accounts.ById[id];
        Handler handler;
        byte[] reply;
        if (!Handlers.TryGetValue(c, out handler)) reply = Error(9);
        else if (who == null && c != 1) reply = Error(7);
        else reply = handler(ctx, who, args);
        Program.Reply(ctx, 200, reply);
    }
}
