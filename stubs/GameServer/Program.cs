// GameServer.exe: stand-in of the game's servers on 127.0.0.1. HTTP (--http): the resources and notices, the account,
// message and social server (/msg, /accopt, /changetel, /nauthcode, /rstpswd), the link shortener (/short), the room
// login (/login) and the admin paths (/teamnotice, /teamopen, /roomcut); TCP: the room server (--room) and the team
// server (--team).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class Program
{
    public static int HttpPort = 8780;
    public static int RoomPort = 8790;
    public static int TeamPort = 8791;
    public static string DataDir;

    // Exact-path HTTP handlers, tried before the resource server's files.
    // Each server part registers its paths here (those of the header).
    public static readonly Dictionary<string, Action<HttpListenerContext>> Routes = new Dictionary<string, Action<HttpListenerContext>>();

    static ResourceServer resources;

    public static int Main(string[] args)
    {
        string pack = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--http": HttpPort = int.Parse(args[i + 1]); break;
                case "--room": RoomPort = int.Parse(args[i + 1]); break;
                case "--team": TeamPort = int.Parse(args[i + 1]); break;
                case "--data": DataDir = Path.GetFullPath(args[i + 1]); break;
                case "--pack": pack = Path.GetFullPath(args[i + 1]); break;
                case "--round": RoomServer.RoundSeconds = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
            }
        }
        if (DataDir == null)
        {
            DataDir = FindRepoRoot(AppDomain.CurrentDomain.BaseDirectory);
        }
        resources = new ResourceServer(DataDir);
        if (pack != null)
        {
            // The app package (StreamingAssets): the same indexes and bundles the server sends.
            resources.Pack(pack);
            Console.WriteLine("packed " + pack);
            return 0;
        }

        // Each server part registers its routes, handlers and links in a static Register().
        foreach (Type type in typeof(Program).Assembly.GetTypes())
        {
            System.Reflection.MethodInfo register = type.GetMethod("Register", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, Type.EmptyTypes, null);
            if (register != null) register.Invoke(null, null);
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
        listener.Start();
        Console.WriteLine("GameServer http://127.0.0.1:" + HttpPort + "/ room " + RoomPort + " team " + TeamPort + " data " + DataDir);
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();

        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static string FindRepoRoot(string dir)
    {
        for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "Game.sln")) || File.Exists(Path.Combine(d.FullName, "Game.csproj")))
            {
                return d.FullName;
            }
        }
        return Directory.GetCurrentDirectory();
    }

    static void Serve(HttpListener listener)
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath;
        try
        {
            Action<HttpListenerContext> route;
            if (Routes.TryGetValue(path, out route))
            {
                lock (Accounts.Sync)
                {
                    route(ctx);
                }
            }
            else if (!resources.Handle(ctx))
            {
                Reply(ctx, 404, Encoding.UTF8.GetBytes("not found"));
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            try
            {
                Reply(ctx, 500, Encoding.UTF8.GetBytes(e.Message));
            }
            catch (Exception)
            {
            }
        }
        Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + ctx.Response.StatusCode);
    }

    public static void Reply(HttpListenerContext ctx, int status, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.OutputStream.Close();
    }
}
