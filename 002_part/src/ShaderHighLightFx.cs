/*
 * Flashes a material's _TintColor. After m_fPreTime seconds it repeatedly snaps back to the
 * starting color and eases toward m_targetColor. Each cycle is shorter than the last by the
 * fraction m_fIntervalValue, down to a minimum of 0.1 s. OnEnable restarts the delay and the cycle
 * length.
 */
using UnityEngine;

/// <summary>
/// 透明度变化
/// </summary>

[AddComponentMenu("ShaderFx/ShaderHighLight")]
public class ShaderHighLightFx : MonoBehaviour
{
    public float m_fHoldTime;

    private float _fCurrTime = 0;
    public float m_fPreTime = 0;

    #region  光强度变化
    public float m_fIntervalValue = 0.2f;
    public float m_fIntervalTime = 0.2f;
    float _curIntervalTime = 0.2f;
    #endregion

    #region 颜色平滑过度
    public float m_fSpeed = 0.1f;
    public Color m_targetColor = Color.white;
    Color _vOldColor = Color.white;
    Color _vCurColor = Color.white;
    #endregion

    bool _bPlaying = false;

    Material m_mat;
    public void Awake()
    {
        _fCurrTime = 0;
        MeshRenderer meh = transform.GetComponent<MeshRenderer>();
        m_mat = meh.material;
        if (meh != null)
        {
            _vOldColor = meh.material.GetColor("_TintColor");
        }
    }

    void _OnResetInterval()
    {
        _fCurrTime = 0;

        _vCurColor = _vOldColor;
        m_mat.SetColor("_TintColor", _vCurColor);

        // OnEnable already applies one reduction. With m_fIntervalTime 0.2 and m_fIntervalValue
        // 0.2, cycles last 0.16, 0.128 and 0.1024 s, then 0.1 s each.
        _curIntervalTime *= 1 - m_fIntervalValue;
        if (_curIntervalTime < 0.1f)
        {
            _curIntervalTime = 0.1f;
        }
    }

    public void OnEnable()
    {
        _curIntervalTime = m_fIntervalTime;
        _bPlaying = false;
        _OnResetInterval();
    }

    public void Update()
    {
        if (_bPlaying)
        {
            _fCurrTime += Time.deltaTime;
            if (_fCurrTime > _curIntervalTime)
            {
                _OnResetInterval();
            }
            else
            {
                _onUpdateColorChange();
            }
        }
        else
        {
            // The delay counter is not reset when playing starts. If m_fPreTime exceeds the cycle
            // length, the first cycle ends on the next frame.
            _fCurrTime += Time.deltaTime;
            if (_fCurrTime > m_fPreTime)
            {
                _bPlaying = true;
            }
        }
    }

    void _onUpdateColorChange()
    {
        // Lerp covers a fixed share m_fSpeed of the remaining gap each frame, so 0.1 closes about
        // 65% of it in 10 frames, and the rate depends on the frame rate.
        _vCurColor = Color.Lerp(_vCurColor, m_targetColor, m_fSpeed);
        m_mat.SetColor("_TintColor", _vCurColor);
    }
}
