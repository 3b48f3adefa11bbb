/*
 * Builds the four edges of a rectangle as Segment objects with outward normals, from a centre, a
 * forward and a right axis, and a width and height. The constructor computes the corners and then
 * calls Init. Init adds the edges in the order top, right, bottom, left, with indices 1 to 4. The
 * index alone picks each edge's normal, and collision code finds a segment by m_index minus one,
 * which matches the list order Init builds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 障碍物---设置最近墙值法向量使用
/// </summary>
public class Obstacle
{
    /// <summary>
    /// 线段集合
    /// </summary>
    public List<Segment> m_lstSegment = new List<Segment>();
    /// <summary>
    /// 左上
    /// </summary>
    private Vector3 _vLeftTop = Vector3.zero;
    /// <summary>
    /// 右上
    /// </summary>
    private Vector3 _vRightTop = Vector3.zero;
    /// <summary>
    /// 左下
    /// </summary>
    private Vector3 _vLeftBottom = Vector3.zero;
    /// <summary>
    /// 右下角
    /// </summary>
    private Vector3 _vRightBottom = Vector3.zero;
    /// <summary>
    /// 中心
    /// </summary>
    public Vector3 m_vCenter = Vector3.zero;
    /// <summary>
    /// 与坐标系正方向相同的单位向量
    /// </summary>
    public Vector3 m_vForward = Vector3.zero;
    /// <summary>
    /// 右
    /// </summary>
    public Vector3 m_vRight = Vector3.zero;
    /// <summary>
    /// 构造
    /// </summary>
    public Obstacle(Vector3 center, Vector3 forward, Vector3 right, float width, float height)
    {
        this.m_vCenter = center;
        this.m_vRight = right;
        this.m_vForward = forward;
        this.m_vRight = right;
        // Forward spans the height and right spans the width. Centre (0,0,0), forward (0,0,1),
        // right (1,0,0), width 2 and height 4 give left-top (-1,0,2), right-top (1,0,2),
        // left-bottom (-1,0,-2) and right-bottom (1,0,-2).
        this._vLeftTop = center + (forward / 2 * height) - (right/ 2 * width); ;  /// 左上角      
        this._vRightTop = center + (forward / 2 * height) + (right/ 2 * width); ;  /// 右上角       
        this._vLeftBottom = center - (forward / 2 * height) - (right / 2 * width); ;  /// 左下角       
        this._vRightBottom = center - (forward / 2 * height) + (right / 2 * width); ;  /// 右下角 
        
        this.Init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Appends without clearing, so each extra call adds four more segments after the first
        // four.
        this.CreateSegment(1, this._vLeftTop, this._vRightTop);
        this.CreateSegment(2, this._vRightTop, this._vRightBottom);
        this.CreateSegment(3, this._vRightBottom, this._vLeftBottom);
        this.CreateSegment(4, this._vLeftBottom, this._vLeftTop);
    }
    /// <summary>
    /// 画线段
    /// </summary>
    public void CreateSegment(int index, Vector3 seg1, Vector3 seg2)
    {
        Segment seg = new Segment();
        seg.m_index = index;
        seg.m_vSeg1 = seg1;
        seg.m_vSeg2 = seg2;
        // Any index other than 1 to 4 leaves the normal at Vector3.zero.
        if (index == 1)
        {
            seg.m_vNormal = this.m_vForward;
        }
        else if (index == 2)
        {
            seg.m_vNormal = this.m_vRight;
        }
        else if (index == 3)
        {
            seg.m_vNormal = -this.m_vForward;
        }
        else if (index == 4)
        {
            seg.m_vNormal = -this.m_vRight;
        }   
        this.m_lstSegment.Add(seg);
    }

    /// <summary>
    /// 获取法线方向的垂线坐标的距离
    /// </summary>
    public float GetRightLineDst(CircleRanger circle, int index)
    {
        Segment segment=this.m_lstSegment[index];
        float dst = 0;

        return dst;
    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    public bool OnCheckCollision(CircleRanger circle)
    {
        List<Segment> distList = new List<Segment>();
        for (int i = 0; i < this.m_lstSegment.Count; i++)
        {
            Segment currSegment = this.m_lstSegment[i];
            float dist = this.GetRightLineDst(circle, currSegment.m_index - 1);
            if (dist < circle.m_fRadius)
            {
                distList.Add(currSegment);
            }
        }

        for (int i = 0; i < distList.Count; i++)
        {
            Segment segment = distList[i];
        }
        return false;
    }

}
