/*
 * Turns kill-streak and multi-kill counts into tip strings and queues the views that show them.
 * KillTipsMgr runs two independent lanes, kill tips and shut-down tips. Each lane has one playing
 * view and a first-in-first-out wait list, and both lanes share one pool of KillTipView objects. A
 * view gets its text when it is requested but joins the UI only when Play runs. When its timers
 * finish it calls ReturnKillTipView, which pools it and plays the next waiting view of whichever
 * lane it was current in.
 */
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class KillTipUtil
{
    /// <summary>
    /// Maps a streak count to a prefixed phrase wrapped in an NGUI colour tag, [rrggbb] up to [-].
    /// 20 and up, 10 to 19, and exactly 9 form the top three tiers, and 8 down to 3 each have their
    /// own phrase. Below 3 yields an empty string. The count-3 entry uses a different leading word
    /// from the rest.
    /// </summary>
    public static string GetContinueTipsTxt(uint num)
    {
        string showTip = string.Empty;
        if (num >= 20)
        {
            showTip = "已经[" + "000000" + "]" + "支配宇宙" + "[-]";
        }
        else if (num >= 10)
        {
            showTip = "已经[" + "aa7541" + "]" + "超越神了" + "[-]";
        }
        else if (num >= 9)
        {
            showTip = "已经[" + "f10000" + "]" + "如同神一般" + "[-]";
        }
        else if (num == 8)
        {
            showTip = "已经[" + "bb59ae" + "]" + "妖怪般的杀戮" + "[-]";
        }
        else if (num == 7)
        {
            showTip = "已经[" + "737d27" + "]" + "变态杀戮" + "[-]";
        }
        else if (num == 6)
        {
            showTip = "已经[" + "f97d00" + "]" + "无人能档" + "[-]";
        }
        else if (num == 5)
        {
            showTip = "已经[" + "93224e" + "]" + "杀人如麻" + "[-]";
        }
        else if (num == 4)
        {
            showTip = "已经[" + "47187b" + "]" + "主宰比赛" + "[-]";
        }
        else if (num == 3)
        {
            showTip = "正在[" + "40c06b" + "]" + "大杀特杀" + "[-]";
        }
        return showTip;
    }

    /// <summary>
    /// Same tiers and colour tags as GetContinueTipsTxt but without the leading word; below 3
    /// returns an empty string.
    /// </summary>
    public static string GetContinueKillTitle(uint num)
    {
        string titleName = string.Empty;
        if (num >= 20)
        {
            titleName = "[000000]" + "支配宇宙" + "[-]";
        }
        else if (num >= 10)
        {
            titleName = "[aa7541]" + "超越神了" + "[-]";
        }
        else if (num >= 9)
        {
            titleName = "[f10000]" + "如同神一般" + "[-]";
        }
        else if (num == 8)
        {
            titleName = "[bb59ae]" + "妖怪般的杀戮" + "[-]";
        }
        else if (num == 7)
        {
            titleName = "[737d27]" + "变态杀戮" + "[-]";
        }
        else if (num == 6)
        {
            titleName = "[f97d00]" + "无人能档" + "[-]";
        }
        else if (num == 5)
        {
            titleName = "[93224e]" + "杀人如麻" + "[-]";
        }
        else if (num == 4)
        {
            titleName = "[47187b]" + "主宰比赛" + "[-]";
        }
        else if (num == 3)
        {
            titleName = "[40c06b]" + "大杀特杀" + "[-]";
        }
        return titleName;
    }


    /// <summary>
    /// Only counts 2 to 5 have text; any other value returns an empty string.
    /// </summary>
    public static string GetMutiTipTxt(uint value)
    {
        string tipTxt = string.Empty;
        if (value == 2)
        {
            tipTxt = "完成一次双杀";
        }
        else if (value == 3)
        {
            tipTxt = "完成一次三杀";
        }
        else if (value == 4)
        {
            tipTxt = "完成一次疯狂杀戮";
        }
        else if (value == 5)
        {
            tipTxt = "完成一次暴走";
        }
        return tipTxt;
    }
}

public class KillTipsMgr : Singleton<KillTipsMgr>
{
    /// <summary>
    /// Idle views ready for reuse; GetView takes from the front and the list has no upper bound.
    /// </summary>
    private List<KillTipView> _lstKillViewPool;
    /// <summary>
    /// Kill-tip views already filled in and waiting for the current kill tip to finish.
    /// </summary>
    private List<KillTipView> _lstWaitShowView;
    /// <summary>
    /// Shut-down views waiting the same way in their own lane.
    /// </summary>
    private List<KillTipView> _lstShutDownView;

    private KillTipView _curKillView;
    private KillTipView _curShutDownView;

    public KillTipsMgr()
    {
        _lstKillViewPool = new List<KillTipView>();
        _lstShutDownView = new List<KillTipView>();
        _lstWaitShowView = new List<KillTipView>();
    }

    /// <summary>
    /// Drops the tip unless the streak or the multi-kill count reaches 3, and drops it for unknown
    /// players. Example: streak 2 with a double kill is dropped, while streak 3 with a double kill
    /// passes and shows both texts.
    /// </summary>
    public void ShowKillTips(RetKillTip value)
    {
        if(value.ContinueKillCount < 3 && value.MutliKillCount < 3)
        {
            return;
        }
        Player player = Singleton<PlayerMgr>.Instance.GetPlayer(value.PlayerId);
        if(player == null) { return; }
        // The view is filled in now, so a queued view already carries its text when its turn
        // comes.
        KillTipView view = GetView();
        view.Show(value);
        if(_curKillView == null)
        {
            _curKillView = view;
            _curKillView.Play();
        }
        else
        {
            _lstWaitShowView.Add(view);
        }
    }

    /// <summary>
    /// Takes from the pool first and creates a new view only when the pool is empty.
    /// </summary>
    private KillTipView GetView()
    {
        KillTipView view;
        if(_lstKillViewPool.Count > 0)
        {
            view = _lstKillViewPool[0];
            _lstKillViewPool.RemoveAt(0);
        }
        else
        {
            view = new KillTipView();
        }
        return view;
    }

    /// <summary>
    /// Shut-down tips skip the count filter and have their own current view, so one can play at the
    /// same time as a kill tip.
    /// </summary>
    public void ShowShutDownTips(string value)
    {
        KillTipView view = GetView();
        view.Show(value);
        if(_curShutDownView == null) 
        {
            _curShutDownView = view;
            _curShutDownView.Play();
        }
        else
        {
            _lstShutDownView.Add(view);
        }
        
    }

    /// <summary>
    /// The view is pooled first. If it was a lane's current view, that lane's next waiting view is
    /// promoted and played; otherwise the lane goes idle with a null current view. Checking both
    /// lanes lets this one method serve either kind of tip.
    /// </summary>
    public void ReturnKillTipView(KillTipView view)
    {
        _lstKillViewPool.Add(view);
        if (view == _curKillView)
        {
            if (_lstWaitShowView.Count > 0)
            {
                _curKillView = _lstWaitShowView[0];
                _lstWaitShowView.RemoveAt(0);
                _curKillView.Play();
            }
            else 
            {
                _curKillView = null;
            }
        }
        if(view == _curShutDownView)
        {
            if(_lstShutDownView.Count > 0)
            {
                _curShutDownView = _lstShutDownView[0];
                _lstShutDownView.RemoveAt(0);
                _curShutDownView.Play();
            }
            else
            {
                _curShutDownView = null;
            }
        }
    }
}
