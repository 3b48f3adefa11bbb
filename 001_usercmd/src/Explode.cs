/*
 * Builds one cell of a bomb blast and spreads it across the grid cell by cell. InitData first
 * copies the data model into fields, then loads the visual, then works out which of the four
 * neighbouring cells the blast can reach and stores them. Each frame, Update checks whether the
 * split delay has passed. When it has, the explode spawns the next explodes through BombMgr, a
 * single time. A separate timer ends the explode's life. The remaining reach per direction goes
 * down by one with each hop, and a hop that is blocked is never stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class Explode : UnitBase
{
    /// <summary>
    /// Cleared after the first split, so CheckSplit spawns children only once per explode.
    /// </summary>
    private bool _bIsContinue = true;

    /// <summary>
    /// Remaining reach per direction, copied from the data model. A direction with 0 yields no
    /// neighbour in GetNextExplodeData.
    /// </summary>
    private uint _continueNumTop;
    private uint _continueNumBottom;
    private uint _continueNumLeft;
    private uint _continueNumRight;

    private float _flWaitTime;                                                      // 自身持续时间
    private float _flSplitTime;                                                     // 下次爆炸分裂的时间
    private float _flAliveTime;                                                     // 炎爆自身持续时间
    private float _flCurSplitTime;                                                  // 分裂延迟时间
    /// <summary>
    /// The direction this explode travelled in. CENTER marks the origin cell, which spreads in all
    /// four directions.
    /// </summary>
    private uint _driection;
    /// <summary>
    /// Holds only the directions whose neighbour is reachable. A missing key means that direction
    /// is blocked or used up.
    /// </summary>
    private Dictionary<uint, NextExplodeData> _dictDirectHasNext;                   // 可以爆炸的方向和数据
    public ExplodeDataModel m_explodeDataModel { get; private set; }
 
    public Explode(UnitType type)
		: base(type)
    {

    }

    /// <summary>
    /// InitBase must run first: it fills the reach counts and m_bornPosition, and both LoadModel
    /// and the direction checks read them.
    /// </summary>
    public override void InitData<T>(T arg)
    {
        m_explodeDataModel = arg as ExplodeDataModel;
        InitBase();
        LoadModel();

        _dictDirectHasNext = new Dictionary<uint, NextExplodeData>();
        CheckNextDataByDirection((uint)Direction.TOP);
        CheckNextDataByDirection((uint)Direction.RIGHT);
        CheckNextDataByDirection((uint)Direction.BOTTOM);
        CheckNextDataByDirection((uint)Direction.LEFT);
    }

    private void CheckNextDataByDirection(uint direction)
    {
        NextExplodeData data = GetNextExplodeData(m_bornPosition, direction);
        if (data != null)
        {
            _dictDirectHasNext.Add(direction, data);
        }
    }

    /// <summary>
    /// Shows a model only when the cell is in the hero's range and the model is not told to ignore
    /// the current cell. With m_ignoreCurrent the explode stays alive with no visual, so it can
    /// still split. If neither case holds, this method changes nothing.
    /// </summary>
    protected override void LoadModel()
    {
        var isHero = Singleton<SceneUtils>.Instance.CheckIsInHeroRange(m_bornPosition);
        if (isHero && m_explodeDataModel.m_ignoreCurrent == false)
        {
            CreateBombExplodeModel();
        }
        else if (m_explodeDataModel.m_ignoreCurrent)
        {
            m_blIsAlive = true;
        }
    }

    private void CreateBombExplodeModel()
    {
        // The origin cell uses the centre asset; cells reached by spreading use the edge asset,
        // which is then turned to face its travel direction.
        m_resName = m_explodeDataModel.m_uintDirection == (uint)Direction.CENTER ? m_explodeDataModel.m_bombCfg.ExplodeCenter : m_explodeDataModel.m_bombCfg.ExplodeEdge;
        _resModel = Singleton<GameUnitResPool>.Instance.GetUnitRes(m_resName);
        AddResModelToContainer(1, 1);
        transform.localEulerAngles = Singleton<SceneInterface>.Instance.MoveWayToVec3(m_explodeDataModel.m_uintDirection);
    }

    protected override void InitBase()
    {
        // m_bornPosition is overwritten after base.InitBase, so the data model's position is the
        // one used.
        base.InitBase();

        _continueNumTop = m_explodeDataModel.m_intLastCountTop;
        _continueNumBottom = m_explodeDataModel.m_intLastCountBottom;
        _continueNumLeft = m_explodeDataModel.m_intLastCountLeft;
        _continueNumRight = m_explodeDataModel.m_intLastCountRight;
        _flAliveTime = m_explodeDataModel.m_bombCfg.DelayTime;
        _flCurSplitTime = m_explodeDataModel.m_flSplitTime;
        _driection = m_explodeDataModel.m_uintDirection;

        // The lifetime and the split delay are separate absolute deadlines on the real-time clock.
        // This lets an explode split before it disappears.
        _flWaitTime = Time.realtimeSinceStartup + _flAliveTime;
        _flSplitTime = Time.realtimeSinceStartup + _flCurSplitTime;

        _bIsContinue = true;
        m_bornPosition = m_explodeDataModel.m_vectPosition;
    }

    /// <summary>
    /// Steps one unit from pos in the given direction and decides whether the blast may go on
    /// there. It returns null when the step leaves the map, the reach is 0, or a non-passable
    /// FixedNpc blocks the cell. Otherwise it returns the new position and the reach left over.
    /// Example: a reach of 3 passes 2 on, and at 0 the count &gt; 0 check stops the chain.
    /// </summary>
    private NextExplodeData GetNextExplodeData(Vector3 pos, uint way)
    {
        NextExplodeData data = null;
        uint count = 0;
        if (way == (uint)Direction.LEFT)
        {
            pos.x--;
            count = _continueNumLeft;
        }
        else if (way == (uint)Direction.BOTTOM)
        {
            pos.z--;
            count = _continueNumBottom;
        }
        else if (way == (uint)Direction.RIGHT)
        {
            pos.x++;
            count = _continueNumRight;
        }
        else if (way == (uint)Direction.TOP)
        {
            pos.z++;
            count = _continueNumTop;
        }

        if (Singleton<SceneInterface>.Instance.CheckPosInMap(pos) && count > 0)
        {
            int cellX = 0, cellZ = 0;
            Singleton<SceneInterface>.Instance.GetCell(pos, ref cellX, ref cellZ);

            AStarNode node = Singleton<SceneInterface>.Instance.GetAStarNode(cellX, cellZ);
            if (node == null)
            {
                return data;
            }
            // Something occupies the target cell. A FixedNpc that IsThrough lets the blast pass
            // and keeps spreading. Any other collider type takes the blast with a count of 0, so
            // it ends there. A FixedNpc that is not IsThrough leaves data null and blocks the
            // blast.
            FixedNpc fix = Singleton<NpcMgr>.Instance.GetCollideNpc(node.m_intGridIndex);
            if (fix != null)
            {
                if (fix.Type == UnitType.FixedNpc)
                {
                    if (fix.m_fixedNpcDataModel.IsThrough)
                    {
                        data = new NextExplodeData();
                        data.SetData(pos, count - 1);
                    }
                }
                else
                {
                    data = new NextExplodeData();
                    data.SetData(pos, 0);
                }
            }
            else
            {
                // The cell is empty, but pos may sit off the cell centre. Positions are compared
                // in hundredths to find the neighbouring cell on that side. For example, with
                // centre x 3.0 and pos x 3.4, 300 < 340 picks cellX + 1, if CheckOutX accepts it.
                // Note that the z axis maps the other way: a larger pos z picks cellZ - 1.
                Vector3 np = Singleton<SceneInterface>.Instance.CellPosToVector3(cellX, cellZ);
                int npx = (int)(np.x * 100);
                int npz = (int)(np.z * 100);

                int npcx = (int)(pos.x * 100);
                int npcz = (int)(pos.z * 100);

                int newCellX = cellX;
                int newCellZ = cellZ;
                if (npx < npcx)
                {
                    newCellX = Singleton<SceneInterface>.Instance.CheckOutX(newCellX + 1) ? newCellX + 1 : newCellX;
                }
                else if (npx > npcx)
                {
                    newCellX = Singleton<SceneInterface>.Instance.CheckOutX(newCellX - 1) ? newCellX - 1 : newCellX;
                }

                if (npz < npcz)
                {
                    newCellZ = Singleton<SceneInterface>.Instance.CheckOutZ(newCellZ - 1) ? newCellZ - 1 : newCellZ;
                }
                else if (npz > npcz)
                {
                    newCellZ = Singleton<SceneInterface>.Instance.CheckOutZ(newCellZ + 1) ? newCellZ + 1 : newCellZ;
                }

                // pos lines up with the cell centre, so only the cell itself matters, and it is
                // empty.
                if (newCellZ == cellZ && newCellX == cellX)
                {
                    data = new NextExplodeData();
                    data.SetData(pos, count - 1);
                }
                else
                {
                    // The neighbour that overlaps the position gets the same blocking rules as the
                    // primary cell.
                    node = Singleton<SceneInterface>.Instance.GetAStarNode(newCellX, newCellZ);
                    fix = Singleton<NpcMgr>.Instance.GetCollideNpc(node.m_intGridIndex);

                    if (fix != null)
                    {
                        if (fix.Type == UnitType.FixedNpc)
                        {
                            if (fix.m_fixedNpcDataModel.IsThrough)
                            {
                                data = new NextExplodeData();
                                data.SetData(pos, count - 1);
                            }
                        }
                        else
                        {
                            data = new NextExplodeData();
                            data.SetData(pos, 0);
                        }
                    }
                    else
                    {
                        data = new NextExplodeData();
                        data.SetData(pos, count - 1);
                    }
                }
            }
        }

        return data;
    }

    void CheckSplit()
    {
        // A CENTER explode spreads to all four sides; an edge explode only goes on in its own
        // direction. Directions missing from the dictionary are skipped inside CreateBombExplode.
        if (_bIsContinue)
        {
            // 是否到达下次分裂延迟时间
            if (Singleton<SceneInterface>.Instance.CheckTimeout(_flSplitTime))
            {
                // 中心
                if (_driection == (uint)Direction.CENTER)
                {
                    CreateBombExplode((uint)Direction.TOP);
                    CreateBombExplode((uint)Direction.RIGHT);
                    CreateBombExplode((uint)Direction.BOTTOM);
                    CreateBombExplode((uint)Direction.LEFT);
                }
                else
                {
                    CreateBombExplode(_driection);
                }

                _bIsContinue = false;
            }
        }
    }

    // 根据方向创建炸弹
    private void CreateBombExplode(uint direction)
    {
        if (_dictDirectHasNext.ContainsKey(direction))
        {
            NextExplodeData nextPos = _dictDirectHasNext[direction];
            // The one remaining count is passed as all four direction counts. A non-centre child
            // reads only its own direction's count when it splits further. The split delay is
            // handed on, so every hop waits the same time.
            Singleton<BombMgr>.Instance.CreateExplode(nextPos.m_vectPos, nextPos.m_intContinueCount, nextPos.m_intContinueCount,  
                nextPos.m_intContinueCount, nextPos.m_intContinueCount, m_explodeDataModel.m_bombCfg, _flCurSplitTime, direction);
        }
    }

    // 检查自己的倒计时
    private void CheckTime()
    {
        // Only marks the explode as dead; the owner acts on m_blIsAlive.
        if (m_blIsAlive && Singleton<SceneInterface>.Instance.CheckTimeout(_flWaitTime))
        {
            m_blIsAlive = false;
        }
    }

    public override void Update()
    {
        base.Update();

        // The split is checked before expiry, so an explode whose two deadlines land in the same
        // frame still spawns its children.
        CheckSplit();
        CheckTime();
    }

    public override void Dispose()
    {
        // Releases the neighbour data before the base class tears down the unit.
        if (_dictDirectHasNext != null)
        {
            _dictDirectHasNext.Clear();
            _dictDirectHasNext = null;
        }
        base.Dispose();
    }

    /// <summary>
    /// 下次分裂的位置和可以分裂的次数
    /// </summary>
    class NextExplodeData
    {
        /// <summary>
        /// The cell position the child explode will be created at.
        /// </summary>
        public Vector3 m_vectPos { get; private set; }              // 下次要爆炸的位置
        public uint m_intContinueCount { get; private set; }        // 可以继续离开的大小
        public void SetData(Vector3 pos, uint count)
        {
            m_vectPos = pos;
            m_intContinueCount = count;
        }
    }
}
