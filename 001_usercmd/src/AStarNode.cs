// One cell of the map grid (AStarUtils): its cell coordinates, the grid index the server uses for
// it, and the water flow on it (GridCellData's flow and flow direction).
using UnityEngine;

public class AStarNode
{
    public int m_cellX;
    public int m_cellZ;
    public int m_intGridIndex;

    /// <summary>
    /// Whether the cell carries a flow.
    /// </summary>
    public bool IsFlow;

    /// <summary>
    /// Flow direction times flow strength; CollisionCheckMgr adds a hundredth of it to a move.
    /// </summary>
    public Vector3 FlowStrength;

    public AStarNode(int cellX, int cellZ, int gridIndex)
    {
        m_cellX = cellX;
        m_cellZ = cellZ;
        m_intGridIndex = gridIndex;
    }
}
