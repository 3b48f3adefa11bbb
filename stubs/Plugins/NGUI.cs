// Stand-in for NGUI: EventDelegate, BetterList, NGUIText markup, NGUITools, UICamera and UIDrawCall (state only, nothing drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public bool oneShot = false;

    public EventDelegate() { }

    public EventDelegate(Callback call) { mCallback = call; }

    public bool isValid { get { return mCallback != null; } }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return mCallback == null;
        Callback cb = obj as Callback;
        if (cb != null) return mCallback != null && mCallback.Equals(cb);
        EventDelegate del = obj as EventDelegate;
        if (del != null) return ReferenceEquals(this, del) || (mCallback != null && mCallback.Equals(del.mCallback));
        return false;
    }

    public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : 0; }

    // Runs every delegate in the list; a throwing one is logged and the rest still run; one-shot ones are removed.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try { del.Execute(); }
                catch (Exception ex) { Debug.LogException(ex.InnerException ?? ex); }

                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.isValid) return true;
        }
        return false;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback)) return del;
        }
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(ev)) return;
        }
        EventDelegate copy = new EventDelegate(ev.mCallback);
        copy.oneShot = oneShot;
        list.Add(copy);
    }
}

public class BetterList<T>
{
    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            T[] newList = new T[buffer == null ? 32 : Math.Max(buffer.Length << 1, 32)];
            if (buffer != null && size > 0) Array.Copy(buffer, newList, size);
            buffer = newList;
        }
        buffer[size++] = item;
    }

    public void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size) return;
        --size;
        buffer[index] = default(T);
        for (int b = index; b < size; ++b) buffer[b] = buffer[b + 1];
        buffer[size] = default(T);
    }
}

// NGUI's inline markup: [rrggbb] / [rrggbbaa] push a colour, [-] pops it, [aa] sets alpha,
// [b] [i] [u] [s] [c] and their closers, [sub] [sup], [url=...] [/url].
public static class NGUIText
{
    public static string EncodeColor(string text, Color c)
    {
        return "[" + EncodeColor24(c) + "]" + text + "[-]";
    }

    static string EncodeColor24(Color c)
    {
        int r = ToByte(c.r), g = ToByte(c.g), b = ToByte(c.b);
        return ((r << 16) | (g << 8) | b).ToString("X6");
    }

    static int ToByte(float v)
    {
        int i = (int)Math.Round(v * 255f, MidpointRounding.AwayFromZero);
        return i < 0 ? 0 : (i > 255 ? 255 : i);
    }

    static bool IsHex(char ch)
    {
        return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
    }

