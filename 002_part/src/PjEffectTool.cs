/*
 * Two looping motions for scene objects. PosChangeAnimation bobs the world Y position between
 * about 0.01 and m_flTopY. ScaleChangeAnimation pulses the X and Z scale between about 0.8 and
 * 1.1. Both move a fixed amount per frame, so their speed depends on the frame rate.
 */
using UnityEngine;
using System.Collections.Generic;                       //泛型的引用  

#region 实现Asset场景资源移动
public class PosChangeAnimation : MonoBehaviour
{
    Transform _tranform;
    void Awake()
    {
        _tranform = transform;
    }

    float _ratio = 1;
    public float m_flTopY = 0.5f;
    Vector3 _pos;
    public void Update()
    {
        if (_tranform == null)
        {
            return;
        }
        _pos = _tranform.position;
        float _curPosY = _tranform.position.y;

        // The direction flips only once a bound is passed, so the object can overshoot by up to
        // one 0.013 step.
        if (_curPosY <= 0.01f)
        {
            _ratio = 1.0f;
        }
        else if (_curPosY >= m_flTopY)
        {
            _ratio = -1f;
        }
        _curPosY += _ratio * 0.013f;
        _pos.y = _curPosY;
        _tranform.position = _pos;
    }

}
#endregion

#region 尺寸变化动画


public class ScaleChangeAnimation : MonoBehaviour
{
    Transform _tranform;
    void Awake()
    {
        _tranform = transform;
    }



    float _ratio = 1;

    Vector3 _scale = Vector3.zero;
    public void Update()
    {
        if (_tranform == null)
        {
            return;
        }
        _scale = _tranform.localScale;

        // Both axes must pass a bound before the direction flips. At 0.01 per frame, a full
        // 0.8-to-1.1 swing takes about 30 frames.
        if (_scale.x <= 0.800f && _scale.z <= 0.800f)
        {
            _ratio = 1.0f;
        }
        else if (_scale.x >= 1.1f && _scale.z >= 1.1f)
        {
            _ratio = -1f;
        }
        _scale.x += _ratio * 0.01f;
        _scale.z += _ratio * 0.01f;

        _tranform.localScale = _scale;
    }

}
#endregion
