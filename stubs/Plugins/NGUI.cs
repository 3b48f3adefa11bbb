// Stand-in for NGUI: EventDelegate, BetterList, NGUIText markup, NGUITools, UICamera and UIDrawCall (state only, nothing drawn).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// One callback in an event list: a button's onClick, an input's onSubmit, a popup list's onChange, a tween's onFinished.
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback action;

    public EventDelegate(Callback callback)
    {
        action = callback;
    }

    // Calls the callbacks in order, over a copy of the list since one may change it; a callback that throws is
    // logged and the others still run.
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate entry in list.ToArray())
        {
            if (entry == null || entry.action == null) continue;
            try
            {
                entry.action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    // Adds the entry unless the list already holds the same callback.
    public static void Add(List<EventDelegate> list, EventDelegate entry)
    {
        if (!list.Exists(e => e != null && e.action == entry.action)) list.Add(entry);
    }
}

// The colour stack that ParseSymbol works on.
public class BetterList<T>
{
    readonly List<T> items = new List<T>();

    public int size { get { return items.Count; } }

    public T this[int i] { get { return items[i]; } }

    public void Add(T item)
    {
        items.Add(item);
    }

    internal void DropLast()
    {
        items.RemoveAt(items.Count - 1);
    }
}

// The label markup the game writes: [rrggbb] (or [rrggbbaa]) starts a colour, [-] goes back to the one before,
// [u] ... [/u] underlines.
public static class NGUIText
{
    public static string EncodeColor(string text, Color c)
    {
        Color32 bytes = c;
        return "[" + ((bytes.r << 16) | (bytes.g << 8) | bytes.b).ToString("X6") + "]" + text + "[-]";
    }

    // On a tag at text[index], moves index past it and returns true; a colour tag pushes its colour on colors (a
    // six-digit one keeps the alpha of the colour on top), [-] pops one but never the first. The other flags and
    // premultiply belong to markup the game does not write, so they are left as they are.
    public static bool ParseSymbol(string text, ref int index, BetterList<Color> colors, bool premultiply,
        ref int sub, ref bool bold, ref bool italic, ref bool underline, ref bool strike, ref bool ignoreColor)
    {
        return ReadTag(text, ref index, colors, ref underline);
    }

    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder plain = new StringBuilder(text.Length);
        bool underline = false;
        int pos = 0;
        while (pos < text.Length)
        {
            if (!ReadTag(text, ref pos, null, ref underline)) plain.Append(text[pos++]);
        }
        return plain.ToString();
    }

    static bool ReadTag(string text, ref int index, BetterList<Color> colors, ref bool underline)
    {
        if (text[index] != '[') return false;
        int close = text.IndexOf(']', index);
        if (close < 0) return false;
        string tag = text.Substring(index + 1, close - index - 1);
        if (tag == "-")
        {
            if (colors != null && colors.size > 1) colors.DropLast();
        }
        else if (tag == "u" || tag == "/u")
        {
            underline = tag == "u";
        }
        else if (IsColour(tag))
        {
            if (colors != null) colors.Add(ToColour(tag, colors.size > 0 ? colors[colors.size - 1].a : 1f));
        }
        else
        {
            return false;
        }
        index = close + 1;
        return true;
    }

    static bool IsColour(string tag)
    {
        if (tag.Length != 6 && tag.Length != 8) return false;
        foreach (char ch in tag)
        {
            if (!Uri.IsHexDigit(ch)) return false;
        }
        return true;
    }

    static Color ToColour(string tag, float alpha)
    {
        float[] parts = new float[4];
        parts[3] = alpha;
        for (int i = 0; i * 2 < tag.Length; i++) parts[i] = Convert.ToInt32(tag.Substring(i * 2, 2), 16) / 255f;
        return new Color(parts[0], parts[1], parts[2], parts[3]);
    }
}

public static class NGUITools
{
    // A copy of the prefab as a child of the parent, on the parent's layer, at its origin, unrotated and unscaled.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject copy = UnityEngine.Object.Instantiate(prefab) as GameObject;
        Transform t = copy.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        copy.layer = parent.layer;
        return copy;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    internal static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    // The depth of the object's own widget; for an object without one, the lowest of the enabled widgets below it
    // (0 when there are none).
    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget own = go.GetComponent<UIWidget>();
        if (own != null) return own.raycastDepth;
        int lowest = 0;
        bool found = false;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(false))
        {
            if (!w.enabled || (found && w.raycastDepth >= lowest)) continue;
            lowest = w.raycastDepth;
            found = true;
        }
        return lowest;
    }

    internal static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}

// Tells which camera the UI uses: the camera of the first enabled UICamera that is active. Clicks come from the host.
public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> live = new List<UICamera>();

    public static Camera currentCamera;

    public static Camera mainCamera
    {
        get
        {
            UICamera first = live.Find(c => NGUITools.GetActive(c));
            return first != null ? first.GetComponent<Camera>() : null;
        }
    }

    void OnEnable()
    {
        if (!live.Contains(this)) live.Add(this);
    }

    void OnDisable()
    {
        live.Remove(this);
    }

    void Update()
    {
        currentCamera = mainCamera;
    }
}

public class UIDrawCall
{
    public enum Clipping
    {
        None,
        SoftClip,
    }
}