    static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        return ch - 'A' + 10;
    }

    static bool AllHex(string text, int start, int count)
    {
        for (int i = start; i < start + count; ++i) if (!IsHex(text[i])) return false;
        return true;
    }

    static float HexByte(string text, int at)
    {
        return ((HexToDecimal(text[at]) << 4) | HexToDecimal(text[at + 1])) / 255f;
    }

    public static bool ParseSymbol(string text, ref int index, BetterList<Color> colors, bool premultiply,
        ref int sub, ref bool bold, ref bool italic, ref bool underline, ref bool strike, ref bool ignoreColor)
    {
        int length = text.Length;
        if (index + 3 > length || text[index] != '[') return false;

        if (text[index + 2] == ']')
        {
            if (text[index + 1] == '-')
            {
                if (colors != null && colors.size > 1) colors.RemoveAt(colors.size - 1);
                index += 3;
                return true;
            }
            switch (text.Substring(index, 3))
            {
                case "[b]": bold = true; index += 3; return true;
                case "[i]": italic = true; index += 3; return true;
                case "[u]": underline = true; index += 3; return true;
                case "[s]": strike = true; index += 3; return true;
                case "[c]": ignoreColor = true; index += 3; return true;
            }
        }

        if (index + 4 > length) return false;

        if (text[index + 3] == ']')
        {
            switch (text.Substring(index, 4))
            {
                case "[/b]": bold = false; index += 4; return true;
                case "[/i]": italic = false; index += 4; return true;
                case "[/u]": underline = false; index += 4; return true;
                case "[/s]": strike = false; index += 4; return true;
                case "[/c]": ignoreColor = false; index += 4; return true;
                default:
                    // [aa]: alpha of the glyphs that follow; only drawing uses it.
                    if (IsHex(text[index + 1]) && IsHex(text[index + 2]))
                    {
                        index += 4;
                        return true;
                    }
                    break;
            }
        }

        if (index + 5 > length) return false;

        if (text[index + 4] == ']')
        {
            switch (text.Substring(index, 5))
            {
                case "[sub]": sub = 1; index += 5; return true;
                case "[sup]": sub = 2; index += 5; return true;
            }
        }

        if (index + 6 > length) return false;

        if (text[index + 5] == ']')
        {
            switch (text.Substring(index, 6))
            {
                case "[/sub]": sub = 0; index += 6; return true;
                case "[/sup]": sub = 0; index += 6; return true;
                case "[/url]": index += 6; return true;
            }
        }

        if (text[index + 1] == 'u' && text[index + 2] == 'r' && text[index + 3] == 'l' && text[index + 4] == '=')
        {
            int closingBracket = text.IndexOf(']', index + 4);
            index = closingBracket != -1 ? closingBracket + 1 : text.Length;
            return true;
        }

        if (index + 8 > length) return false;

        if (text[index + 7] == ']')
        {
            if (!AllHex(text, index + 1, 6)) return false;
            if (colors != null)
            {
                Color c = new Color(HexByte(text, index + 1), HexByte(text, index + 3), HexByte(text, index + 5),
                    colors.size > 0 ? colors[colors.size - 1].a : 1f);
                if (premultiply && c.a != 1f) c = new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a * c.a);
                colors.Add(c);
            }
            index += 8;
            return true;
        }

        if (index + 10 > length) return false;

        if (text[index + 9] == ']')
        {
            if (!AllHex(text, index + 1, 8)) return false;
            if (colors != null)
            {
                Color c = new Color(HexByte(text, index + 1), HexByte(text, index + 3), HexByte(text, index + 5), HexByte(text, index + 7));
                if (premultiply && c.a != 1f) c = new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a * c.a);
                colors.Add(c);
            }
            index += 10;
            return true;
        }
        return false;
    }

    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        for (int i = 0, imax = text.Length; i < imax; )
        {
            if (text[i] == '[')
            {
                int sub = 0;
                bool bold = false, italic = false, underline = false, strike = false, ignoreColor = false;
                int retVal = i;
                if (ParseSymbol(text, ref retVal, null, false, ref sub, ref bold, ref italic, ref underline, ref strike, ref ignoreColor))
                {
                    text = text.Remove(i, retVal - i);
                    imax = text.Length;
                    continue;
                }
            }
            ++i;
        }
        return text;
    }
}

public static class NGUITools
{
    // Instantiates the prefab under the parent, at its origin, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null) return w.raycastDepth;

        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(false);
        if (widgets.Length == 0) return 0;

        int depth = int.MaxValue;
        for (int i = 0; i < widgets.Length; ++i)
            if (widgets[i].enabled) depth = Math.Min(depth, widgets[i].raycastDepth);
        return depth;
    }

    // The components of type T on the object itself.
    internal static T[] GetOwnComponents<T>(GameObject go) where T : Component
    {
        return Array.FindAll(go.GetComponentsInChildren<T>(true), c => c.gameObject == go);
    }

    internal static T FindInParents<T>(Transform t) where T : Component
    {
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
            t = t.parent;
        }
        return null;
    }
}

// The UI event camera. Clicks come from the host, so this only tells which camera the UI uses.
public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();

    public static Camera currentCamera;

    public static Camera mainCamera
    {
        get
        {
            for (int i = 0; i < list.Count; ++i)
            {
                UICamera cam = list[i];
                if (cam != null && cam.enabled && NGUITools.GetActive(cam.gameObject)) return cam.cachedCamera;
            }
            return null;
        }
    }

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    protected virtual void OnDisable() { list.Remove(this); }

    protected virtual void Update()
    {
        if (mainCamera == cachedCamera) currentCamera = cachedCamera;
    }
}

public class UIDrawCall
{
    public enum Clipping
    {
        None = 0,
        SoftClip = 3,
    }
}
