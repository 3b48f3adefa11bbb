/*
 * Singleton that holds the current map grid and its A* helper and converts between server units,
 * world positions and grid cells. Columns run in x from m_startX and rows run from m_startZ
 * downward in z, so cell (cx, cz) sits at world (m_startX + cx, 0, m_startZ - cz). InitAStarData
 * must run before any cell work: GetAStarNode warns and returns null without it, and the
 * conversions read _gridData directly. It also swaps shaders and colours on skinned models, and
 * per player toggles a flow effect and a hiding material according to the npc on the player's
 * cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneInterface : Singleton<SceneInterface>
{
    public const string ToonShader = "Toon/Basic";
    /// <summary>
    /// Cached so Shader.Find runs only when the requested shader name changes.
    /// </summary>
    private Shader _toonShader;
    private MapGridData _gridData;
    private AStarUtils _astar;

    public SceneInterface()
    {
    }

    /// <summary>
    /// 移动摇杆的角度转欧拉角
    /// </summary>
    /// <param name="way">移动摇杆的角度</param>
    /// <returns>欧拉角</returns>
    public float MoveWayToAngle(uint way)
    {
        // Right gives 90, Down 180 and Left -90 degrees about y; any other value, including one
        // outside MoveWay, gives 0.
        if (way == (uint)MoveWay.Right)
        {
            return 90;
        }
        if (way == (uint)MoveWay.Down)
        {
            return 180;
        }
        if (way == (uint)MoveWay.Left)
        {
            return -90;
        }
        return 0;
    }
    /// <summary>
    /// 移动摇杆的角度转三维向量
    /// </summary>
    /// <param name="way">移动摇杆的角度</param>
    /// <returns>Unity三维向量</returns>
    public Vector3 MoveWayToVec3(uint way)
    {
        // Meant as Euler angles, so only the y component is set.
        return Vector3.up * MoveWayToAngle(way);
    }
    /// <summary>
    /// 初始化地图数据
    /// </summary>
    /// <param name="gridData">地图数据</param>
    public void InitAStarData(MapGridData gridData)
    {
        _gridData = gridData;
        // The previous helper is disposed before a new one is built for the new grid.
        if (_astar != null)
        {
            _astar.Dispose();
            _astar = null;
        }
        _astar = new AStarUtils(gridData, false);
    }
    /// <summary>
    /// 场景格子转世界坐标
    /// </summary>
    /// <param name="cellX">场景格子x坐标</param>
    /// <param name="cellZ">场景格子z坐标</param>
    /// <returns>世界坐标</returns>
    public Vector3 CellPosToVector3(int cellX, int cellZ)
    {
        // For m_startX = -5 and m_startZ = 10, cell (3, 2) maps to world (-2, 0, 8).
        int x = _gridData.m_startX + cellX;
        int z = _gridData.m_startZ - cellZ;
        return new Vector3(x, 0, z);
    }
    /// <summary>
    /// 获取场景地图的行
    /// </summary>
    /// <returns>地图的行数</returns>
    public int GetMapRow()
    {
        return _gridData.m_rows;
    }
    /// <summary>
    /// 获取场景地图的列
    /// </summary>
    /// <returns>地图的列数</returns>
    public int GetMapCol()
    {
        return _gridData.m_cols;
    }
    /// <summary>
    /// 检查玩家是否在地图范围内
    /// </summary>
    /// <param name="pos">玩家坐标</param>
    /// <returns>玩家是否在地图范围内</returns>
    public bool CheckPosInMap(Vector3 pos)
    {
        // Compares integers in hundredths. Half a cell beyond the outer cell centres is accepted:
        // with m_startX = 0 and 10 columns, x from -0.5 to 9.5 passes. In z the range runs from
        // m_startZ + 0.5 down to m_startZ - m_rows + 0.5.
        int valuex = (int)(pos.x * 100);
        int valuez = (int)(pos.z * 100);
        int tempX = _gridData.m_startX * 100;
        int tempZ = _gridData.m_startZ * 100;
        int tempTotalX = (_gridData.m_startX + _gridData.m_cols - 1) * 100;
        int tempTotalZ = (_gridData.m_startZ - _gridData.m_rows + 1) * 100;
        bool leftOffset = valuex < tempX - 50;
        bool rightOffset = valuex > tempTotalX + 50;
        bool downOffset = valuez > tempZ + 50;
        bool topOffset = valuez < tempTotalZ - 50;
        return !(leftOffset || rightOffset) && !(downOffset || topOffset);
    }
    /// <summary>
    /// 检查传进的x坐标是否在场景格子的范围内
    /// </summary>
    /// <param name="x">场景格子x坐标，整形</param>
    /// <returns>是否在场景范围内</returns>
    public bool CheckOutX(int x)
    {
        // True when x lies inside the grid, despite the name; the bound comes from the A* helper,
        // not from _gridData.
        return (x >= 0 && x < _astar.numCols);
    }
    /// <summary>
    /// 检查传进的z坐标是否在场景格子的范围内
    /// </summary>
    /// <param name="z">场景格子x坐标，整形</param>
    /// <returns>是否在场景范围内</returns>
    public bool CheckOutZ(int z)
    {
        return (z >= 0 && z < _astar.numRows);
    }
    /// <summary>
    /// 检查传进的时间是否过了当前时间，
    /// 与Time.realtimeSinceStartup进行比较
    /// </summary>
    /// <param name="curTime">传进的时间</param>
    /// <returns>参数传进的时间是否比当前时间大</returns>
    public bool CheckTimeout(float curTime)
    {
        // realtimeSinceStartup ignores the time scale, so a paused or slowed game does not delay
        // the timeout.
        return Time.realtimeSinceStartup >= curTime;
    }
    /// <summary>
    /// 格子x、z转格子index
    /// </summary>
    /// <param name="x">格子x坐标</param>
    /// <param name="z">格子z坐标</param>
    /// <returns>格子的索引</returns>
    public int GetIndex(int x, int z)
    {
        // -1 when there is no node, including when no A* data is loaded.
        AStarNode node = GetAStarNode(x, z);
        if (node == null)
        {
            return -1;
        }
        return node.m_intGridIndex;
    }
    /// <summary>
    /// 格子坐标转格子索引
    /// 格式index = row * _astar.numCols + col 
    /// </summary>
    /// <param name="pos">格子坐标</param>
    /// <returns>格子索引</returns>
    public int GetIndex(Vector3 pos)
    {
        int x = 0;
        int z = 0;
        // GetCell clamps, so an outside position yields an edge cell's index rather than -1.
        GetCell(pos, ref x, ref z);
        return GetIndex(x, z);
    }
    /// <summary>
    /// 根据坐标返回格子
    /// </summary>
    /// <param name="pos">坐标</param>
    /// <returns>坐标的格子</returns>
    public AStarNode GetAStarNode(Vector3 pos)
    {
        int x = 0;
        int z = 0;
        GetCell(pos, ref x, ref z);
        return GetAStarNode(x, z);
    }
    /// <summary>
    /// 根据格子的x,z坐标返回对应的格子
    /// </summary>
    /// <param name="x">格子的x坐标</param>
    /// <param name="z">格子的z坐标</param>
    /// <returns>格子, 如果找不到格子则返回null</returns>
    public AStarNode GetAStarNode(int x, int z)
    {
        if (_astar == null)
        {
            Debug.LogWarning("场景A星数据没有生成...");
            return null;
        }
        AStarNode node = _astar.GetNode(x, z);
        if (node == null)
        {
            return null;
        }
        return node;
    }
    /// <summary>
    /// 获取当前格子附近的格子中的障碍物或者泡泡对象索引
    /// </summary>
    /// <param name="x">格子x坐标</param>
    /// <param name="z">格子z坐标</param>
    /// <returns>格子索引，如果没找到返回null</returns>
    public List<int> GetNearNodes(int x, int z)
    {
        AStarNode node = GetAStarNode(x, z);
        if (node == null)
        {
            return null;
        }
        // The result is null rather than empty when there is no node or no neighbours; each
        // neighbour's index goes through GetIndex.
        IList<AStarNode> nodeList = Astar.GetAdjacentNodes(node);
        if (nodeList == null || nodeList.Count == 0)
        {
            return null;
        }
        List<int> list = new List<int>();
        foreach (AStarNode currNode in nodeList)
        {
            list.Add(GetIndex(currNode.m_cellX, currNode.m_cellZ));
        }
        return list;
    }
    /// <summary>
    /// 将Unity坐标转换为场景格子x,z
    /// </summary>
    /// <param name="pos">Unity坐标</param>
    /// <param name="cellx">转换生成的场景格子x坐标</param>
    /// <param name="celly">转换生成的场景格子z坐标</param>
    public void GetCell(Vector3 pos, ref int cellx, ref int celly)
    {
        // Subtracting m_startX - 0.5 and truncating rounds to the nearest column: with m_startX =
        // -5, x = -2.3 gives 3.2, so column 3 (world x -2). Truncation goes toward zero, and the
        // clamps pull anything past either edge onto the edge cells.
        cellx = (int)(pos.x - (_gridData.m_startX - 0.5f));
        cellx = Mathf.Max(0, cellx);
        cellx = Mathf.Min(cellx, _gridData.m_cols - 1);
        // Rows grow as z falls: with m_startZ = 10, z = 7.6 gives 10.5 - 7.6 = 2.9, so row 2
        // (world z 8).
        celly = (int)(_gridData.m_startZ + 0.5f - pos.z);

        celly = Mathf.Max(0, celly);
        celly = Mathf.Min(celly, _gridData.m_rows - 1);
    }
    /// <summary>
    /// 将服务器的坐标点转换未Unity坐标
    /// x,z相邻两个格子相差1，而服务器相邻相差只有100
    /// 服务器定的Y恒定为0，转换为Unity坐标为0.05f
    /// </summary>
    /// <param name="x">服务器x坐标</param>
    /// <param name="z">服务器z坐标</param>
    /// <returns>Unity坐标</returns>
    public Vector3 ServerToClientPos(float x, float z)
    {
        // One cell is 100 server units: (250, -300) becomes (2.5, 0.05, -3).
        return new Vector3(x / 100.0f, 0.05f, z / 100.0f);
    }
    /// <summary>
    /// 改变shader及颜色
    /// </summary>
    /// <param name="trans">需要改变的GameObject的Transform</param>
    /// <param name="shaderName">需要改变成shader的名字</param>
    /// <param name="color">需要改变成的颜色</param>
    public void ChangeShader(Transform trans, string shaderName, string color)
    {
        if (trans == null)
        {
            return;
        }
        // The true argument includes inactive children.
        SkinnedMeshRenderer[] rendererArr = trans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        if (rendererArr == null || rendererArr.Length == 0)
        {
            Debuger.LogWarning("人物名字 = " + trans.name);
            return;
        }
        if (_toonShader == null || _toonShader.name != shaderName)
        {
            _toonShader = Shader.Find(shaderName);
        }

        foreach (SkinnedMeshRenderer renderer in rendererArr)
        {
            if (_toonShader != null)
            {
                // Reading renderer.material gives each renderer its own material instance, so
                // other objects sharing the material are not changed. If no shader was found, only
                // the colour is set.
                renderer.material.shader = _toonShader;
            }
            renderer.material.color = StrUtil.StringToColor(color);
        }
    }
    /// <summary>
    /// 检查场景特效 流动, 隐藏
    /// </summary>
    /// <param name="player"></param>
    public void CheckSceneEffect(Player player)
    {
        // Nothing happens until the player has finished loading.
        if (!player.m_blIsLoadFinished)
        {
            return;
        }
        CheckFlow(player);
        CheckHide(player);
    }

    /// <summary>
    /// 检查 流动
    /// </summary>
    private void CheckFlow(Player player)
    {
        AStarNode node = player.m_astarNode;
        // A null node counts as no flow and removes the effect.
        if (node != null && node.IsFlow)
        {
            Singleton<EffectManager>.Instance.AddBindDrag(player, player.transform, "p_fx_polang");
        }
        else
        {
            Singleton<EffectManager>.Instance.DeleteBindDrag(player, "p_fx_polang");
        }
    }
    /// <summary>
    /// 检查 隐藏
    /// </summary>
    private void CheckHide(Player player)
    {
        if (player == null || player.m_astarNode == null)
        {
            return;
        }
        //通过npc找到是否为障碍物
        FixedNpc npc = Singleton<NpcMgr>.Instance.GetCollideNpc(player.m_astarNode.m_intGridIndex);
        // The player counts as hidden when the npc on its cell is pass-through.
        bool isHide = false;
        if (npc != null && npc.m_fixedNpcDataModel != null)
        {
            isHide = npc.m_fixedNpcDataModel.IsThrough;
        }
        // In a hiding cell, players with m_blShowHelp or dead players keep the normal look. The
        // hero and teammates get a see-through material with the name bar shown. Enemies get
        // another material with name bar and shadow hidden. IsHideToMat records that a hiding
        // material was applied.
        if (isHide)
        {
            //受到某些特殊buff的影响,可能看到周围的人
            if (player.m_blShowHelp || player.BHTreeData.m_blIsDead)
            {//超出黑幕区域的人物变成灰色
                player.OnChangeMat("Character");
                player.SetNameBarActive(true);
                player.SetShadowActive(true);
                player.IsHideToMat = false;
            }
            else
            {
                if (player.Type == UnitType.Hero || player.IsSameTeamWithHero())
                {
                    //自己的红队友,蓝队友
                    player.OnChangeMat("mat_fx_transflow02");
                    player.SetNameBarActive(true);
                }
                else
                {
                    //敌人
                    player.OnChangeMat("mat_fx_transflow01");
                    player.SetNameBarActive(false);
                    player.SetShadowActive(false);
                }
                player.IsHideToMat = true;
            }
        }
        else
        {
            // The normal look comes back only if a hiding material was applied and m_bBuffHide is
            // not set, so the restore runs once and does not undo a buff's hiding.
            if (player.IsHideToMat && !player.m_bBuffHide)
            {//重新显示
                player.OnChangeMat("Character");
                player.SetNameBarActive(true);
                player.SetShadowActive(true);
                player.IsHideToMat = false;
            }
        }
    }

    public AStarUtils Astar
    {
        get { return _astar; }
    }

    public MapGridData GridData
    {
        get { return _gridData; }
    }
}
