// Stand-in for UnityEngine: Resources and TextAsset (assets read from the Resources folders beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }

        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        internal static string[] Roots()
        {
            string env = Environment.GetEnvironmentVariable("GAME_RESOURCES");
            if (!string.IsNullOrEmpty(env))
                return env.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            return new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources") };
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/').Trim('/');
            foreach (string ext in Assets.Extensions)
            {
                if (!systemTypeInstance.IsAssignableFrom(Assets.TypeOf(ext))) continue;
                string key = path + ext;
                Object cached;
                if (s_cache.TryGetValue(key, out cached) && cached) return cached;
                foreach (string root in Roots())
                {
                    string file = Assets.FindFile(root, key);
                    if (file == null) continue;
                    Object asset = Assets.FromBytes(Path.GetFileNameWithoutExtension(path), ext, File.ReadAllBytes(file), file);
                    if (asset == null) continue;
                    s_cache[key] = asset;
                    return asset;
                }
            }
            return null;
        }

        /// <summary>
        /// This stub frees nothing and keeps every loaded asset in its cache, unlike Unity, which
        /// unloads assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
    }

    // Asset files by extension: .prefab layouts, text, images, sounds (shared by Resources and AssetBundle).
    internal static class Assets
    {
        internal static readonly string[] Extensions =
            { ".prefab", ".xml", ".txt", ".bytes", ".json", "", ".png", ".jpg", ".wav", ".ogg", ".mp3" };

        internal static Type TypeOf(string ext)
        {
            switch (ext)
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": return typeof(Texture2D);
                case ".wav": case ".ogg": case ".mp3": return typeof(AudioClip);
                case ".unity": return null;
                default: return typeof(TextAsset);
            }
        }

        internal static bool IsKnown(string ext) { return Array.IndexOf(Extensions, ext) >= 0 || ext == ".unity"; }

        internal static Object FromBytes(string name, string ext, byte[] bytes, string source)
        {
            Object asset;
            switch (ext)
            {
                case ".prefab":
                    List<GameObject> roots = Layout.Build(Encoding.UTF8.GetString(bytes), source);
                    if (roots.Count == 0) return null;
                    asset = roots[0];
                    break;
                case ".png":
                case ".jpg":
                    Texture2D tex = new Texture2D(2, 2);
                    tex.LoadImage(bytes);
                    asset = tex;
                    break;
                case ".wav":
                case ".ogg":
                case ".mp3":
                    // The file's sound is not read: every sound file gives one silent-length clip
                    // of one channel, 44100 samples at 44100 Hz (one second), unlike Unity, which
                    // loads the file's own audio.
                    asset = AudioClip.Create(name, 44100, 1, 44100, false, false);
                    break;
                case ".unity":
                    return null;
                default:
                    asset = new TextAsset(bytes);
                    break;
            }
            asset.name = name;
            return asset;
        }

        // root/rel when it exists; otherwise the same path matched case-insensitively (Unity's lookups ignore case).
        internal static string FindFile(string root, string rel)
        {
            string exact = Path.Combine(root, rel);
            if (File.Exists(exact)) return exact;
            if (!Directory.Exists(root)) return null;
            string dir = root;
            string[] parts = rel.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string next = null;
                string[] entries = last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                foreach (string e in entries)
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { next = e; break; }
                if (next == null) return null;
                dir = next;
            }
            return dir;
        }
    }
}
