// Runs the program as the README starts it: the game servers stand-in, then Host.exe fed a typed script.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
    public static readonly string Root = FindRoot();
    readonly Process server;
    readonly StringBuilder serverLog = new StringBuilder();
    // The player's device: PlayerPrefs and the resource cache live here, kept across Play calls.
    public string Persistent = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
    public string Network = "LAN";

    // data: a folder laid out like the repo root (stubs/GameServer/www, 001_usercmd/Bundles), for changed server files;
    // round: the room server's round length in seconds.
    public GameRun(string data = null, bool serve = true, int round = 0)
    {
        if (!serve) return;
        string args = (data == null ? "" : "--data \"" + data + "\"") + (round > 0 ? " --round " + round : "");
        server = Start(Path.Combine(Root, "stubs/GameServer/bin/Debug/GameServer.exe"), args, serverLog);
        for (int i = 0; i < 100 && !ServerLog.Contains("GameServer http"); i++) Thread.Sleep(100);
    }

    public string ServerLog { get { lock (serverLog) return serverLog.ToString(); } }

    // Runs Host.exe to its end on the given commands and gives back what it printed.
    public string Play(string script, int seconds = 90)
    {
        StringBuilder output = new StringBuilder();
        Process host = Start(Path.Combine(Root, "host/bin/Debug/Host.exe"), "", output);
        host.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
        host.StandardInput.Close();
        if (!host.WaitForExit(seconds * 1000)) host.Kill();
        host.WaitForExit();
        lock (output) return output.ToString();
    }

    // What each `show` printed, in order.
    public static string[] Screens(string log)
    {
        return Regex.Matches(log, @"\[Host\] show\r?\n(.*?)\[Host\] end", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }

    internal Process Start(string exe, string args, StringBuilder log)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "--debug \"" + exe + "\" " + args)
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        info.EnvironmentVariables["GAME_PERSISTENT_PATH"] = Persistent;
        info.EnvironmentVariables["GAME_NETWORK"] = Network;
        Process p = Process.Start(info);
        DataReceivedEventHandler add = (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
        p.OutputDataReceived += add;
        p.ErrorDataReceived += add;
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }

    // A copy of the server's files (laid out like the repo root) that a test may change.
    public static string CopyData()
    {
        string data = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Root, "stubs/GameServer/www"), Path.Combine(data, "stubs/GameServer/www"));
        Copy(Path.Combine(Root, "001_usercmd/Bundles"), Path.Combine(data, "001_usercmd/Bundles"));
        return data;
    }

    // A copy of the server's files that offers the given app version.
    public static string VersionData(string version)
    {
        string data = CopyData();
        File.WriteAllText(Path.Combine(data, "stubs/GameServer/www/android_ver/Version.txt"), version);
        return data;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    public void Dispose()
    {
        if (server != null && !server.HasExited) server.Kill();
    }

    static string FindRoot()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
        }
        throw new DirectoryNotFoundException("Game.sln");
    }
}

// One player's device (the GameRun's folder): Host.exe kept running and fed lines over time, so that two players
// can take turns against one stand-in.
public sealed class Client : IDisposable
{
    readonly Process host;
    readonly StringBuilder output = new StringBuilder();
    int mark;

    public Client(GameRun device)
    {
        host = device.Start(Path.Combine(GameRun.Root, "host/bin/Debug/Host.exe"), "", output);
    }

    public string Log { get { lock (output) return output.ToString(); } }

    // Feeds the commands ("; " between them); Until then reads what is printed from here on.
    public Client Do(string script)
    {
        lock (output) mark = output.Length;
        host.StandardInput.WriteLine(script.Replace("; ", "\n"));
        host.StandardInput.Flush();
        return this;
    }

    // Runs the commands, then show; gives back what show printed.
    public string Show(string script)
    {
        string since = Do(script + "; show").Until("[Host] end");
        int at = since.LastIndexOf("[Host] show");
        return at < 0 ? since : since.Substring(at);
    }

    // Waits until the text is printed after the last Do, or the seconds pass; gives back what was printed since.
    public string Until(string text, int seconds = 30)
    {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); ; Thread.Sleep(100))
        {
            string since;
            lock (output) since = output.ToString(mark, output.Length - mark);
            if (since.Contains(text) || DateTime.Now > end) return since;
        }
    }

    public void Dispose()
    {
        try
        {
            host.StandardInput.WriteLine("quit");
            host.StandardInput.Close();
        }
        catch (IOException)
        {
        }
        if (!host.WaitForExit(10000)) host.Kill();
    }
}
