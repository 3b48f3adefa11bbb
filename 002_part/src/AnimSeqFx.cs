/*
 * Steps a material through a grid of sprite-sheet cells. OnEnable reads the grid size and rate
 * from the material's _SizeX, _SizeY and _Speed properties and resets to the first cell. Update
 * then advances one cell every 1/_Speed seconds, column by column and then row by row, and writes
 * the cell's fractional offsets back as _CurrX and _CurrY. Unity runs Awake before OnEnable, so
 * the renderer's material is already fetched when setRandomDirection reads it.
 */
using UnityEngine;

/// <summary>
/// 序列动画组件
/// </summary>

[AddComponentMenu("ShaderFx/AnimSeqFx")]
public class AnimSeqFx : MonoBehaviour
{
    const float _fStdSpeedValue = 0.1f;

    public float m_fCurrTime;
    public Material m_mat;

    float _currX = 0;
    float _currY = 0;
    float _sizeX = 0;
    float _sizeY = 0;
    float _fSpeed = 0;
    int _nStepNumY = 0;
    int _nStepNumX = 0;

    /// <summary>
    /// Seconds each cell stays on screen, set to 1/_Speed; for example, _Speed 10 gives 0.1 s.
    /// </summary>
    float _fIntervalTime = 0;
    float _fCurrIntervalTime = 0;
    private void Awake()
    {
        m_mat = transform.GetComponent<MeshRenderer>().material;
    }

    void OnEnable()
    {        
        setRandomDirection();
    }

    void OnDisable()
    {
    }

    void Start()
    {
    }

    void Update()
    {
        m_fCurrTime += Time.deltaTime;
        if (m_mat != null)
        {
            _fCurrIntervalTime += Time.deltaTime;
            // When the counter passes the interval it is reset to 0 and the leftover time is
            // dropped, so a long frame never advances more than one cell.
            if (_fCurrIntervalTime > _fIntervalTime)
            {
                _nStepNumX = _nStepNumX + 1;
                // Wrap order: with _SizeX 4 and _SizeY 2, cells run
                // (0,0),(1,0),(2,0),(3,0),(0,1)…(3,1) and then return to (0,0).
                if (_nStepNumX >= _sizeX)
                {
                    _nStepNumY = _nStepNumY + 1;
                    if (_nStepNumY >= _sizeY)
                    {
                        _nStepNumY = 0;
                    }
                    _nStepNumX = 0;

                }
                _fCurrIntervalTime = 0;
            }
            // Offsets are fractions of the grid; column 3 of 4 gives _CurrX 0.75.
            _currX = ((float)_nStepNumX / (float)_sizeX);
            _currY = ((float)_nStepNumY / (float)_sizeY);

            m_mat.SetFloat("_CurrX", _currX);
            m_mat.SetFloat("_CurrY", _currY);
        }
    }

    void setRandomDirection()
    {
        m_fCurrTime = 0;
        _currX = 0;
        _currY = 0;
        _sizeX = m_mat.GetFloat("_SizeX");
        _sizeY = m_mat.GetFloat("_SizeY");
        _fSpeed = m_mat.GetFloat("_Speed");

        _fIntervalTime = 1 / _fSpeed;

        m_mat.SetFloat("_CurrX", _currX);
        m_mat.SetFloat("_CurrY", _currY);

        _fCurrIntervalTime = 0;

        _nStepNumX = 0;
        _nStepNumY = 0;
    }
}
