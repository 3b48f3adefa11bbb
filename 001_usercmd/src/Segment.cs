using UnityEngine;

/// <summary>
/// 线段
/// </summary>
public class Segment
{
    public int m_index;
    /// <summary>
    /// 线1
    /// </summary>
    public Vector3 m_vSeg1 = Vector3.zero;
    /// <summary>
    /// 线2
    /// </summary>
    public Vector3 m_vSeg2 = Vector3.zero;
    /// <summary>
    /// 法向量
    /// </summary>
    public Vector3 m_vNormal = Vector3.zero;
}
