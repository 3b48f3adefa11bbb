// Stand-in for NGUI: UITweener and TweenAlpha/TweenPosition/TweenScale/TweenColor, UIPlayTween; tweens run over their duration in Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseOut,
    }

    public enum Style
    {
        Once,
        Loop,
    }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public int tweenGroup = 0;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mAmountPerDelta = 1000f;
    float mFactor = 0f;

    float amountPerDelta
    {
        get
        {
            if (duration == 0f) return 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Math.Abs(1f / duration) * Math.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    // Advances the factor by the frame time; a Once tween that reaches its end applies the end value,
    // disables itself and runs onFinished (one-shot delegates are dropped afterwards).
    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        float time = Time.time;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += amountPerDelta * delta;

        if (style == Style.Loop && mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Math.Max(0f, Math.Min(1f, mFactor));
            Sample(mFactor, true);
            enabled = false;

            if (current == null)
            {
                UITweener before = current;
                current = this;
                List<EventDelegate> temp = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(temp);
                for (int i = 0; i < temp.Count; ++i)
                {
                    EventDelegate ed = temp[i];
                    if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
                }
                current = before;
            }
        }
        else Sample(mFactor, false);
    }

    protected virtual void OnDisable()
    {
        mStarted = false;
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Math.Max(0f, Math.Min(1f, factor));
        if (method == Method.EaseOut) val = (float)Math.Sin(0.5 * Math.PI * val);
        OnUpdate(val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward()
    {
        Play(true);
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Math.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        Update();
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = null;
        T[] comps = NGUITools.GetOwnComponents<T>(go);
        for (int i = 0; i < comps.Length; ++i)
        {
            if (comps[i] != null && comps[i].tweenGroup == 0)
            {
                comp = comps[i];
                break;
            }
        }
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Math.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}

// Fades the UIRect (widget or panel) on its object, or the first one below it.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    UIRect cachedRect
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
                if (mRect == null)
                {
                    UIRect[] rects = GetComponentsInChildren<UIRect>(true);
                    if (rects.Length > 0) mRect = rects[0];
                }
            }
            return mRect;
        }
    }

    public float value
    {
        get { return cachedRect != null ? cachedRect.alpha : 1f; }
        set { if (cachedRect != null) cachedRect.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from + (to - from) * factor;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace = false;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }
}

// Tints the widget on its object.
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get
        {
            UIWidget w = GetComponent<UIWidget>();
            return w != null ? w.color : Color.white;
        }
        set
        {
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) w.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
            from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
    }
}

// Plays the tweens of a group on its target (itself by default); onFinished runs when all of them end.
// As in NGUI it also plays forward when its object is clicked.
public class UIPlayTween : MonoBehaviour
{
    public static UIPlayTween current;

    public GameObject tweenTarget;
    public int tweenGroup = 0;
    public bool resetOnPlay = false;
    public bool includeChildren = false;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    int mActive = 0;

    void OnClick()
    {
        if (enabled) Play(true);
    }

    public void Play(bool forward)
    {
        mActive = 0;
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        if (!NGUITools.GetActive(go)) return;

        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(false) : NGUITools.GetOwnComponents<UITweener>(go);
        for (int i = 0; i < tweens.Length; ++i)
        {
            UITweener tw = tweens[i];
            if (tw.tweenGroup != tweenGroup) continue;
            ++mActive;
            if (resetOnPlay)
            {
                tw.Play(forward);
                tw.ResetToBeginning();
            }
            EventDelegate.Add(tw.onFinished, OnFinished, true);
            tw.Play(forward);
        }
    }

    void OnFinished()
    {
        if (--mActive == 0 && current == null)
        {
            current = this;
            EventDelegate.Execute(onFinished);
            current = null;
        }
    }
}
