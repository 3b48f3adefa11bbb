// Stand-in for NGUI: the controls (buttons, event listener, input, popup list, slider, scroll view, grid), keeping state only.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Pressed,
    }
}

// The host runs its onClick list when it clicks it. Its object's sprite shows normalSprite (at first the name the
// sprite has), or pressedSprite while the code holds the button pressed.
public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public string pressedSprite;

    string idleSprite;
    bool held = false;

    public string normalSprite
    {
        set
        {
            idleSprite = value;
            if (!held || string.IsNullOrEmpty(pressedSprite)) ShowSprite(value);
        }
    }

    public void SetState(State state, bool instant)
    {
        UISprite sprite = GetComponent<UISprite>();
        if (idleSprite == null && sprite != null) idleSprite = sprite.spriteName;
        held = state == State.Pressed;
        ShowSprite(held ? pressedSprite : idleSprite);
    }

    void ShowSprite(string name)
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }
}

// Per-object event delegates; the host fires them.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

// A text field: the host types into it and submits it. Its label shows the value, or the default text while the
// value is empty and the input not selected.
public class UIInput : MonoBehaviour
{
    static UIInput selection;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    UILabel label;
    string text = "";
    string placeholder = "";
    bool ready = false;

    public string value
    {
        get
        {
            if (!ready) Init();
            return text;
        }
        set
        {
            if (!ready) Init();
            value = value ?? "";
            if (text == value) return;
            text = value;
            UpdateLabel();
        }
    }

    public string defaultText
    {
        set
        {
            if (!ready) Init();
            placeholder = value ?? "";
            UpdateLabel();
        }
    }

    public bool isSelected
    {
        set
        {
            if (value) selection = this;
            else if (selection == this) selection = null;
            UpdateLabel();
        }
    }

    void Awake()
    {
        if (!ready) Init();
    }

    // The first label below, active or not, is the one it shows in; its text then is the default text.
    void Init()
    {
        ready = true;
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        if (labels.Length > 0) label = labels[0];
        if (label != null) placeholder = label.text;
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = (text.Length == 0 && selection != this) ? placeholder : text;
    }

    // What the return key does: runs onSubmit.
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}

// Selecting an item shows it in the first label below and runs onChange.
public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    List<object> itemData = new List<object>();
    string chosen;
    bool running = false;

    // Setting a different value runs onChange.
    public string value
    {
        get { return chosen; }
        set
        {
            if (chosen == value) return;
            chosen = value;
            UILabel textLabel = GetComponentInChildren<UILabel>();
            if (textLabel != null) textLabel.text = value;
            if (chosen != null) RunOnChange();
        }
    }

    public object data
    {
        get
        {
            int index = items.IndexOf(chosen);
            return index > -1 && index < itemData.Count ? itemData[index] : null;
        }
    }

    public void Clear()
    {
        items.Clear();
        itemData.Clear();
    }

    public void AddItem(string text, object data)
    {
        items.Add(text);
        itemData.Add(data);
    }

    // The first frame selects the first item, or sets the chosen one again, and so runs onChange.
    void Start()
    {
        if (string.IsNullOrEmpty(chosen))
        {
            if (items.Count > 0) value = items[0];
        }
        else
        {
            string s = chosen;
            chosen = null;
            value = s;
        }
    }

    void RunOnChange()
    {
        if (running) return;
        running = true;
        EventDelegate.Execute(onChange);
        running = false;
    }
}

public class UISlider : MonoBehaviour
{
    float level = 1f;

    public float value
    {
        get { return level; }
        set { level = Mathf.Clamp01(value); }
    }
}

public class UIScrollView : MonoBehaviour
{
    Vector3 homePosition;
    Vector2 homeClipOffset;

    // Nothing drags a scroll view here.
    public bool isDragging { get { return false; } }

    void Awake()
    {
        homePosition = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) homeClipOffset = panel.clipOffset;
    }

    // Scrolls back to where the content started.
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this)) return;
        transform.localPosition = homePosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = homeClipOffset;
    }
}

// Lays its active children out in rows of maxPerLine cells (0: one row), left to right and top to bottom.
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;

    protected virtual void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        int column = 0, row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(cellWidth * column, -cellHeight * row, child.localPosition.z);
            column++;
            if (maxPerLine > 0 && column == maxPerLine)
            {
                column = 0;
                row++;
            }
        }
    }
}
