// Stand-in for NGUI: the tweens (UITweener and TweenAlpha/TweenPosition/TweenScale/TweenColor) and UIPlayTween.
// A tween is enabled from the start; each Update moves it on by the frame time over its run (a second unless Begin
// says otherwise) and, once it ends, disables it and runs onFinished.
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

    public Method method = Method.Linear;
    public Style style = Style.Once;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float seconds = 1f;
    float done;          // how far along the run: 0 at its start value, 1 at its end value
    bool backwards;

    void Update()
    {
        float step = seconds > 0f ? Time.deltaTime / seconds : 1f;
        done += backwards ? -step : step;
        if (style == Style.Loop)
        {
            done -= (float)Math.Floor(done);
            Show();
            return;
        }
        bool ended = backwards ? done <= 0f : done >= 1f;
        done = Mathf.Clamp01(done);
        Show();
        if (!ended) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    void Show()
    {
        float t = method == Method.EaseOut ? 1f - (1f - done) * (1f - done) : done;
        Apply(t);
    }

    // Puts the value at the given point of the run, 0 the start and 1 the end.
    protected abstract void Apply(float t);

    public void AddOnFinished(EventDelegate.Callback callback)
    {
        EventDelegate.Add(onFinished, new EventDelegate(callback));
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        onFinished.Clear();
        onFinished.Add(new EventDelegate(callback));
    }

    public void PlayForward()
    {
        Run(true);
    }

    internal void Run(bool forward)
    {
        backwards = !forward;
        enabled = true;
    }

    // Back to where the run starts in its present direction.
    public void ResetToBeginning()
    {
        done = backwards ? 1f : 0f;
        Show();
    }

    // The object's tween of type T (added if it has none), made to run once, forward from its start, over the seconds.
    protected static T Restart<T>(GameObject go, float seconds) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.seconds = seconds;
        tween.style = Style.Once;
        tween.backwards = false;
        tween.done = 0f;
        tween.enabled = true;
        return tween;
    }
}

// Fades the first widget or panel on its object or below it.
public class TweenAlpha : UITweener
{
    float from = 1f;
    float to = 1f;

    UIRect Target()
    {
        UIRect[] rects = GetComponentsInChildren<UIRect>(true);
        return rects.Length > 0 ? rects[0] : null;
    }

    protected override void Apply(float t)
    {
        UIRect target = Target();
        if (target != null) target.alpha = from + (to - from) * t;
    }

    // Fades from the present alpha to the given one.
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Restart<TweenAlpha>(go, duration);
        UIRect target = tween.Target();
        tween.from = target != null ? target.alpha : 1f;
        tween.to = alpha;
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace = false;

    protected override void Apply(float t)
    {
        Vector3 at = Vector3.Lerp(from, to, t);
        if (worldSpace) transform.position = at;
        else transform.localPosition = at;
    }

    // Moves from the present position to the given one.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Restart<TweenPosition>(go, duration);
        tween.from = tween.worldSpace ? go.transform.position : go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

// Nothing sets this tween's ends, so both are the unit scale: it holds the scale at one while it runs.
public class TweenScale : UITweener
{
    protected override void Apply(float t)
    {
        transform.localScale = Vector3.one;
    }
}

// Nothing sets this tween's ends, so both are white: it holds its widget white while it runs.
public class TweenColor : UITweener
{
    protected override void Apply(float t)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = Color.white;
    }
}

// Plays the tweens of its target (its own object when none is set), and of what is below it with includeChildren;
// onFinished runs once all the tweens of a play have ended.
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    // The tweens here all are of group 0, so a player of another group finds none.
    public int tweenGroup = 0;
    public bool resetOnPlay = false;
    public bool includeChildren = false;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    List<UITweener> playing = new List<UITweener>();

    public void Play(bool forward)
    {
        playing.Clear();
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        if (tweenGroup != 0 || !target.activeInHierarchy) return;
        playing.AddRange(includeChildren ? target.GetComponentsInChildren<UITweener>(false) : target.GetComponents<UITweener>());
        foreach (UITweener tween in playing)
        {
            tween.Run(forward);
            if (resetOnPlay) tween.ResetToBeginning();
        }
    }

    void Update()
    {
        if (playing.Count == 0 || playing.Exists(t => t != null && t.enabled)) return;
        playing.Clear();
        EventDelegate.Execute(onFinished);
    }
}
