/*
 * Shows the hero's bomb, power and speed levels and a soul counter on the battle HUD, and flashes
 * short tips when those values or the hudun, jiaoshui, kuangbao and ylxianjing counts change.
 * InitView looks up the child objects, builds the three PowerValueView bars through InitPower,
 * fills in the soul label and then subscribes handlers to BattleEvent notifications. Each handler
 * reads the current value from the BattleDataModel singleton and uses the event only for its
 * flags. Those flags choose between a plain bar update and a tip coroutine that sets the bar,
 * shows a tip object and hides it after one second. Each tip coroutine runs on the bar's or tip's
 * own component, and that component's coroutines are stopped first, so a repeated event restarts
 * the one-second timer instead of stacking.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

/// <summary>
/// 炸弹力量提示界面
/// </summary>
public class BombAndPowerView : UIBaseView 
{
    /// <summary>
    /// Filled in InitView with the PowerItemBG1 to PowerItemBG3 objects that were found;
    /// _lstPowerBG gets the matching PowerBG objects in the same order.
    /// </summary>
    private List<GameObject> _lstPower = null;
    private UISprite _sprBombNum = null;
    /// <summary>
    /// Computed once in InitView as this view's local position plus the PowerItem child's local
    /// position; for example (100,0,0) plus (20,-5,0) gives (120,-5,0).
    /// </summary>
    private Vector3 _uiPowerStartPos = Vector3.zero;
    private TweenScale _tweenScale = null;
    private GameObject _ballGameObj = null;
    private List<GameObject> _lstPowerBG = null;
    /// <summary>
    /// Holds SpeedItem2 and SpeedItem3 in that order, added without a null check.
    /// </summary>
    private List<GameObject> _lstSpeed = null;
    private Vector3 _uiSpeedStartPos = Vector3.zero;

    private UILabel _labSoulNum = null;
    private UISprite _SoulItem = null;

    /// <summary>
    /// Set to the model's bomb count by OnInitHeroPowerAndBomb.
    /// </summary>
    private uint _lastNum = 1;  //上次num

    /// <summary>
    /// Created and bound to PowerUI/Bomb, PowerUI/Power and PowerUI/Speed in InitPower; every later
    /// display of the three values goes through their SetValue.
    /// </summary>
    private PowerValueView bombview;
    private PowerValueView powerview;
    private PowerValueView speedview;

    //提示背景
    GameObject powertip;
    GameObject bombtip;
    GameObject speedtip;
    /// <summary>
    /// The hudun, jiaoshui, kuangbao and ylxianjing tips have no bar, so their handlers only play
    /// the tip and hide it after one second.
    /// </summary>
    GameObject hudunTip;
    GameObject jiaoshuiTip;
    GameObject kuangbaoTip;
    GameObject ylxianjingTip;

    /// <summary>
    /// SoulItem's world position expressed in the local space of this view's parent, passed to
    /// PowerAndBombEffectMgr as the target of the soul effect.
    /// </summary>
    Vector3 soulNumPos;
    /// <summary>
    /// Last soul count shown; the next change is measured against it.
    /// </summary>
    uint curSoulNum = 0;

    /// <summary>
    /// False until the first soul update, and Clear sets it back, so the next update after either
    /// only writes the label and plays no effect.
    /// </summary>
    bool isInitSoul = false;

    protected override void InitView()
    {
        base.InitView();

        _lstPower = new List<GameObject>();
        _lstSpeed = new List<GameObject>();
        _uiPowerStartPos = DisplayObject.transform.localPosition;
        GameObject slEffeItemObj = _opLogicBase.GetGameObject("PowerItem");
        _uiPowerStartPos += slEffeItemObj.transform.localPosition;

        _uiSpeedStartPos = DisplayObject.transform.localPosition;
        GameObject spEffeItemObj = _opLogicBase.GetGameObject("SpeedItem");
        _uiSpeedStartPos += spEffeItemObj.transform.localPosition;

        _ballGameObj = _opLogicBase.GetGameObject("BombIcon");

        _lstPowerBG = new List<GameObject>();
        // A missing PowerItemBG logs a warning and skips adding both it and its PowerBG, which
        // keeps _lstPower and _lstPowerBG aligned by index.
        for (int i = 1; i <= 3; i++ )
        {
            GameObject powerObj = _opLogicBase.GetGameObject("PowerItemBG" + i.ToString());
            if (powerObj == null)
            {
                Debuger.LogWarning("[BombAndPowerMgr.SetTransform() => 找不到能量显示对象!!!]");
                continue;
            }
            GameObject bgObj = _opLogicBase.GetGameObject("PowerBG"+i.ToString());
            _lstPower.Add(powerObj);
            _lstPowerBG.Add(bgObj);
        }

        for (int i = 2; i <= 3;++i)
        {
            GameObject speedItem = _opLogicBase.GetGameObject("SpeedItem"+i.ToString());
            _lstSpeed.Add(speedItem);
        }

        _sprBombNum = _opLogicBase.GetComponent<UISprite>("Sprite_Number");
        _tweenScale = _sprBombNum.GetComponent<TweenScale>();
        // Each time the number sprite's scale tween finishes, OnPlayEnd rewinds it.
        _tweenScale.onFinished.Add(new EventDelegate(OnPlayEnd));

        _labSoulNum = _opLogicBase.GetComponent<UILabel>("SoulNum");
        _SoulItem = _opLogicBase.GetComponent<UISprite>("SoulItem");
        _SoulItem.gameObject.SetActive(false);
        // Must run before the listeners below are added, because every handler uses the bars and
        // tip objects it assigns.
        InitPower();

        //坐标换算
        soulNumPos = DisplayObject.transform.parent.InverseTransformPoint(_SoulItem.transform.position);
       

        
        //通知
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_PowerNum_Change,this.OnHeroPowerChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_PowerAndBombNum_Reset,this.OnResetHeroPowerAndBomb);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_BombNum_Change,this.OnHeroBombChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.HERO_SPEEDNUM_CHANGE,this.OnHeroSpeedChange);
           
        // Called once with null before subscribing, so the label shows the current count at once;
        // isInitSoul is false here, so this call takes the first-time branch and never reads the
        // event.
        OnHeroSoulNumChange(null);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_SoulNum_Change, OnHeroSoulNumChange);
        
        // These four counters only trigger tips; their values are not read.
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_HuDunNum_Change, OnHeroHuDunNumChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_KuangBaoNum_Change, OnHeroKuangBaoNumChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_JiaoShuiNum_Change, OnHeroJiaoShuiNumChange);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_YlXianjingNum_Change, OnHeroYlXianJingNumChange);

    }

    /// <summary>
    /// Binds the three bars and seven tip objects by path under PowerUI. It sets each tip's
    /// UIPlayTween to reset on play, so a replay starts from the beginning, and hides every tip
    /// until an event shows it.
    /// </summary>
    void InitPower()
    {
       
        bombview = new PowerValueView();
        powerview = new PowerValueView();
        speedview = new PowerValueView();

        bombview.SetDisplayObject(DisplayObject.transform.Find("PowerUI/Bomb").gameObject);
        powerview.SetDisplayObject(DisplayObject.transform.Find("PowerUI/Power").gameObject);
        speedview.SetDisplayObject(DisplayObject.transform.Find("PowerUI/Speed").gameObject);

        powertip = DisplayObject.transform.Find("PowerUI/Effect/power").gameObject;
        bombtip = DisplayObject.transform.Find("PowerUI/Effect/bomb").gameObject;
        speedtip = DisplayObject.transform.Find("PowerUI/Effect/speed").gameObject;

        hudunTip = DisplayObject.transform.Find("PowerUI/Effect/hudun").gameObject;
        jiaoshuiTip = DisplayObject.transform.Find("PowerUI/Effect/jiaoshui").gameObject;
        kuangbaoTip = DisplayObject.transform.Find("PowerUI/Effect/kuangbao").gameObject;
        ylxianjingTip = DisplayObject.transform.Find("PowerUI/Effect/ylxianjing").gameObject;

        powertip.GetComponent<UIPlayTween>().resetOnPlay = true;
        bombtip.GetComponent<UIPlayTween>().resetOnPlay = true;
        speedtip.GetComponent<UIPlayTween>().resetOnPlay = true;

        hudunTip.GetComponent<UIPlayTween>().resetOnPlay = true;
        jiaoshuiTip.GetComponent<UIPlayTween>().resetOnPlay = true;
        kuangbaoTip.GetComponent<UIPlayTween>().resetOnPlay = true;
        ylxianjingTip.GetComponent<UIPlayTween>().resetOnPlay = true;

        powertip.SetActive(false);
        bombtip.SetActive(false);
        speedtip.SetActive(false);

        hudunTip.SetActive(false);
        jiaoshuiTip.SetActive(false);
        kuangbaoTip.SetActive(false);
        ylxianjingTip.SetActive(false);

       
    }

    void OnHeroSpeedChange(BaseEvent e)
    {
        // The cast expects a BattleEvent; m_blShowSpeedFlyEffect picks the animated tip or a plain
        // bar update.
        BattleEvent evt = e as BattleEvent;
        uint speed = Singleton<BattleDataModel>.Instance.m_HeroSpeedNum;
        if (evt.m_blShowSpeedFlyEffect)
        {
            ShowSpeedTip(speed);
        }
        else
        {
            ShowSpeedNum(speed);
        }
        
    }

    public void Clear()
    {
        // Only clears the soul flag; bars and labels keep what they show.
        this.isInitSoul = false;
    }

  
    /// <summary>
    /// The first call after init or Clear just writes the count. Later calls play the flying soul
    /// effect when the count rose and the text effect when it changed, then store the new count.
    /// </summary>
    private void OnHeroSoulNumChange(BaseEvent e)
    {
        
        uint soulNum = Singleton<BattleDataModel>.Instance.m_HeroSoulNum;

        if (!isInitSoul)
        {
            _labSoulNum.text = soulNum.ToString();
            curSoulNum = soulNum;
            isInitSoul = true;

            return;
        }
        //只加不减
        if (soulNum > curSoulNum)
        {
            // The flying effect heads to soulNumPos, and its callback restarts SoulItem's color
            // tween from the start.
            Singleton<PowerAndBombEffectMgr>.Instance.ShowSoulAndEffect(() =>
                {
                    var co = _SoulItem.transform.GetComponent<TweenColor>();
                    co.ResetToBeginning();
                    co.PlayForward();
                }, soulNumPos);
        }

        //数字有变动
        if (soulNum != curSoulNum)
        {
            // The label is written inside the callback, so it keeps the old count until the effect
            // calls back. The delta is subtracted as uint and then cast to int: going from 10 to 7
            // wraps to 4294967293 as uint, and the cast gives -3.
            Singleton<PowerAndBombEffectMgr>.Instance.ShowSoulTxtEffect(() =>
                {
                    _labSoulNum.text = soulNum.ToString();
                }, (int)(soulNum - curSoulNum));
        }
        else
        {
            _labSoulNum.text = soulNum.ToString();
        }

        // Stored at once, before any callback runs, so a second change during an effect is
        // measured from the newest count.
        curSoulNum = soulNum;

    }

    void OnHeroHuDunNumChange(BaseEvent e)
    {
        // Activates the tip and stops any coroutine still running on its UIPlayTween so a repeat
        // event restarts the one-second hide. The jiaoshui, kuangbao and ylxianjing handlers below
        // follow the same steps.
        hudunTip.SetActive(true);
        var tween = hudunTip.GetComponent<UIPlayTween>();
        tween.StopAllCoroutines();
        tween.StartCoroutine(_ShowHudunTip());
    }

    void OnHeroJiaoShuiNumChange(BaseEvent e)
    {
        jiaoshuiTip.SetActive(true);
        var tween = jiaoshuiTip.GetComponent<UIPlayTween>();
        tween.StopAllCoroutines();
        tween.StartCoroutine(_ShowJiaoShuiTip());
    }

    void OnHeroKuangBaoNumChange(BaseEvent e)
    {
        kuangbaoTip.SetActive(true);
        var tween = kuangbaoTip.GetComponent<UIPlayTween>();
        tween.StopAllCoroutines();
        tween.StartCoroutine(_ShowKuangBaoTip());
    }

    void OnHeroYlXianJingNumChange(BaseEvent e)
    {
        ylxianjingTip.SetActive(true);
        var tween = ylxianjingTip.GetComponent<UIPlayTween>();
        tween.StopAllCoroutines();
        tween.StartCoroutine(_ShowYlXianjingTip());
    }

    /// <summary>
    /// 初始化力量和炸弹数量
    /// </summary>
    public void OnInitHeroPowerAndBomb()
    {
        // Reads all three values from BattleDataModel and sets the bars without tips; the reset
        // event also comes through here.
        _lastNum = Singleton<BattleDataModel>.Instance.m_HeroBombNum;
        this.ShowBombNum(Singleton<BattleDataModel>.Instance.m_HeroBombNum);
        this.ShowPowerNum(Singleton<BattleDataModel>.Instance.m_HeroPowerNum);
        ShowSpeedNum(Singleton<BattleDataModel>.Instance.m_HeroSpeedNum);
    }

    void OnResetHeroPowerAndBomb(BaseEvent evt)
    {
        this.OnInitHeroPowerAndBomb();
    }

    /// <summary>
    /// 能量发生变化
    /// </summary>
    /// <param name="evt"></param>
    void OnHeroPowerChange(BaseEvent evt)
    {
      
        BattleEvent the_evt = evt as BattleEvent;
        uint num = Singleton<BattleDataModel>.Instance.m_HeroPowerNum;

        // m_blShowPowerFlyEffect selects the tip coroutine; otherwise the bar is set directly.
        if (the_evt.m_blShowPowerFlyEffect)
        {
            Vector3 v = new Vector3(_uiPowerStartPos.x + (num - 1) * 45, _uiPowerStartPos.y - 10, 0f);
            ShowPowerTip(num);
        }
        else
        {
            ShowPowerNum(num);
        }
    }

    /// <summary>
    /// 炸弹数量发生变化
    /// </summary>
    void OnHeroBombChange(BaseEvent evt)
    {
        BattleEvent the_evt = evt as BattleEvent;
        // Without m_eatBombBuff the bar is set with no tip; with it the bomb tip plays.
        if (!the_evt.m_eatBombBuff)
        {
            this.ShowBombNum(Singleton<BattleDataModel>.Instance.m_HeroBombNum);
        }
        else
        {
            ShowBombTip(Singleton<BattleDataModel>.Instance.m_HeroBombNum);
        }
       
    }

   
    /// <summary>
    /// 显示炸弹数量
    /// </summary>
    /// <param name="num"></param>
    void ShowBombNum(uint num)
    {
        // Bomb uses 7 as SetValue's second argument, power 3 and speed 5; the tip coroutines pass
        // the same numbers.
        bombview.SetValue(num, 7);
    }

    void OnPlayEnd()
    {
        // Rewinds the scale tween so its next play starts from the first frame.
        _tweenScale.ResetToBeginning();
    }

    /// <summary>
    /// 显示能量数量
    /// </summary>
    /// <param name="num"></param>
    void ShowPowerNum(uint num)
    {
        powerview.SetValue(num, 3);
    }

    /// <summary>
    /// 显示速度数量
    /// </summary>
    /// <param name="num"></param>
    void ShowSpeedNum(uint num)
    {
        // Shows the speed one higher than the model value: a model speed of 0 is drawn as 1, and 2
        // as 3.
        speedview.SetValue(num + 1, 5);
    }

    /// <summary>
    /// 显示炸弹滑动
    /// </summary>
    /// <param name="num"></param>
    void ShowBombTip(uint num)
    {
        UISprite v = bombview.DisplayObject.GetComponent<UISprite>();
        v.StopAllCoroutines();
        // Runs on the bar's UISprite; stopping its coroutines first cancels an earlier bomb tip
        // still waiting, so that tip's pending hide cannot cut the new one short.
        v.StartCoroutine(_ShowBombTip(num));
    }

    /// <summary>
    /// 显示火力滑动
    /// </summary>
    /// <param name="num"></param>
    void ShowPowerTip(uint num)
    {
        UISprite v = powerview.DisplayObject.GetComponent<UISprite>();
        v.StopAllCoroutines();
        v.StartCoroutine(_ShowPowerTip(num));
    }

    /// <summary>
    /// 显示速度滑动
    /// </summary>
    /// <param name="num"></param>
    void ShowSpeedTip(uint num)
    {
        UISprite v = speedview.DisplayObject.GetComponent<UISprite>();
        v.StopAllCoroutines();
        v.StartCoroutine(_ShowSpeedTip(num));
    }

    IEnumerator _ShowBombTip(uint num)
    {
        // Sets the bar at once, then shows the tip and plays its tween forward, and hides it after
        // one second of scaled game time.
        bombview.SetValue(num, 7);
        bombtip.SetActive(true);
        bombtip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        bombtip.SetActive(false);
    }

    IEnumerator _ShowPowerTip(uint num)
    {
        powerview.SetValue(num, 3);
        powertip.SetActive(true);
        powertip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        powertip.SetActive(false);
    }

    IEnumerator _ShowSpeedTip(uint num)
    {
        // Same plus-one offset as ShowSpeedNum.
        speedview.SetValue(num + 1, 5);
        speedtip.SetActive(true);
        speedtip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        speedtip.SetActive(false);
    }


    IEnumerator _ShowHudunTip()
    {
        // The handler has already activated the tip; only the hide is delayed here.
        hudunTip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        hudunTip.SetActive(false);
    }

    IEnumerator _ShowKuangBaoTip()
    {
        kuangbaoTip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        kuangbaoTip.SetActive(false);
    }

    IEnumerator _ShowJiaoShuiTip()
    {
        jiaoshuiTip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        jiaoshuiTip.SetActive(false);
    }

    IEnumerator _ShowYlXianjingTip()
    {
        ylxianjingTip.GetComponent<UIPlayTween>().Play(true);
        yield return new WaitForSeconds(1f);
        ylxianjingTip.SetActive(false);
    }

}
