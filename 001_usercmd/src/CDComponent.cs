/*
 * Shows a skill cooldown as a UISprite named SpriteCD whose fill drains over the total time,
 * calling m_callBack when it empties. StartCD arms it, SetCurrent moves the fill to a point in the
 * cooldown, Update drains it, and EndCD resets the bar to full and hides it.
 */
using System;
using UnityEngine;

public class CDComponent : MonoBehaviour
{
    public Action m_callBack { get; set; }

    private Transform _transform;

    private UISprite _cdProgressBar;

    private int _cdTotalTime;

    private bool _isStartCD;

    private uint _timerId;

    private int _cdCurrentTime;

    private float _cdStartTime;

    public bool IsInCDStatus
    {
        get
        {
            return _isStartCD;
        }
    }

    void Awake()
    {
        _transform = transform;
        _cdProgressBar = _transform.Find("SpriteCD").GetComponent<UISprite>();
        _cdProgressBar.gameObject.SetActive(false);
    }
    public void StartCD(int currTime, int totalTime)
    {
        _cdProgressBar.gameObject.SetActive(true);
        _cdTotalTime = totalTime;
        _cdCurrentTime = currTime;
        _isStartCD = true;
        _cdStartTime = 0;

        // TimerHeap drives OnTimer, which counts _cdCurrentTime down and floors it at 0. The bar
        // itself is drained in Update.
        _timerId = TimerHeap.AddTimer(200, 1000, OnTimer);
    }

    public void SetCurrent(int currTime)
    {
        _cdCurrentTime = currTime;
        // Example: currTime 3 of a total of 10 gives a fill of 0.7.
        _cdProgressBar.fillAmount = 1 - (float)currTime / _cdTotalTime;
    }

    private void OnTimer()
    {
        if (_cdCurrentTime >= 0)
        {
            _cdCurrentTime--;
        }

        if (_cdCurrentTime < 0)
        {
            _cdCurrentTime = 0;
        }

        var second = _cdCurrentTime % 60;
    }

    public void EndCD()
    {
        _isStartCD = false;
        if (_cdProgressBar != null)
        {
            _cdProgressBar.fillAmount = 1;
            _cdProgressBar.gameObject.SetActive(false);
        }
        TimerHeap.DelTimer(_timerId);
    }

    void Update()
    {
        if (!_isStartCD)
        {
            return;
        }
        // The fill loses 1/total per second. With a total of 10 it drops 0.1 each second, so from
        // full it stops after about 9.9 seconds at 0.01.
        _cdProgressBar.fillAmount -= (1f / _cdTotalTime) * Time.deltaTime;
        if (_cdProgressBar.fillAmount <= 0.01f)
        {
            _cdProgressBar.fillAmount = 0;
            // EndCD runs before the callback. A callback that calls StartCD again therefore arms a
            // fresh cooldown with the fill already reset to 1.
            EndCD();
            if (m_callBack != null)
            {
                m_callBack();
            }
        }
    }

    /// <summary>
    /// Stops the timer and drops the callback so neither fires after the object is gone.
    /// </summary>
    void OnDestroy()
    {
        EndCD();
        m_callBack = null;
    }
}
