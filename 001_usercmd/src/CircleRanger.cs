using UnityEngine;

/// <summary>
/// 碰撞圆
/// </summary>
public class CircleRanger
{
    /// <summary>
    /// 圆对象
    /// </summary>
    public GameObject m_gameObj;
    /// <summary>
    /// 半径
    /// </summary>
    public float m_fRadius;
    /// <summary>
    /// 位置
    /// </summary>
    public Vector3 m_position = Vector3.zero;

    public CircleRanger(GameObject obj, float r)
    {
        this.m_gameObj = obj;
        this.m_fRadius = r;
    }

    public void Update()
    {
        if (this.m_gameObj != null)
        {
            this.m_gameObj.transform.position = m_position;
        }
    }
}
