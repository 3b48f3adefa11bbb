/*
 * Keeps fighters inside the map. Init turns the grid bounds into four wall segments whose normals
 * face into the map. CheckScene finds the walls within a fighter's radius, bends or stops its move
 * direction against them, and hands the result to ColliderInterface. IsOutScene tests a circle
 * against the same bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 场景碰撞
public class ColliderScene
{
    private List<ColliderPlane> _sceneList;
    private List<ColliderPlane> _checkList;

    private Vector3 _dir;
    private bool _isCollider;

    /// <summary>
    /// Bounds in x and z: top holds the smaller z and bottom the larger, since rows run toward
    /// negative z.
    /// </summary>
    private float left;
    private float right;
    private float top;
    private float bottom;

    public ColliderScene()
    {
        _sceneList = new List<ColliderPlane>();
        _checkList = new List<ColliderPlane>();
        _dir = Vector3.zero;
    }

    // 根据地图数据生成碰撞场景
    public void Init(MapGridData gridData)
    {
        if (null != gridData)
        {
            // Edges sit half a unit out from the start cell. With startX 0, startZ 0, 10 cols and
            // 8 rows, this gives left -0.5, right 9.5, bottom 0.5 and top -7.5.
            float x = gridData.m_startX - 1 * 0.5f;
            float z = gridData.m_startZ + 1 * 0.5f;
            Vector3 p1 = new Vector3(x, 0.0f, z);
            Vector3 p2 = new Vector3(x + gridData.m_cols, 0, z);
            Vector3 p3 = new Vector3(x + gridData.m_cols, 0, z - gridData.m_rows);
            Vector3 p4 = new Vector3(x, 0, z - gridData.m_rows);

            left = x;
            right = x + gridData.m_cols;
            top = z - gridData.m_rows;
            bottom = z;

            // Walls are appended without clearing, so Clear must run before a second Init.
            _sceneList.Add(CreatePlane(p1, p2));
            _sceneList.Add(CreatePlane(p2, p3));
            _sceneList.Add(CreatePlane(p3, p4));
            _sceneList.Add(CreatePlane(p4, p1));
        }
    }

    /// <summary>
    /// The normal is up crossed with p2 - p1. From p1 to p2 along +x it is (0, 0, -1), so with the
    /// clockwise corner order every normal faces inward.
    /// </summary>
    private ColliderPlane CreatePlane(Vector3 p1, Vector3 p2)
    {
        ColliderPlane dt = new ColliderPlane();
        Vector3 yUp = p1 + Vector3.up;
        dt._vecNormal = Vector3.Cross(yUp - p1, p2 - p1).normalized;
        dt._vec_0 = p1;
        dt._vec_1 = p2;

        return dt;
    }

    private bool CheckSceneSide(ColliderPlane plane, Fighter fighter)
    {
        float distance = (float)ColliderMath2D.MinDistance_0(plane._vec_0, plane._vec_1, fighter.position);
        return (distance < fighter.m_circle.m_fRadius);
    }

    public bool CheckScene(Fighter fighter)
    {
        if (null == _sceneList || _sceneList.Count == 0)
        {
            return false;
        }

        _checkList.Clear();
        for (int i = 0; i < _sceneList.Count; i++)
        {
            if (CheckSceneSide(_sceneList[i], fighter))
            {
                _checkList.Add(_sceneList[i]);
            }
        }

        _dir = fighter.BHTreeData.m_vectModifyMoveDir;
        // With no nearby wall or no move direction, it returns early without calling SetCollider,
        // so the fighter's previous collision state stays.
        if (_checkList.Count == 0 || _dir.Equals(Vector3.zero))
        {
            return false;
        }

        _isCollider = false;
        for (int i = 0; i < _checkList.Count; i++)
        {
            // A positive dot means the move heads out through that wall. Within 10 degrees of
            // head-on the move is stopped; otherwise ColliderMath2D.MoveVec adjusts it against the
            // normal.
            if (Vector3.Dot(_checkList[i]._vecNormal, -_dir) > 0)
            {
                if (Vector3.Angle(_checkList[i]._vecNormal, -_dir) >= 10)
                {
                    _dir = ColliderMath2D.MoveVec(_dir, _checkList[i]._vecNormal);
                }
                else
                {
                    _dir = Vector3.zero;
                }
                _isCollider = true;
            }
        }

        Singleton<ColliderInterface>.Instance.SetCollider(fighter, _isCollider, _dir);

        return _isCollider;
    }

    public bool IsOutScene(float x, float z, float radius)
    {
        bool ret = false;
        float num = 0.05f;
        // Overlap of up to 0.05 past an edge is allowed. With right 9.5 and radius 0.5, x 9.04 is
        // inside and x 9.06 is out.
        if (x - radius < left - num  || x + radius > right + num || z - radius < top - num  || z + radius > bottom + num)
        {
            ret = true;
        }

        return ret;
    }

    public void Clear()
    {
        _sceneList.Clear();
        _checkList.Clear();
        _dir = Vector3.zero;
    }
}
