/*
 * The resource index: per group a text file <group>/ver.txt, one line "path size md5" per
 * bundle. Made on the cache folder, it reads the indexes saved there; Has tells whether the cache
 * holds a file in a given version, Set records a fetched file and Save writes the groups' indexes
 * back. A ResInfo is one file of an index; its Download queues the fetch with ResmgrNative.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class LocalVersion
{
    public const string IndexFile = "ver.txt";

    public class ResInfo
    {
        public string group;
        public string name;     // path inside the group, e.g. "ui/ui.unity3d"
        public int size;
        public string hash;

        public void Download(Action<ResInfo, Exception> cb, bool useCache, bool fromPackage)
        {
            ResmgrNative.Instance.AddTask(this, cb, fromPackage);
        }

        public void BeginLoadTexture2D(Action<Texture2D, string> cb)
        {
            Driver.Instance.StartCoroutine(LoadTexture2D(cb));
        }

        IEnumerator LoadTexture2D(Action<Texture2D, string> cb)
        {
            yield return null;
            Texture2D tex = new Texture2D(2, 2);
            tex.LoadImage(File.ReadAllBytes(ResmgrNative.Instance.cacheurl + group + "/" + name));
            cb(tex, name);
        }
    }

    public class VerInfo
    {
        public Dictionary<string, ResInfo> listfiles = new Dictionary<string, ResInfo>();
    }

    public Dictionary<string, VerInfo> groups = new Dictionary<string, VerInfo>();
    string root;

    // The index saved in the cache folder root/<group>/ver.txt.
    public LocalVersion(string root)
    {
        this.root = root;
        if (!Directory.Exists(root))
        {
            return;
        }
        foreach (string dir in Directory.GetDirectories(root))
        {
            string file = Path.Combine(dir, IndexFile);
            if (File.Exists(file))
            {
                string group = Path.GetFileName(dir);
                groups[group] = Parse(group, File.ReadAllText(file));
            }
        }
    }

    public static VerInfo Parse(string group, string text)
    {
        VerInfo ver = new VerInfo();
        foreach (string line in text.Split('\n'))
        {
            string[] parts = line.Trim().Split(' ');
            if (parts.Length == 3)
            {
                ResInfo info = new ResInfo { group = group, name = parts[0], size = int.Parse(parts[1]), hash = parts[2] };
                ver.listfiles[info.name] = info;
            }
        }
        return ver;
    }

    // True when the cache holds this very file (same hash, file present).
    public bool Has(ResInfo info)
    {
        VerInfo ver;
        ResInfo local;
        return groups.TryGetValue(info.group, out ver) && ver.listfiles.TryGetValue(info.name, out local)
            && local.hash == info.hash && File.Exists(root + info.group + "/" + info.name);
    }

    public void Set(ResInfo info)
    {
        if (!groups.ContainsKey(info.group))
        {
            groups[info.group] = new VerInfo();
        }
        groups[info.group].listfiles[info.name] = info;
    }

    public void Save(string[] groupNames)
    {
        foreach (string group in groupNames)
        {
            VerInfo ver;
            if (!groups.TryGetValue(group, out ver))
            {
                continue;
            }
            List<string> lines = new List<string>();
            foreach (ResInfo info in ver.listfiles.Values)
            {
                lines.Add(info.name + " " + info.size + " " + info.hash);
            }
            Directory.CreateDirectory(root + group);
            File.WriteAllText(root + group + "/" + IndexFile, string.Join("\n", lines.ToArray()) + "\n");
        }
    }
}
