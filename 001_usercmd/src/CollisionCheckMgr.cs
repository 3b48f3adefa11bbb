/*
 * Runs the local hero's per-frame collision pass and answers position queries for the client. When
 * movement is not server-driven, Update folds any flow on the hero's node into a modified move
 * direction and speed, then runs the scene check. It then gathers nearby obstacle and bomb
 * rectangles and feeds them to ColliderUnit, which writes its results onto the hero's behaviour
 * data. The unit checker is the shared ColliderUnit singleton and the scene checker is owned here,
 * so Init must run before Update for either to have data, and Clear resets both.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 碰撞检测管理器
/// </summary>
public class CollisionCheckMgr
{
    /// <summary>
    /// 单个单元碰撞
    /// </summary>
    public ColliderUnit m_ColliderUnit;
    /// <summary>
    /// 场景碰撞
    /// </summary>
    public ColliderScene m_ColliderScene;

    #region 构造/单例

    /// <summary>
    /// 构造
    /// </summary>
    public CollisionCheckMgr()
    {
        // Shares the ColliderUnit singleton, so the map data loaded through Init is the same data
        // any other user of that singleton reads.
        this.m_ColliderUnit = Singleton<ColliderUnit>.Instance;
        this.m_ColliderScene = new ColliderScene();

    }
    static CollisionCheckMgr m_instance = null;
    public static CollisionCheckMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new CollisionCheckMgr();
            }
            return m_instance;
        }
    }

    #endregion

    #region 更新
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        // When the server drives movement, the local pass is skipped entirely.
        if (!MainEntry.MoveByServer)
        {
            TestHero();
        }
    }

    private void TestHero()
    {
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
        if (hero != null && hero.BHTreeData != null && hero.m_astarNode != null)
        {
            if (hero.m_astarNode.IsFlow)
            {
                Vector3 dir = hero.BHTreeData.m_vectNormalMoveDir * hero.MoveSpeed;
                // Flow is added on top of the speed-scaled move. Normal direction (1,0,0), speed 5
                // and flow (0,0,300) give (5,0,3), so speed is about 5.83 and direction about
                // (0.857,0,0.514).
                Vector3 vec = dir + hero.m_astarNode.FlowStrength / 100;
                float f = vec.magnitude;
                Vector3 vv = vec.normalized;
                hero.BHTreeData.m_vectModifyMoveDir = vv;
                hero.ModifyMoveSpeed = f;
            }
            else
            {
                hero.BHTreeData.m_vectModifyMoveDir = hero.BHTreeData.m_vectNormalMoveDir;
                hero.ModifyMoveSpeed = hero.MoveSpeed;
            }

            bool isColliderScene = m_ColliderScene.CheckScene(hero);// 场景碰撞检测
            // The collision direction is reset to the modified move only when the scene check
            // found nothing; otherwise it keeps whatever value it already holds.
            if (!isColliderScene) hero.BHTreeData.m_vectCollisionMoveDir = hero.BHTreeData.m_vectModifyMoveDir;
            if (hero != null && hero.m_astarNode != null)
            {
                List<int> nearByNodes = Singleton<SceneInterface>.Instance.GetNearNodes(hero.m_astarNode.m_cellX, hero.m_astarNode.m_cellZ);
                List<Rectangle> nearbyRects = new List<Rectangle>();
                foreach (var index in nearByNodes)
                {
                    FixedNpc fixnpc = Singleton<NpcMgr>.Instance.GetCollideNpc(index);
                    // Only nodes with both a stored rectangle and a collide NPC become detour
                    // probes.
                    if (m_ColliderUnit.m_ColliderData.DicRect.ContainsKey(index) && fixnpc != null)
                    {
                        nearbyRects.Add(m_ColliderUnit.m_ColliderData.DicRect[index]);
                    }
                }
                // While the hero may cross bombs, bombs are neither probes nor obstacles.
                if (!hero.m_crossBomb)
                {
                    foreach (var item in Singleton<BombMgr>.Instance._DicBombs)
                    {
                        if (item.Value.m_bombDataModel.m_msgBombData.ownerid != hero.Uid) //不是自己的炸弹
                        {
                            nearbyRects.Add(item.Value.m_collideBox);
                        }
                        else
                        {
                            // The hero's own bomb joins the probes only once m_firstTouch has been
                            // cleared.
                            if (!item.Value.m_firstTouch)
                                nearbyRects.Add(item.Value.m_collideBox);
                        }
                    }
                }

                // Must run before the bomb checks. CheckBombCollider reads the direction stored
                // here, so bomb deflection builds on the unit result and can overwrite it.
                bool isColliderUnit = m_ColliderUnit.CheckCollider(nearByNodes, hero, nearbyRects, isColliderScene);// 单位碰撞检测

                if (!hero.m_crossBomb)
                {
                    // Only bombs within 3 units of the hero are tested.
                    List<Bomb> bombList = GetInRangeBombList(hero, 3f);
                    foreach (var bomb in bombList)
                    {
                        if (bomb.m_bombDataModel.m_msgBombData.ownerid != hero.Uid) //不是自己的炸弹
                        {
                            m_ColliderUnit.CheckBombCollider(bomb, hero, nearbyRects);
                        }
                        else
                        {
                            if (!bomb.m_firstTouch)
                                m_ColliderUnit.CheckBombCollider(bomb, hero, nearbyRects);  //自己的炸弹,出来后的第一次检测
                            else
                            {
                                // While its own bomb still has m_firstTouch set, the hero is not
                                // blocked by it. The flag clears once the hero's circle stops
                                // overlapping the bomb box, and from then on that bomb blocks like
                                // any other.
                                if (!ColliderMath2D.CheckCircleOverlap(hero.m_circle, bomb.m_collideBox))
                                    bomb.m_firstTouch = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取基于目标的移动向量叠加（客户端）
    /// </summary>
    public Vector3 GetNextPosClient()
    {
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
        if (hero == null || hero.BHTreeData == null)
        {
            return Vector3.zero;
        }
        bool isColliderScene = m_ColliderScene.CheckScene(hero);// 场景碰撞检测
        // The scene check still runs, but its result is forced to false. The collision direction
        // therefore always starts from the plain move direction, and the blocked flag is always
        // updated.
        isColliderScene = false;//处理移动方向为什么叠加问题
        if (!isColliderScene) hero.BHTreeData.m_vectCollisionMoveDir = hero.BHTreeData.m_vectNormalMoveDir;
        if (hero.m_astarNode != null)
        {
            List<int> nearByNodes = Singleton<SceneInterface>.Instance.GetNearNodes(hero.m_astarNode.m_cellX, hero.m_astarNode.m_cellZ);
            return this.m_ColliderUnit.GetCheckColliderPos(nearByNodes, hero, isColliderScene);// 单位碰撞检测
        }
        // With no grid node, the null list makes GetCheckColliderPos return the unblocked
        // prediction.
        return this.m_ColliderUnit.GetCheckColliderPos(null, hero, isColliderScene);
    }
    #endregion
    #region
    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        this.m_ColliderUnit.Clear();
        this.m_ColliderScene.Clear();
    }
    #endregion
    #region 解析XML表格
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Scene data comes from the grid; unit data comes from the current map id.
        this.m_ColliderScene.Init(Singleton<SceneInterface>.Instance.GridData);
        this.m_ColliderUnit.Init(Singleton<BallCmdModel>.Instance.m_mapID.ToString());
    }
    
    /// <summary>
    /// 清除
    /// </summary>
    public void OnClearCollider(GameObject obj)
    {
        if (obj != null)
        {
            // Only the object and its direct children are stripped; deeper descendants keep their
            // colliders. Unity defers Destroy until the end of the frame.
            MeshCollider mc = obj.GetComponent<MeshCollider>();
            BoxCollider bc = obj.GetComponent<BoxCollider>();
            if (mc != null)
            {
                Object.Destroy(mc);
            }
            if (bc != null)
            {
                Object.Destroy(bc);
            }
        }
        else return;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            if (child != null)
            {
                MeshCollider mc = child.GetComponent<MeshCollider>();
                BoxCollider bc = child.GetComponent<BoxCollider>();
                if (mc != null)
                {
                    Object.Destroy(mc);
                }
                if (bc != null)
                {
                    Object.Destroy(bc);
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// 根据传入的角色的位置，获取范围r内的炸弹列表
    /// </summary>
    public List<Bomb> GetInRangeBombList(Fighter fighter, float r)
    {
        List<Bomb> bombList=new List<Bomb>();
        foreach (var item in Singleton<BombMgr>.Instance._DicBombs)
        {
            // Distance is measured from the fighter's transform position, and a new list is built
            // on every call.
            bool b = MathInterface.Instance.IsInRange(fighter.transform.position, item.Value.position, r);
            if (b)
            {
                bombList.Add(item.Value);
            }
        }
        return bombList;
    } 

    #region 检测位置是否合法
    public bool IsValidPosition(Vector3 position, float radius)
    {
        bool isValid = true;
        // A position outside the map, or one with no neighbour list, is invalid. Otherwise it is
        // valid when a circle of the given radius touches no fixed-NPC square.
        if (!Singleton<SceneInterface>.Instance.CheckPosInMap(position))
        {
            isValid = false;
        }
        else
        {
            int index1 = 0;
            int index2 = 0;
            Singleton<SceneInterface>.Instance.GetCell(position, ref index1, ref index2);
            List<int> nearByNodes = Singleton<SceneInterface>.Instance.GetNearNodes(index1, index2);
            if (nearByNodes == null)
            {
                return false;
            }
            isValid = !this.m_ColliderUnit.CheckTouchItem(nearByNodes, position, radius);
        }
       
        return isValid;
    }
    #endregion
}
