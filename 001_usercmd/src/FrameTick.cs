/*
 * Frame-driven countdown that fires a callback once the summed frame time reaches a threshold,
 * either once or repeatedly. It has no clock of its own: the owner must call Update every frame.
 * Start, Reset, SetTime and Dispose change the accumulated time, the threshold or the callback
 * between those calls.
 */
using UnityEngine;

/// <summary>
/// 帧嘀嗒
/// </summary>
public class FrameTick
{
    public delegate void FrameTickCallBack();
    private FrameTickCallBack _frameTickCallBack;
    //是否循环
    private bool _isLoop;
    private float _times;
	/// <summary>
	/// Holds the interval given at construction; SetTime does not update it.
	/// </summary>
	public float m_fTimes;
    /// <summary>
    /// Despite its name, holds the seconds accumulated since the last fire or reset.
    /// </summary>
    private float _startTime;
    private bool _isStarted;
    //是否生效
    private bool _enabled;

	public FrameTick(float times,FrameTickCallBack callBack,bool isLoop = false,bool isStart = true)
    {
        _times = times;
		m_fTimes = _times;
        _frameTickCallBack = callBack;
        _isLoop = isLoop;
        _isStarted = false;
        if (isStart)
        {
            Start();
        }
    }

    public void Start()
    {
        _isStarted = true;
        _startTime = 0;
        _enabled = true;
    }

    public void Reset()
    {
        _startTime = 0;
    }

    public void SetTime(float time)
    {
        _times = time;
    }

    public void Update()
    {
        if (!_isStarted)
        {
            return;
        }

        _startTime += Time.deltaTime;
        // Overshoot is discarded by Reset. With a 0.5 s interval and 0.3 s frames, it fires at 0.6
        // and restarts from 0, so a looping tick drifts later.
        if (_startTime >= _times)
        {
            if (_frameTickCallBack != null)
            {
                _frameTickCallBack();
            }
            if (!_isLoop)
            {
                // Update is gated on _isStarted, not on this flag; Enabled only reports it.
                _enabled = false;
                _isStarted = false;
            }
            Reset();
        }
    }

    public void Dispose()
    {
        _enabled = false;
        // With the callback dropped, any further Update calls still count time but invoke nothing.
        _frameTickCallBack = null;
        Reset();
    }

    public bool Enabled
    {
        get
        {
            return _enabled;
        }
    }
}
