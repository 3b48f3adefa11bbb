/*
 * Plain data for one map grid cell, filled by MapGridData.ParseXml.
 */
using UnityEngine;

/// <summary>
/// 类说明：格子数据
/// </summary>
public class GridCellData
{
    public int m_cellX;
    public int m_cellZ;
    public GridCellType m_cellType;
    public int m_cellObj;
    public int m_cellIndex;
    public int m_nFlow;
    public Vector3 m_vec3FlowDir;

    /// <summary>
    /// 格子类型(1 基础不可破坏格子 2 可破坏格子)
    /// </summary>
    public enum GridCellType
    {
        /// <summary>
        /// MapGridData maps celltype 0 and 1 here and any other number to CanDestroy.
        /// </summary>
        Normal = 0,
        UnDestroy = 1,
        CanDestroy = 2
    }
}
