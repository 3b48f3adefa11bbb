// Stand-in for UnityEngine: Input (keys fed by the host with PressKey/HoldKey; no mouse or touches).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly object s_lock = new object();
        private static readonly List<KeyValuePair<KeyCode, float>> s_queued = new List<KeyValuePair<KeyCode, float>>();
        private static readonly Dictionary<KeyCode, float> s_held = new Dictionary<KeyCode, float>();   // key -> release time (real time); NaN = after one frame
        private static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();

        // Down in the next frame (GetKey true in that frame), up in the frame after.
        public static void PressKey(KeyCode key) { lock (s_lock) s_queued.Add(new KeyValuePair<KeyCode, float>(key, float.NaN)); }

        // Down in the next frame, held for the given seconds of real time, then up.
        public static void HoldKey(KeyCode key, float seconds) { lock (s_lock) s_queued.Add(new KeyValuePair<KeyCode, float>(key, seconds)); }

        internal static void BeginFrame()
        {
            float now = Time.realtimeSinceStartup;
            s_down.Clear();
            s_up.Clear();
            foreach (KeyValuePair<KeyCode, float> kv in new List<KeyValuePair<KeyCode, float>>(s_held))
                if (float.IsNaN(kv.Value) || kv.Value <= now)
                {
                    s_held.Remove(kv.Key);
                    s_up.Add(kv.Key);
                }
            lock (s_lock)
            {
                foreach (KeyValuePair<KeyCode, float> q in s_queued)
                {
                    if (s_held.ContainsKey(q.Key)) continue;
                    s_down.Add(q.Key);
                    s_up.Remove(q.Key);
                    s_held[q.Key] = float.IsNaN(q.Value) ? float.NaN : now + q.Value;
                }
                s_queued.Clear();
            }
        }

        public static bool GetKey(KeyCode key) { return s_held.ContainsKey(key); }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }

        // "Horizontal"/"Vertical" from the arrows and WASD held; anything else (mouse axes) is 0.
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
                return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
            if (axisName == "Vertical")
                return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
            return 0f;
        }

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { return default(Touch); }
    }
}
