/*
 * Displays one pooled kill or shut-down tip. A Show overload writes the text into one label and
 * marks it as the label to fade. Play adds the panel to the UI and starts a timer, AlphaChange
 * fades that label, and ShowEnd removes the panel and hands the view back to KillTipsMgr. Show
 * must run before Play, because the fade and the teardown act on the label that Show picked.
 */
using System;
using UnityEngine;
using usercmd;

public class KillTipView : UIBaseView
{
    private RetKillTip _data;

    private UILabel _killTipLabel;
    private UILabel _shutDownLabel;
    private UILabel _ownLable;

    private uint _timerID;

    /// <summary>
    /// The label that the latest Show activated; AlphaChange and ShowEnd fade and restore only this
    /// one.
    /// </summary>
    private UILabel _alphaChangeLabel;

    public KillTipView()
    {
        GameObject obj = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_KillTipPanel", false);
        SetDisplayObject(obj);
    }

    /// <summary>
    /// Shut-down variant: hides every label, then puts the given text on the shut-down label.
    /// </summary>
    public void Show(string value)
    {
        AllLabelDisActive();
        _shutDownLabel.text = value;
        _alphaChangeLabel = _shutDownLabel;
        _alphaChangeLabel.gameObject.SetActive(true);
    }

    public override void Show(object arg = null)
    {
        AllLabelDisActive();
        _data = arg as RetKillTip;
        // Besides building the text, this stores the streak count on the player.
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(_data.PlayerId);
        player.m_continueKillCount = _data.ContinueKillCount;
        string continueKillTxt = KillTipUtil.GetContinueTipsTxt(_data.ContinueKillCount);
        string showTips = player.m_playerModelData.m_playerData.name + continueKillTxt;
        // The multi-kill text is added from two kills up. It goes on its own line only when a
        // streak text exists. Example: streak 2 with multi 3 puts the triple-kill text directly
        // after the name.
        if (_data.MutliKillCount >= 2)
        {
            if (StrUtil.IsInvalideString(continueKillTxt))
            {
                showTips += KillTipUtil.GetMutiTipTxt(_data.MutliKillCount);
            }
            else
            {
                showTips += "\n" + KillTipUtil.GetMutiTipTxt(_data.MutliKillCount);
            }
        }

        _killTipLabel.text = showTips;
        _alphaChangeLabel = _killTipLabel;
        _alphaChangeLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// In this class the third label is only ever hidden, so each Show leaves exactly one label
    /// active.
    /// </summary>
    private void AllLabelDisActive()
    {
        _killTipLabel.gameObject.SetActive(false);
        _shutDownLabel.gameObject.SetActive(false);
        _ownLable.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restores full alpha and removes the TweenAlpha component left by the fade, so a pooled view
    /// starts opaque when it is reused. Handing the view back can immediately start the next queued
    /// view.
    /// </summary>
    private void ShowEnd()
    {
        TimerHeap.DelTimer(_timerID);
        _timerID = 0;
        _alphaChangeLabel.alpha = 1;
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
        Singleton<KillTipsMgr>.Instance.ReturnKillTipView(this);
        TweenAlpha alphaTween = _alphaChangeLabel.gameObject.GetComponent<TweenAlpha>();
        if (alphaTween != null)
        {
            UnityEngine.Object.DestroyObject(alphaTween);
        }
    }

    protected override void InitView()
    {
        base.InitView();
        _killTipLabel = _opLogicBase.GetComponent<UILabel>("Label_KillTip");
        _shutDownLabel = _opLogicBase.GetComponent<UILabel>("Label_Killed");
        _ownLable = _opLogicBase.GetComponent<UILabel>("Label_Owning");
    }

    /// <summary>
    /// Without a display object nothing is added and no timer starts; otherwise the text stays
    /// fully visible until the 2000 timer fires.
    /// </summary>
    public void Play()
    {
        if (DisplayObject == null)
        {
            return;
        }
        Singleton<UIManager>.Instance.AddChild(DisplayObject);
        _timerID = TimerHeap.AddTimer(2000, 0, AlphaChange);
    }

    /// <summary>
    /// Starts a 0.5 fade to alpha 0, then replaces the current timer with a 600 one that ends the
    /// tip, so _timerID always holds the pending timer.
    /// </summary>
    private void AlphaChange()
    {
        _alphaChangeLabel.alpha = 1;
        TweenAlpha.Begin(_alphaChangeLabel.gameObject, 0.5f, 0);
        TimerHeap.DelTimer(_timerID);
        _timerID = TimerHeap.AddTimer(600, 0, ShowEnd);

    }
}
