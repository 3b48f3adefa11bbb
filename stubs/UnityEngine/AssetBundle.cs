// Stand-in for UnityEngine: AssetBundle (a zip archive of asset files) and AssetBundleManifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();

        private readonly string m_path;
        // entry name without extension (lower case) -> its files (extension, bytes), in archive order.
        private readonly Dictionary<string, List<KeyValuePair<string, byte[]>>> m_entries = new Dictionary<string, List<KeyValuePair<string, byte[]>>>();
        private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        private AssetBundle(string path) { m_path = path; }

        /// <summary>
        /// Reads the file as a plain zip archive and keeps every entry's bytes in memory, unlike
        /// Unity, which expects a built bundle in its own format; a file of an unknown type is kept
        /// under its whole name with no extension.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            foreach (AssetBundle b in s_loaded)
                if (b.m_path == full)
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            AssetBundle bundle = new AssetBundle(full);
            try
            {
                using (ZipArchive zip = new ZipArchive(File.OpenRead(full), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        string ext = Path.GetExtension(e.Name).ToLowerInvariant();
                        string key = Assets.IsKnown(ext) ? Path.GetFileNameWithoutExtension(e.Name) : e.Name;
                        if (!Assets.IsKnown(ext)) ext = "";
                        key = key.ToLowerInvariant();
                        List<KeyValuePair<string, byte[]>> files;
                        if (!bundle.m_entries.TryGetValue(key, out files)) bundle.m_entries[key] = files = new List<KeyValuePair<string, byte[]>>();
                        using (Stream s = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            files.Add(new KeyValuePair<string, byte[]>(ext, ms.ToArray()));
                        }
                    }
            }
            catch (Exception ex)
            {
                Debug.LogError("Unable to open archive file: " + path + " (" + ex.Message + ")");
                return null;
            }
            bundle.name = Path.GetFileName(full);
            s_loaded.Add(bundle);
            return bundle;
        }

        /// <summary>
        /// Matches only the file name, lower-cased and with a known extension dropped, so the same
        /// name in two folders gives one key; Unity matches an asset's name or its full path within
        /// the bundle.
        /// </summary>
        private static string Key(string name)
        {
            if (name == null) return "";
            string file = name.Replace('\\', '/');
            int slash = file.LastIndexOf('/');
            if (slash >= 0) file = file.Substring(slash + 1);
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext.Length > 0 && Assets.IsKnown(ext)) file = file.Substring(0, file.Length - ext.Length);
            return file.ToLowerInvariant();
        }

        public bool Contains(string name) { return m_entries.ContainsKey(Key(name)); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        // The first file of that name whose asset type fits (the same object on each call).
        public Object LoadAsset(string name, Type type)
        {
            string key = Key(name);
            List<KeyValuePair<string, byte[]>> files;
            if (!m_entries.TryGetValue(key, out files)) return null;
            foreach (KeyValuePair<string, byte[]> file in files)
            {
                bool manifest = key == "assetbundlemanifest";
                Type assetType = manifest ? typeof(AssetBundleManifest) : Assets.TypeOf(file.Key);
                if (assetType == null || !type.IsAssignableFrom(assetType)) continue;
                Object asset;
                if (m_assets.TryGetValue(key + file.Key, out asset) && asset) return asset;
                asset = manifest
                    ? new AssetBundleManifest(Encoding.UTF8.GetString(file.Value))
                    : Assets.FromBytes(key, file.Key, file.Value, m_path + ":" + name);
                if (asset == null) continue;
                asset.name = Path.GetFileNameWithoutExtension(name);
                m_assets[key + file.Key] = asset;
                return asset;
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_loaded.Remove(this);
            if (unloadAllLoadedObjects)
                foreach (Object asset in m_assets.Values)
                    if (asset) Scene.DestroyNow(asset);
            m_assets.Clear();
            m_entries.Clear();
            m_destroyed = true;
        }

        // The layout text of a scene placeholder "<name>.unity" in a loaded bundle, or null.
        internal static string FindScene(string sceneName)
        {
            string key = sceneName.ToLowerInvariant();
            foreach (AssetBundle b in s_loaded)
            {
                List<KeyValuePair<string, byte[]>> files;
                if (!b.m_entries.TryGetValue(key, out files)) continue;
                foreach (KeyValuePair<string, byte[]> file in files)
                    if (file.Key == ".unity") return Encoding.UTF8.GetString(file.Value);
            }
            return null;
        }
    }

    // Lines "bundle: dep1 dep2".
    public sealed class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, string[]> m_deps = new Dictionary<string, string[]>();

        /// <summary>
        /// Reads the dependencies from plain text lines, where Unity takes the manifest from the
        /// built bundle's own data.
        /// </summary>
        internal AssetBundleManifest(string text)
        {
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (line.Length == 0 || line.StartsWith("#") || colon < 0) continue;
                m_deps[line.Substring(0, colon).Trim()] =
                    line.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        // Direct and indirect dependencies.
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> result = new List<string>();
            Queue<string> todo = new Queue<string>();
            todo.Enqueue(assetBundleName);
            while (todo.Count > 0)
            {
                string[] deps;
                if (!m_deps.TryGetValue(todo.Dequeue(), out deps)) continue;
                foreach (string d in deps)
                    if (d != assetBundleName && !result.Contains(d)) { result.Add(d); todo.Enqueue(d); }
            }
            return result.ToArray();
        }
    }
}
