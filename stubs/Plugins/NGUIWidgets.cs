// Stand-in for NGUI: the widgets (UIRect, UIWidget, UILabel, UISprite, UITexture) and UIPanel, keeping state only.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    public Transform cachedTransform { get { return transform; } }

    // Alpha times the alpha of every panel above.
    protected float finalAlpha
    {
        get
        {
            UIPanel p = parentPanel;
            return alpha * (p != null ? p.finalAlpha : 1f);
        }
    }

    protected abstract UIPanel parentPanel { get; }
}

public class UIWidget : UIRect
{
    Color tint = Color.white;
    int sizeX = 100;
    int sizeY = 100;
    int order = 0;

    public Color color
    {
        get { return tint; }
        set { tint = value; }
    }

    public override float alpha
    {
        get { return tint.a; }
        set { tint.a = value; }
    }

    public int width
    {
        get { return sizeX; }
        set { sizeX = Math.Max(value, 2); }
    }

    public int height
    {
        get { return sizeY; }
        set { sizeY = Math.Max(value, 2); }
    }

    public int depth
    {
        get { return order; }
        set { order = value; }
    }

    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(transform); } }

    protected override UIPanel parentPanel { get { return panel; } }

    internal int raycastDepth
    {
        get
        {
            UIPanel p = panel;
            return p != null ? p.depth * 1000 + order : order;
        }
    }

    public bool isVisible { get { return NGUITools.GetActive(this) && finalAlpha > 0.001f; } }

    // Centre pivot: bottom-left, top-left, top-right, bottom-right.
    public Vector3[] localCorners
    {
        get
        {
            // Corners here are always centred on the object's origin, whatever the widget; NGUI
            // places them by the widget's pivot. For example, 100 by 100 gives x and y from -50 to
            // 50.
            float x0 = -0.5f * sizeX, y0 = -0.5f * sizeY, x1 = x0 + sizeX, y1 = y0 + sizeY;
            return new Vector3[]
            {
                new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f),
            };
        }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = cachedTransform;
            for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }
}

public class UILabel : UIWidget
{
    string shown = "";

    public bool supportEncoding = true;

    public string text
    {
        get { return shown; }
        set { shown = value ?? ""; }
    }
}

public class UISprite : UIWidget
{
    float filled = 1f;

    public string spriteName;

    public float fillAmount
    {
        get { return filled; }
        set { filled = Math.Max(0f, Math.Min(1f, value)); }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : UIRect
{
    float opacity = 1f;

    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

    public int depth = 0;

    // Centre (x, y) and size (z, w) of the clipped area, in local units.
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);

    public Vector2 clipOffset = Vector2.zero;

    public override float alpha
    {
        get { return opacity; }
        set { opacity = Math.Max(0f, Math.Min(1f, value)); }
    }

    protected override UIPanel parentPanel
    {
        get { return transform.parent != null ? NGUITools.FindInParents<UIPanel>(transform.parent) : null; }
    }

    // The clipped area, or the screen for a panel that does not clip.
    public Vector3[] worldCorners
    {
        get
        {
            float cx, cy, w, h;
            if (clipping != UIDrawCall.Clipping.None)
            {
                cx = clipOffset.x + baseClipRegion.x;
                cy = clipOffset.y + baseClipRegion.y;
                w = baseClipRegion.z;
                h = baseClipRegion.w;
            }
            else
            {
                // NGUI takes a non-clipping panel's corners from its camera's view. Here they are
                // the fixed screen size centred on the panel's origin, so 1280 by 720 spans -640
                // to 640 and -360 to 360 before the transform.
                cx = 0f;
                cy = 0f;
                w = Screen.width;
                h = Screen.height;
            }
            float x0 = cx - 0.5f * w, y0 = cy - 0.5f * h, x1 = x0 + w, y1 = y0 + h;
            Transform t = cachedTransform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)), t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)), t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }
}
