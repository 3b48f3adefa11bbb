// Resource and notice server of the stand-in: files of <data>/stubs/GameServer/www as they are; for each group folder of
// <data>/001_usercmd/Bundles the index <group>/ver.txt (lines "path size md5") and every bundle folder zipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;

public class ResourceServer
{
    readonly string www;
    readonly string bundles;

    public ResourceServer(string data)
    {
        www = Path.Combine(data, "stubs", "GameServer", "www");
        bundles = Path.Combine(data, "001_usercmd", "Bundles");
    }

    public bool Handle(HttpListenerContext ctx)
    {
        string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
        if (rel.Length == 0 || rel.Contains(".."))
        {
            return false;
        }
        string file = Path.Combine(www, rel);
        if (File.Exists(file))
        {
            Program.Reply(ctx, 200, File.ReadAllBytes(file));
            return true;
        }
        int slash = rel.IndexOf('/');
        if (slash <= 0 || !Directory.Exists(Path.Combine(bundles, rel.Substring(0, slash))))
        {
            return false;
        }
        string group = rel.Substring(0, slash);
        string name = rel.Substring(slash + 1);
        if (name == "ver.txt")
        {
            Program.Reply(ctx, 200, Encoding.UTF8.GetBytes(Index(group)));
            return true;
        }
        if (BundlesOf(group).Contains(name))
        {
            Program.Reply(ctx, 200, Zip(Path.Combine(bundles, group, name)));
            return true;
        }
        return false;
    }

    // Bundle folders of a group, relative to it with '/': the first folders on each path that hold files directly.
    List<string> BundlesOf(string group)
    {
        List<string> list = new List<string>();
        Collect(Path.Combine(bundles, group), "", list);
        return list;
    }

    static void Collect(string dir, string rel, List<string> list)
    {
        if (rel.Length > 0 && Directory.GetFiles(dir).Length > 0)
        {
            list.Add(rel);
            return;
        }
        string[] subs = Directory.GetDirectories(dir);
        Array.Sort(subs, StringComparer.Ordinal);
        foreach (string sub in subs)
        {
            Collect(sub, (rel.Length > 0 ? rel + "/" : "") + Path.GetFileName(sub), list);
        }
    }

    string Index(string group)
    {
        StringBuilder text = new StringBuilder();
        foreach (string name in BundlesOf(group))
        {
            byte[] zip = Zip(Path.Combine(bundles, group, name));
            text.Append(name + " " + zip.Length + " " + Md5(zip) + "\n");
        }
        return text.ToString();
    }

    // Same content gives the same bytes: entries in ordinal order, fixed times.
    static byte[] Zip(string dir)
    {
        List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
        files.Sort(StringComparer.Ordinal);
        MemoryStream ms = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        {
            foreach (string file in files)
            {
                ZipArchiveEntry entry = zip.CreateEntry(file.Substring(dir.Length + 1).Replace('\\', '/'), CompressionLevel.Optimal);
                entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using (Stream s = entry.Open())
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    s.Write(bytes, 0, bytes.Length);
                }
            }
        }
        return ms.ToArray();
    }

    static string Md5(byte[] bytes)
    {
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLowerInvariant();
        }
    }

    // Writes <dir>/<group>/ver.txt and <dir>/<group>/<bundle> for every group, as served.
    public void Pack(string dir)
    {
        foreach (string groupDir in Directory.GetDirectories(bundles))
        {
            string group = Path.GetFileName(groupDir);
            foreach (string name in BundlesOf(group))
            {
                string target = Path.Combine(dir, group, name);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllBytes(target, Zip(Path.Combine(groupDir, name)));
            }
            File.WriteAllText(Path.Combine(dir, group, "ver.txt"), Index(group));
        }
    }
}
