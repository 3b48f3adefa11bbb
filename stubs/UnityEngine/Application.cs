// Stand-in for UnityEngine: Application (paths, network, scenes), Screen, SystemInfo, Time, Debug, PlayerPrefs, AsyncOperation.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;

        internal AsyncOperation(bool done) { m_done = done; }

        public bool isDone { get { return m_done; } }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback s_registered;

        private static string s_persistent;
        private sealed class PendingLoad { internal string Name; internal int Frame; internal AsyncOperation Op; }
        private static readonly List<PendingLoad> s_pendingLoads = new List<PendingLoad>();

        public static string persistentDataPath
        {
            get
            {
                if (s_persistent == null)
                {
                    // Unity picks this folder per platform. Here it comes from an environment
                    // variable, or else a "persistent" folder next to the program, and it is
                    // created on first read.
                    string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
                    string path = string.IsNullOrEmpty(env) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "persistent") : env;
                    path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
                    Directory.CreateDirectory(path);
                    s_persistent = path;
                }
                return s_persistent;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string path = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                // Unity asks the device. Here an environment variable decides, and a missing or
                // unknown value counts as a local network.
                string env = Environment.GetEnvironmentVariable("GAME_NETWORK");
                if (string.Equals(env, "Carrier", StringComparison.OrdinalIgnoreCase)) return NetworkReachability.ReachableViaCarrierDataNetwork;
                if (string.Equals(env, "None", StringComparison.OrdinalIgnoreCase)) return NetworkReachability.NotReachable;
                return NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        /// <summary>
        /// These three are fixed values here, whatever the machine or its language setting, while
        /// Unity reports the real platform, language and editor state.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
        public static bool isEditor { get { return false; } }

        public static void Quit() { EngineLoop.QuitRequested = true; }

        /// <summary>
        /// This only logs the address; Unity opens it in the browser or app that handles it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void RegisterLogCallback(LogCallback handler) { s_registered = handler; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback a = s_registered;
            try
            {
                if (a != null) a(condition, stackTrace, type);
            }
            catch (Exception) { }
        }

        // The scene is loaded at the end of this frame (Unity: "completes in the next frame").
        public static void LoadLevel(string name)
        {
            if (FindScene(name) == null) { SceneMissing(name); return; }
            s_pendingLoads.Add(new PendingLoad { Name = name, Frame = EngineLoop.FrameCount, Op = new AsyncOperation(false) });
        }

        // The scene is loaded at the end of the next frame; the operation is done from then on.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            if (FindScene(name) == null) { SceneMissing(name); return null; }
            AsyncOperation op = new AsyncOperation(false);
            s_pendingLoads.Add(new PendingLoad { Name = name, Frame = EngineLoop.FrameCount + 1, Op = op });
            return op;
        }

        private static void SceneMissing(string name)
        {
            Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
        }

        // A scene placeholder: "<name>.unity" in a loaded bundle, else Resources/scenes/<name>.unity.
        private static string FindScene(string name)
        {
            string text = AssetBundle.FindScene(name);
            if (text != null) return text;
            foreach (string root in Resources.Roots())
            {
                string file = Assets.FindFile(root, "scenes/" + name + ".unity");
                if (file != null) return File.ReadAllText(file, Encoding.UTF8);
            }
            return null;
        }

        internal static void ProcessSceneLoads()
        {
            while (s_pendingLoads.Count > 0 && s_pendingLoads[0].Frame <= EngineLoop.FrameCount)
            {
                PendingLoad load = s_pendingLoads[0];
                s_pendingLoads.RemoveAt(0);
                string text = FindScene(load.Name);
                if (text == null) { SceneMissing(load.Name); continue; }
                foreach (GameObject go in Scene.Objects())
                    if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) Scene.DestroyNow(go);
                foreach (GameObject root in Layout.Build(text, load.Name + ".unity")) Scene.Adopt(root);
                load.Op.m_done = true;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, while Unity reports the size of the actual window or screen.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        private static string s_id;

        public static string deviceModel { get { return "Desktop"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

        // Made once and kept in the persistent folder.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_id != null) return s_id;
                string file = Path.Combine(Application.persistentDataPath, "DeviceId.txt");
                string id = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
                if (id.Length == 0)
                {
                    // Unity derives this from the device. Here it is a random value made on first
                    // use and read back from the file later, so deleting the file gives a new
                    // identifier.
                    id = Guid.NewGuid().ToString("N");
                    File.WriteAllText(file, id);
                }
                s_id = id;
                return id;
            }
        }
    }

    public static class Time
    {
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();
        private static float s_lastFrame;
        private static float s_time;
        private static float s_deltaTime;
        private static float s_timeScale = 1f;

        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        /// <summary>
        /// This is the same as time here, while Unity's fixedTime moves in whole fixed-timestep
        /// steps and so can trail time within a frame.
        /// </summary>
        public static float fixedTime { get { return s_time; } }
        public static int frameCount { get { return EngineLoop.FrameCount; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = Math.Max(0f, value); }
        }

        internal static void BeginFrame()
        {
            float now = realtimeSinceStartup;
            float dt = Math.Min(now - s_lastFrame, 1f / 3f);
            s_lastFrame = now;
            s_deltaTime = dt * s_timeScale;
            s_time += s_deltaTime;
        }
    }

    public static class Debug
    {
        private static readonly object s_lock = new object();

        public static void Log(object message) { Write(LogType.Log, "[Log] ", message); }
        public static void LogWarning(object message) { Write(LogType.Warning, "[Warning] ", message); }
        public static void LogError(object message) { Write(LogType.Error, "[Error] ", message); }

        public static void LogException(Exception exception)
        {
            string text = exception.GetType().FullName + ": " + exception.Message;
            lock (s_lock)
            {
                Console.Out.WriteLine("[Exception] " + OneLine(text));
                Console.Out.Flush();
                Console.Error.WriteLine(exception.ToString());
            }
            Application.RaiseLog(text, exception.StackTrace ?? "", LogType.Exception);
        }

        /// <summary>
        /// This draws nothing here; Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        private static void Write(LogType type, string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_lock)
            {
                Console.Out.WriteLine(prefix + OneLine(text));
                Console.Out.Flush();
            }
            Application.RaiseLog(text, "", type);
        }

        private static string OneLine(string text) { return text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '); }
    }

    // Kept in "PlayerPrefs.txt" in the persistent folder: read on first use, written on every change.
    public static class PlayerPrefs
    {
        private static readonly object s_lock = new object();
        private static Dictionary<string, KeyValuePair<char, string>> s_values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, KeyValuePair<char, string>> Values()
        {
            if (s_values != null) return s_values;
            s_values = new Dictionary<string, KeyValuePair<char, string>>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3 || parts[1].Length != 1) continue;
                    s_values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
                }
            return s_values;
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        private static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> kv in Values())
                sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.Key).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            string tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(FilePath)) File.Replace(tmp, FilePath, null);
            else File.Move(tmp, FilePath);
        }

        private static void Set(string key, char type, string value)
        {
            lock (s_lock)
            {
                Values()[key] = new KeyValuePair<char, string>(type, value ?? "");
                Write();
            }
        }

        private static string Get(string key, char type)
        {
            lock (s_lock)
            {
                KeyValuePair<char, string> v;
                return Values().TryGetValue(key, out v) && v.Key == type ? v.Value : null;
            }
        }

        public static void SetString(string key, string value) { Set(key, 's', value); }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            int i;
            return v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
        }

        public static bool HasKey(string key) { lock (s_lock) return Values().ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            lock (s_lock)
            {
                if (Values().Remove(key)) Write();
            }
        }

        public static void Save() { lock (s_lock) Write(); }
    }
}
