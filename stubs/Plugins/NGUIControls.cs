// Stand-in for NGUI: the controls (buttons, event listener, input, popup list, slider, scroll view, grid), keeping state only.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;

    protected State mState = State.Normal;
    protected bool mInitDone = false;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    protected virtual void Awake()
    {
        if (!mInitDone) OnInit();
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
    }

    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        mState = state;
    }
}

// Its onClick list is run by whoever clicks (the host), as UICamera would.
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public string pressedSprite;

    string mNormalSprite;
    UISprite mSprite;

    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
    }

    public string normalSprite
    {
        get
        {
            if (!mInitDone) OnInit();
            return mNormalSprite;
        }
        set
        {
            if (!mInitDone) OnInit();
            if (mSprite != null && !string.IsNullOrEmpty(mNormalSprite) && mNormalSprite == mSprite.spriteName)
            {
                mNormalSprite = value;
                SetSprite(value);
            }
            else
            {
                mNormalSprite = value;
                if (mState == State.Normal) SetSprite(value);
            }
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = tweenTarget.GetComponent<UISprite>();
        if (mSprite != null) mNormalSprite = mSprite.spriteName;
    }

    public override void SetState(State state, bool immediate)
    {
        base.SetState(state, immediate);
        if (mSprite == null) return;
        if (state == State.Pressed) SetSprite(pressedSprite);
        else if (state == State.Normal || state == State.Hover) SetSprite(mNormalSprite);
    }

    protected void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp) mSprite.spriteName = sp;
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

public class UIInput : MonoBehaviour
{
    public static UIInput current;
    public static UIInput selection;

    // The label that shows the value, or the default text while the value is empty and the input not selected.
    public UILabel label;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";
    string mDefaultText = "";
    bool mDoInit = true;

    public string value
    {
        get
        {
            if (mDoInit) Init();
            return mValue;
        }
        set
        {
            if (mDoInit) Init();
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    public string defaultText
    {
        get
        {
            if (mDoInit) Init();
            return mDefaultText;
        }
        set
        {
            if (mDoInit) Init();
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) selection = this;
            else if (selection == this) selection = null;
            UpdateLabel();
        }
    }

    protected virtual void Awake()
    {
        if (mDoInit) Init();
    }

    void Init()
    {
        mDoInit = false;
        if (label == null)
        {
            UILabel[] labels = GetComponentsInChildren<UILabel>(true);
            if (labels.Length > 0) label = labels[0];
        }
        if (label != null) mDefaultText = label.text;
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = (string.IsNullOrEmpty(mValue) && !isSelected) ? mDefaultText : mValue;
    }

    void ExecuteOnChange()
    {
        if (current == null && EventDelegate.IsValid(onChange))
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    // What the return key does on a selected input: runs onSubmit.
    public void Submit()
    {
        if (!NGUITools.GetActive(this)) return;
        if (current == null)
        {
            current = this;
            EventDelegate.Execute(onSubmit);
            current = null;
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    // The label that shows the selection; as with UIInput, the first UILabel below when the layout sets none.
    public UILabel textLabel;

    string mSelectedItem;
    bool mExecuting = false;

    // Setting a different value runs onChange.
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
            if (textLabel != null) textLabel.text = value;
            if (mSelectedItem != null) TriggerCallbacks();
        }
    }

    public object data
    {
        get
        {
            int index = items.IndexOf(mSelectedItem);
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

    // As NGUI: the first frame selects the first item, or re-applies the current one, and so runs onChange.
    protected virtual void Start()
    {
        if (string.IsNullOrEmpty(mSelectedItem))
        {
            if (items.Count > 0) value = items[0];
        }
        else
        {
            string s = mSelectedItem;
            mSelectedItem = null;
            value = s;
        }
    }

    protected void TriggerCallbacks()
    {
        if (mExecuting) return;
        mExecuting = true;
        UIPopupList old = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = old;
        mExecuting = false;
    }
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollView : MonoBehaviour
{
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;
    bool mPressed = false;
    bool mDragStarted = false;

    // Nothing drags a scroll view here, so it is never dragging.
    public bool isDragging { get { return mPressed && mDragStarted; } }

    protected virtual void Awake()
    {
        mStartPosition = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) mStartClipOffset = panel.clipOffset;
    }

    // Scrolls back to where the content started.
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this)) return;
        transform.localPosition = mStartPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = mStartClipOffset;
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
        Transform myTrans = transform;
        int x = 0, y = 0;
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
