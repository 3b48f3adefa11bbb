/*
 * Shakes this transform around its local position. OnShakeEnable saves the position and rebuilds a
 * ring of m_nShakePosints offset points of radius m_fPara. Update waits m_fPreTime, then for
 * m_fHoldTime moves the transform by one point's offset on each frame, and finally restores the
 * saved position and disables itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraShakePoint
{
    /// <summary>
    /// Offsets along the transform's local X and Y axes.
    /// </summary>
    public float m_fx = 0;
    public float m_fy = 0;
}

public class CameraShakeFx : MonoBehaviour
{
    #region 外部参数
    public bool                     m_bEnable = false;
    public float                    m_fParaValue = 1;    //四象陪值
    public float                    m_fPreTime = 0.25f;  //震动预备时间
    public float                    m_fHoldTime = 0.2f;  //震动目标值持续时间

    public float                    m_fPara = 0.25f;      //震动值
    
    public int                      m_nShakePosints = 8; //震动点个数 一个一个的震动点
    public float                    m_fStepHoldTime = 0.05f; //震动点震动时间 
    #endregion

    #region 内部使用
    private Vector2 m_vCurrLocation = new Vector2(0, 0);
    private float                   m_fStartTime = 0;
    private float                    _fCurrPara = 0;    //当前震动值
    private float                   m_fStepStartTime = 0; //当前震动点开始
    private List<CameraShakePoint>  m_containList = new List<CameraShakePoint>(); //震动点列表

    private Transform               m_vStartLocation; 
    private int                     m_nCurrIndex = 0;
    private Vector3                 _baseLastVec;
    private float                   _fCurrTme = 0;
    private bool                    _bPlaying = false;
    #endregion

    void Awake()
    {
        // Saved so the shake can put the transform back afterward.
        _baseLastVec = transform.localPosition;
        for(int i = 0; i < m_nShakePosints; i++ )
        {
            CameraShakePoint mVecShakePoint = new CameraShakePoint();
            // The angle in degrees is computed in integer arithmetic, then turned into radians.
            // For 8 points, i=1 gives -45 degrees, so the point is about (0.177, -0.177) with
            // m_fPara 0.25.
            mVecShakePoint.m_fx = m_fPara * Mathf.Cos(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
            mVecShakePoint.m_fy = m_fPara * Mathf.Sin(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
            m_containList.Add(mVecShakePoint);
        }
    }

    /// <summary>
    /// 开启震动
    /// </summary>
    public void OnShakeEnable()
    {
        // Every timer is reset and the ring is rebuilt, so changes to m_fPara or m_nShakePosints
        // take effect on each call.
        m_bEnable = true;
        _baseLastVec = transform.localPosition;
        _fCurrTme = 0;
        m_fStartTime = 0;
        _fCurrPara = m_fPara;
        _bPlaying = false;
        m_fStepStartTime = 0;
        m_nCurrIndex = 0;
        m_containList.Clear();
        for (int i = 0; i < m_nShakePosints; i++)
        {
            CameraShakePoint mVecShakePoint = new CameraShakePoint();
            mVecShakePoint.m_fx = m_fPara * Mathf.Cos(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
            mVecShakePoint.m_fy = m_fPara * Mathf.Sin(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
            m_containList.Add(mVecShakePoint);
        }
    }

    void Update()
    {
        #region 等震动预备时间过了之后
        if (!m_bEnable) //没震动 就返回
        {
            return;
        }

        if (_bPlaying)
        {
            m_fStartTime += Time.deltaTime;
            // When the hold time is over, the accumulated offsets are discarded by restoring the
            // base position.
            if (m_fStartTime > m_fHoldTime) //震动时间到了 就回原位置
            {
                transform.localPosition = _baseLastVec;
                m_bEnable = false;
                return;
            }
            m_fStepStartTime += Time.deltaTime;
            // On a frame where the step timer passes m_fStepHoldTime, the points are recomputed
            // from _fCurrPara and the transform does not move.
            if (m_fStepStartTime > m_fStepHoldTime)
            {
                m_fStepStartTime = 0;
                if (_fCurrPara - this.m_fPara < 0)
                {
                }
                for (int i = 0; i < m_nShakePosints; i++)
                {
                    CameraShakePoint mVecShakePoint = m_containList[i];
                    mVecShakePoint.m_fx = _fCurrPara * Mathf.Cos(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
                    mVecShakePoint.m_fy = _fCurrPara * Mathf.Sin(-i * 360 / m_nShakePosints * 3.14159f / 180.0f);
                }
            }
            else
            {
                // The index advances before use, so for 8 points the order is 1 through 7, then 0.
                if (m_nCurrIndex >= m_containList.Count - 1)
                {
                    m_nCurrIndex = 0;
                }
                else
                {
                    m_nCurrIndex++;
                }
                if (m_containList.Count > 0)
                {
                    CameraShakePoint mVecShakePoint = m_containList[m_nCurrIndex];
                    // Translate adds to the current position, so the offsets build up frame by
                    // frame. Over a full 8-point cycle they sum to zero and the transform comes
                    // back to its start.
                    transform.Translate(mVecShakePoint.m_fx, 0, 0);
                    transform.Translate(0, mVecShakePoint.m_fy, 0);
                }
            }
        }
        else
        {
            // The shake is still in its wait period; playback starts on the frame after m_fPreTime
            // is exceeded.
            _fCurrTme += Time.deltaTime;
            if (_fCurrTme > m_fPreTime)
            {
                _bPlaying = true;
            }
        }
        #endregion
    }
}
