/*
 * Mirrors the hero's power and bomb counts onto fixed sets of indicator sprites. SetTransform
 * collects up to 3 power and 10 bomb sprites under the given transform, subscribes to the
 * count-change and reset events, and applies the current counts at once. Each handler reads the
 * counts from BattleDataModel and shows the first N sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PowerAndBombView
{
    private List<GameObject> _lstPower;
    private List<GameObject> _lstBomb;
    private Transform _figureTransform;

    /// <summary>
    /// Must be called before any event arrives, because it creates the lists the handlers iterate.
    /// Missing sprites are logged and skipped, so a list can hold fewer entries than the maximum.
    /// </summary>
    public void SetTransform(Transform tf)
    {
        this._figureTransform = tf;
        this._lstBomb = new List<GameObject>();
        this._lstPower = new List<GameObject>();
        int index = 1;
        while (index <= 3)
        {
            string relativePath = "PowerItem/Sprite_Power" + index.ToString();
            Transform powerItem = this._figureTransform.Find(relativePath);
            if (powerItem == null)
            {
                Debuger.LogWarning("[PowerAndBombView.SetTransform() => 找不到PowerItem]");
            }
            else
            {
                this._lstPower.Add(powerItem.gameObject);
            }
            index++;
        }
        index = 1;
        while (index <= 10)
        {
            string relativePath2 = "NumberItem/Sprite_Bomb" + index.ToString();
            Transform bombItem = this._figureTransform.Find(relativePath2);
            if (bombItem == null)
            {
                Debuger.LogWarning("[PowerAndBombView.SetTransform() => 找不到BombItem]");
            }
            else
            {
                this._lstBomb.Add(bombItem.gameObject);
            }
            index++;
        }
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_BombNum_Change, new Action<BaseEvent>(this.OnHeroBombChange));
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_PowerNum_Change, new Action<BaseEvent>(this.OnHeroPowerChange));
        EventDispatcher.Instance.AddEventListener(BattleEvent.Hero_PowerAndBombNum_Reset, new Action<BaseEvent>(this.OnResetHeroPowerAndBomb));
        this.OnResetHeroPowerAndBomb(null);
    }

    private void OnHeroBombChange(BaseEvent evt)
    {
        uint bombNum = Singleton<BattleDataModel>.Instance.m_HeroBombNum;
        // A count of 4 shows items 0 to 3 and hides the rest; a count above the list size shows
        // them all.
        for (int i = 0; i < this._lstBomb.Count; i++)
        {
            this._lstBomb[i].SetActive(i < bombNum);
        }
    }

    private void OnHeroPowerChange(BaseEvent evt)
    {
        uint powerNum = Singleton<BattleDataModel>.Instance.m_HeroPowerNum;
        for (int i = 0; i < this._lstPower.Count; i++)
        {
            this._lstPower[i].SetActive(i < powerNum);
        }
    }

    /// <summary>
    /// Runs at setup and on the reset event, and applies both counts in one pass.
    /// </summary>
    private void OnResetHeroPowerAndBomb(BaseEvent evt)
    {
        int index = 0;
        uint bombNum = Singleton<BattleDataModel>.Instance.m_HeroBombNum;
        uint powerNum = Singleton<BattleDataModel>.Instance.m_HeroPowerNum;
        while (index < this._lstBomb.Count)
        {
            this._lstBomb[index].SetActive(index < bombNum);
            index++;
        }
        index = 0;
        while (index < this._lstPower.Count)
        {
            this._lstPower[index].SetActive(index < powerNum);
            index++;
        }
    }
}
