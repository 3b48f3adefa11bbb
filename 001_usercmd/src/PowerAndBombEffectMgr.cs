/*
 * Spawns short floating UI effects: bomb-count pop-ups, power and soul texts, and a glowing ball
 * that flies to a given screen position. Each method loads a prefab through GameResMgr, adds it
 * under UIManager, and sets up position tweens. Cleanup runs from a finish hook: TweenAlpha
 * completion, the fly tween's completion, or a TimerHeap timer. That hook removes the objects and
 * then invokes the optional callback. The only state kept across calls is the time of the last
 * bomb pop-up.
 */
using System;
using UnityEngine;

public class PowerAndBombEffectMgr : Singleton<PowerAndBombEffectMgr>
{
    private float _lastShowTime;

    /// <summary>
    /// The gap since the previous call picks the tier. More than 3 seconds gives tier 1, more than
    /// 1 second gives tier 2, and anything shorter gives tier 3. For example, calls at 10.0 and
    /// 11.5 are 1.5 apart, so the second call uses Pop_Power2 and the "bomb2_number_" sprite. On
    /// the first call the gap is the time since startup.
    /// </summary>
    public void ShowBombAddEffect(Action callBack, uint num)
    {
        float elapsed = Time.realtimeSinceStartup - this._lastShowTime;
        this._lastShowTime = Time.realtimeSinceStartup;
        string name;
        string text;
        if (elapsed > 3f)
        {
            name = "Pop_Power1";
            text = "bomb1_number_" + num;
        }
        else if (elapsed > 1f)
        {
            name = "Pop_Power2";
            text = "bomb2_number_" + num;
        }
        else
        {
            name = "Pop_Power3";
            text = "bomb3_number_" + num;
        }
        GameObject bombEffect = Singleton<GameResMgr>.Instance.GetUIPrefabByName(name, false);
        Action onFinished = delegate
        {
            Singleton<UIManager>.Instance.RemoveChild(bombEffect, false);
            if (callBack != null)
            {
                callBack();
            }
        };
        UISprite numberSprite = bombEffect.transform.Find("Powerbomb/PowerX/Number").GetComponent<UISprite>();
        numberSprite.spriteName = text;
        Singleton<UIManager>.Instance.AddChild(bombEffect);
        // The pop-up starts at a random x between -100 and 100 and y between 135 and 175, then
        // rises 75 units while fading. The fade end triggers removal.
        float x = UnityEngine.Random.Range(-100f, 100f);
        float y = UnityEngine.Random.Range(-10f, 30f) + 145f;
        TweenPosition tweenPosition = bombEffect.GetComponent<TweenPosition>();
        tweenPosition.from = new Vector3(x, y, 0f);
        tweenPosition.to = new Vector3(x, y + 75f);
        bombEffect.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate.Callback(onFinished.Invoke));
    }

    /// <summary>
    /// The tips pop-up and the flying ball are both removed when the pop-up's alpha tween ends, so
    /// the ball lives only as long as the text fade.
    /// </summary>
    public void ShowPowerAndEffect(Action callBack, Vector3 powerPos)
    {
        GameObject powerDisplayObj = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_PowerTips", false);
        GameObject powerFlyDisplayObj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("pop_boll_plus1", false);
        Action onFinished = delegate
        {
            Singleton<UIManager>.Instance.RemoveChild(powerDisplayObj, false);
            Singleton<UIManager>.Instance.RemoveChild(powerFlyDisplayObj, false);
            if (callBack != null)
            {
                callBack();
            }
        };
        float x = UnityEngine.Random.Range(-100f, 100f);
        float y = UnityEngine.Random.Range(-10f, 30f) + 145f;
        Singleton<UIManager>.Instance.AddChild(powerDisplayObj);
        TweenPosition displayTween = powerDisplayObj.GetComponent<TweenPosition>();
        displayTween.from = new Vector3(x, y, 0f);
        displayTween.to = new Vector3(x, y + 70f, 0f);
        powerDisplayObj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate.Callback(onFinished.Invoke));
        // The fly animation is split across two tweens. "glow" moves along x from 5 to powerPos.x
        // and its child "Quad" moves along y from 40 to powerPos.y, which together give a path
        // toward the target.
        y = 40f;
        x = 5f;
        TweenPosition flyXTween = powerFlyDisplayObj.transform.Find("glow").GetComponent<TweenPosition>();
        TweenPosition flyYTween = powerFlyDisplayObj.transform.Find("glow/Quad").GetComponent<TweenPosition>();
        flyXTween.from = new Vector3(x, 0f, 0f);
        flyXTween.to = new Vector3(powerPos.x, 0f, 0f);
        flyYTween.from = new Vector3(0f, y, 0f);
        flyYTween.to = new Vector3(0f, powerPos.y, 0f);
        Singleton<UIManager>.Instance.AddChild(powerFlyDisplayObj);
    }

    public void ShowSoulTxtEffect(Action callBack, int num)
    {
        GameObject txtEffect = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_Soul1", false);
        Action onFinished = delegate
        {
            Singleton<UIManager>.Instance.RemoveChild(txtEffect, false);
            if (callBack != null)
            {
                callBack();
            }
        };
        // A negative amount shows the minus-sign text with its absolute value; -3 displays "3".
        // Zero and positive amounts use the plus-sign text.
        if (num < 0)
        {
            txtEffect.transform.FindChild("LHLabel").GetComponent<UILabel>().text = "灵魂-";
            txtEffect.transform.FindChild("LHLabel/NumLabel").GetComponent<UILabel>().text = (-num).ToString();
        }
        else
        {
            txtEffect.transform.FindChild("LHLabel").GetComponent<UILabel>().text = "灵魂+";
            txtEffect.transform.FindChild("LHLabel/NumLabel").GetComponent<UILabel>().text = num.ToString();
        }
        Singleton<UIManager>.Instance.AddChild(txtEffect);
        float x = UnityEngine.Random.Range(-100f, 100f);
        float y = UnityEngine.Random.Range(-10f, 30f) + 145f;
        TweenPosition tweenPosition = txtEffect.GetComponent<TweenPosition>();
        tweenPosition.from = new Vector3(x, y, 0f);
        tweenPosition.to = new Vector3(x, y + 75f);
        txtEffect.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate.Callback(onFinished.Invoke));
    }

    public void ShowSoulAndEffect(Action callBack, Vector3 powerPos)
    {
        GameObject powerFlyDisplayObj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("pop_boll_plus1", false);
        float from_y = 40f;
        float from_x = 5f;
        TweenPosition flyXTween = powerFlyDisplayObj.transform.Find("glow").GetComponent<TweenPosition>();
        TweenPosition flyYTween = powerFlyDisplayObj.transform.Find("glow/Quad").GetComponent<TweenPosition>();
        flyXTween.from = new Vector3(from_x, 0f, 0f);
        flyXTween.to = new Vector3(powerPos.x, 0f, 0f);
        flyYTween.from = new Vector3(0f, from_y, 0f);
        flyYTween.to = new Vector3(0f, powerPos.y, 0f);
        // The y tween is forced to a single pass and restarted, so its finish handler fires
        // exactly once. The handler then sets the style back to Loop for the prefab's tween.
        flyYTween.style = UITweener.Style.Once;
        flyYTween.ResetToBeginning();
        flyYTween.PlayForward();
        Singleton<UIManager>.Instance.AddChild(powerFlyDisplayObj);
        flyYTween.SetOnFinished(delegate
        {
            Singleton<UIManager>.Instance.RemoveChild(powerFlyDisplayObj, false);
            if (callBack != null)
            {
                callBack();
            }
            flyYTween.style = UITweener.Style.Loop;
        });
    }

    public void ShowGlowEffect(Action callBack, Vector3 powerPos)
    {
        // The lambda captures this variable, not its value, so it sees the ID that AddTimer
        // returns and can delete its own timer when it fires.
        uint intervalTimerID = 0u;
        GameObject powerFlyDisplayObj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("pop_boll_plus1", false);
        Action onFinished = delegate
        {
            TimerHeap.DelTimer(intervalTimerID);
            Singleton<UIManager>.Instance.RemoveChild(powerFlyDisplayObj, false);
            if (callBack != null)
            {
                callBack();
            }
        };
        intervalTimerID = TimerHeap.AddTimer(900u, 0, onFinished);
        float from_y = 40f;
        float from_x = 5f;
        TweenPosition flyXTween = powerFlyDisplayObj.transform.Find("glow").GetComponent<TweenPosition>();
        TweenPosition flyYTween = powerFlyDisplayObj.transform.Find("glow/Quad").GetComponent<TweenPosition>();
        flyXTween.from = new Vector3(from_x, 0f, 0f);
        flyXTween.to = new Vector3(powerPos.x, 0f, 0f);
        flyYTween.from = new Vector3(0f, from_y, 0f);
        flyYTween.to = new Vector3(0f, powerPos.y, 0f);
        Singleton<UIManager>.Instance.AddChild(powerFlyDisplayObj);
    }
}
