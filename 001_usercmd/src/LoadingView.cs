/*
 * Animates a loading bar and rotating tips. ShowLoadingState raises a target value in steps of 50,
 * and Update eases the current value toward it and changes the tip every few seconds.
 * AddSpeedShowProgress switches to a finishing mode that speeds up the bar and starts a two-second
 * deadline. Reaching 100, or reaching the deadline, leads to DelayCloseLoading, which calls the
 * manager's forced close.
 */
using System.Collections;
using UnityEngine;

public class LoadingView : MonoBehaviour
{
    private UISlider _uiSlider;
    private UILabel _loadStateLabel;
    private UILabel _loadTipsLabel;

    private int _currStep = 0;
    private int _nextValue;
    private int _currentValue;
    private float _flShowTime;
    /// <summary>
    /// Fraction of the remaining gap that is added each frame.
    /// </summary>
    private float _speed = 0.1f;
    private float _froceCloseLoadingTime = 2.0f;
    //// 资源场景加载完成
    private bool _blIsSceneFinish = false;

    private void Awake()
    {
        Transform loadingObj = transform;
        _uiSlider = loadingObj.Find("Slider/Slider_bg").GetComponent<UISlider>();
        _loadStateLabel = loadingObj.Find("loadingState").GetComponent<UILabel>();
        _loadTipsLabel = loadingObj.Find("loadingTxt").GetComponent<UILabel>();
    }

    public void ShowLoadingState(string content)
    {
        _loadStateLabel.text = content;
        _currStep++;
        // Each call adds 50 and caps the result at 100: the first call targets 50, the second and
        // later calls target 100.
        _nextValue = 50 * _currStep;
        _nextValue = _nextValue > 100 ? 100 : _nextValue;
    }

    public void Reset()
    {
        _uiSlider.value = 0;
        _loadTipsLabel.text = string.Empty;
        _loadStateLabel.text = string.Empty;
        _currStep = 0;
        _nextValue = 0;
        _currentValue = 0;
        _blIsSceneFinish = false;
        _speed = 0.1f;
        // The first tip change comes 2 seconds after a reset; later ones come every 3 seconds.
        _flShowTime = 2.0f;
    }

    void Update()
    {
        if(_blIsSceneFinish)
        {
            _froceCloseLoadingTime -= Time.deltaTime;
            // Covers a bar that stalls short of 100, for instance while the target is still only
            // 50.
            if(_froceCloseLoadingTime <= 0)
            {
                _uiSlider.value = 1;
                StartCoroutine(DelayCloseLoading());
            }
        }
        if (_currentValue >= 100)
        {
            return;
        }
        if(_currentValue <= _nextValue)
        {
            // Truncation stalls the bar below its target. With speed 0.1 and target 50 the values
            // run 0, 5, 9, 13 and so on, and stop once the gap is under 10. In finishing mode the
            // speed grows by 0.2 per frame until one step covers the gap.
            _currentValue += (int)((_nextValue - _currentValue) * _speed);
            if(_blIsSceneFinish)
            {
                _speed += 0.2f;
            }
            if (_currentValue >=100)
            {
                _uiSlider.value = 1;
                StartCoroutine(DelayCloseLoading());
            }
            else
            {
                _uiSlider.value = _currentValue / 100.0f;
            }
        }
        if (_flShowTime <= 0)
        {
            _flShowTime = 3.0f;
            ShowGameTips();
        }
        else
        {
            _flShowTime -= Time.deltaTime;
        }
    }

    public void ShowGameTips()
    {
        _loadTipsLabel.text = Singleton<LoadingMgr>.Instance.GetGameTips();
    }

    IEnumerator DelayCloseLoading()
    {
        // Cleared first so the deadline branch does not start another coroutine on later frames.
        _blIsSceneFinish = false;
        yield return new WaitForSeconds(0.05f);
        Singleton<LoadingMgr>.Instance.CloseLoading();
    }

    public void AddSpeedShowProgress()
    {
        // Puts Update into finishing mode; Reset and DelayCloseLoading take it out again.
        _blIsSceneFinish = true;
        _speed = 0.2f;
        _froceCloseLoadingTime = 2;
    }

    public void Close()
    {
        Reset();
    }
}
