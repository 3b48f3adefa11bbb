/*
 * Resolves a fighter's movement against fixed NPC obstacles and bombs on the flat XZ plane.
 * Callers pass the grid node indices near the fighter. For each node that has collision data and a
 * collide NPC, a circle built from the fighter's radius and position is tested against the node's
 * rectangle. On overlap, the nearest face normal is turned into a slide or detour direction. Node
 * results chain: each deflected direction becomes the axis for the next node, and the final one is
 * written back through ColliderInterface.SetCollider. Vector3.one is the private "no hit" marker
 * passed between the per-node checks and their callers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 单位碰撞
/// </summary>
public class ColliderUnit : Singleton<ColliderUnit>
{
    /// <summary>
    /// 碰撞数据
    /// </summary>
    public ColliderData m_ColliderData;
    public ColliderUnit()
    {
        // Created empty. DicMsg stays empty until Init loads a map, and while it is empty both
        // collision checks return early without blocking.
        m_ColliderData = new ColliderData();
        
    }
    /// <summary>
    /// 获取碰撞物质后的位置
    /// </summary>
    public Vector3 GetCheckColliderPos(List<int> nodeIndexs, Fighter fighter, bool isColliderScene)
    {
        // Look-ahead distance of the predicted position. Only the stick direction counts: joystick
        // (2,0,0) from position (1,0,1) gives nextPos (1.3,0,1).
        float moveRange = 0.3f;

        if (fighter == null)
        {
            return Vector3.zero;
        }
        Vector3 temPos = Vector3.zero;
        Vector3 moveDir = JoyStickMgr.Instance._vectJoyStickDir;
        Vector3 nextPos = moveDir.normalized * moveRange + fighter.position;//预计玩家的位置
        // With nothing to test against, or no collision direction set, the fighter moves freely.
        // The blocked flag is cleared only when the scene check reported no hit, so a scene
        // collision is not overwritten.
        if (nodeIndexs == null || nodeIndexs.Count == 0 || this.m_ColliderData.DicMsg.Count == 0 || fighter.BHTreeData.m_vectCollisionMoveDir == Vector3.zero)
        {
            if (!isColliderScene)
                Singleton<ColliderInterface>.Instance.SetCollider(fighter, false, Vector3.zero);
            return nextPos;
        }
        bool isCollider = false;
        // Each node that reports a hit replaces moveDir, so the next node is tested with the
        // already deflected direction and the last hit decides the result. Here the chain starts
        // from the raw joystick vector.
        foreach (int index in nodeIndexs)
        {
            temPos = CheckAstarCollider(index, fighter, moveDir);
            // Exact component comparison with the Vector3.one marker. Any other value counts as a
            // hit, including Vector3.zero for a full stop.
            if (!temPos.Equals(Vector3.one))
            {
                moveDir = temPos;
                if (!isCollider) isCollider = true;
            }
        }
        // On a hit the predicted position is not used: the caller gets Vector3.zero, and the
        // deflected direction is stored on the fighter instead.
        if (isCollider)
        {
            Singleton<ColliderInterface>.Instance.SetCollider(fighter, isCollider, moveDir.normalized);
            return Vector3.zero;
        }
        else
        {
            // No hit: clear the blocked flag but keep the stored collision direction. If the scene
            // check reported a hit, nothing is touched.
            if (!isColliderScene)
                Singleton<ColliderInterface>.Instance.SetCollider(fighter, false, fighter.BHTreeData.m_vectCollisionMoveDir);
        }
        return nextPos;
    }
    /// <summary>
    /// 判断是否碰撞
    /// </summary>
    public bool CheckCollider(List<int> nodeIndexs, Fighter fighter, List<Rectangle> nearbyRects, bool isColliderScene)
    {
        if (fighter == null)
        {
            return false;
        }
        // Same early exit as GetCheckColliderPos: returns false without testing any node.
        if (nodeIndexs == null || nodeIndexs.Count == 0 || this.m_ColliderData.DicMsg.Count == 0 || fighter.BHTreeData.m_vectCollisionMoveDir == Vector3.zero)
        {
            if (!isColliderScene)
                Singleton<ColliderInterface>.Instance.SetCollider(fighter, false, Vector3.zero);
            return false;
        }
        // Unlike GetCheckColliderPos, the chain starts from the direction already stored on the
        // fighter rather than the joystick.
        Vector3 moveDir = fighter.BHTreeData.m_vectCollisionMoveDir;
        Vector3 temPos = Vector3.zero;
        bool isCollider = false;
        foreach (int index in nodeIndexs)
        {
            temPos = CheckAstarCollider(index, fighter, nearbyRects, moveDir);
            if (!temPos.Equals(Vector3.one))
            {
                moveDir = temPos;
                if (!isCollider) isCollider = true;
            }
        }
        // On no hit the stored direction is zeroed rather than kept, again only when the scene
        // check found nothing.
        if (isCollider)
        {
            Singleton<ColliderInterface>.Instance.SetCollider(fighter, isCollider, moveDir.normalized);
        }
        else if (!isColliderScene)
        {
            Singleton<ColliderInterface>.Instance.SetCollider(fighter, false, Vector3.zero);
        }
        return isCollider;
    }
    /// <summary>
    /// Tests one node against a fixed 1x1 square using the basic detour rule. Returns Vector3.one
    /// when the node has no data or no collide NPC, when the circle misses, or when no usable
    /// normal is found; otherwise it returns the new direction.
    /// </summary>
    private Vector3 CheckAstarCollider(int index, Fighter fighter, Vector3 dir)
    {
        Vector3 playerCenter = fighter.position;
        Vector3 playerWay = fighter.BHTreeData.m_vectModifyMoveDir;
        Vector3 axis = dir;
        Rectangle rangeSuqare;
        Circle playerCircle = new Circle();

        Vector3 normal2d = Vector3.zero;
        Vector3 resultPos = Vector3.one;
        FixedNpc fixnpc = Singleton<NpcMgr>.Instance.GetCollideNpc(index);
        if (!m_ColliderData.DicMsg.ContainsKey(index) || fixnpc == null)
            return resultPos;
  
        playerCircle.m_fRadius = fighter.m_circle.m_fRadius;
        playerCircle.m_vec3Center = playerCenter;

        playerCircle.way = playerWay;
        rangeSuqare = new Rectangle();
        rangeSuqare.m_fAngle = fixnpc.RotAngle;
        rangeSuqare.m_vec3Center = m_ColliderData.DicMsg[index]._vecPoint;
        rangeSuqare.m_rect = new Rect();
        // Rect maps world X and Z. A node point (4,0,7) gives a square from (3.5,6.5) with size 1,
        // centred on the point.
        rangeSuqare.m_rect.x = m_ColliderData.DicMsg[index]._vecPoint.x - 0.5f;
        rangeSuqare.m_rect.y = m_ColliderData.DicMsg[index]._vecPoint.z - 0.5f;
        rangeSuqare.m_rect.width = 1;
        rangeSuqare.m_rect.height = 1;
        if (ColliderMath2D.CirToRectangleCollider(playerCircle, rangeSuqare))
        {
            // The nearest face normal is picked from the node's plane list using the move axis and
            // both centres. Vector3.zero means none applies, and the node then counts as no hit.
            normal2d = ColliderMath2D.NearestNormal(this.m_ColliderData.DicMsg[index]._listTotalPlanes, axis, playerCircle.m_vec3Center, rangeSuqare.m_vec3Center);
            if (!normal2d.Equals(Vector3.zero))
            {
                resultPos = OnGetRoundMove(playerCircle.m_vec3Center, rangeSuqare.m_vec3Center, axis, normal2d);
            }
        }
        
        return resultPos;
    }

    /// <summary>
    /// Same test, but it uses the node's stored rectangle from DicRect instead of a unit square,
    /// plus the detour rule that checks nearby rectangles before turning.
    /// </summary>
    private Vector3 CheckAstarCollider(int index, Fighter fighter, List<Rectangle> nearbyRects, Vector3 dir)
    {
        Vector3 playerCenter = fighter.position;
        Vector3 playerWay = fighter.BHTreeData.m_vectModifyMoveDir;
        Vector3 axis = dir;
        Rectangle rangeSuqare;
        Circle playerCircle = new Circle();

        Vector3 normal2d = Vector3.zero;
        Vector3 resultPos = Vector3.one;
        FixedNpc fixnpc = Singleton<NpcMgr>.Instance.GetCollideNpc(index);
        if (!m_ColliderData.DicMsg.ContainsKey(index) || fixnpc == null)
            return resultPos;

        // NPCs whose config Through value is above zero never block.
        if (fixnpc.m_fixedNpcDataModel.m_npcCfg.Through > 0)
            return resultPos;

        playerCircle.m_fRadius = fighter.m_circle.m_fRadius;
        playerCircle.m_vec3Center = playerCenter;

        playerCircle.way = playerWay;

        // Every index present in DicMsg needs a DicRect entry here; a missing key throws
        // KeyNotFoundException.
        rangeSuqare = this.m_ColliderData.DicRect[index];
        // The angle is read from the NPC on each call, so the rectangle follows the NPC's current
        // rotation.
        rangeSuqare.m_fAngle = fixnpc.RotAngle;
        if (ColliderMath2D.CirToRectangleCollider(playerCircle, rangeSuqare))
        {
            normal2d = ColliderMath2D.NearestNormal(this.m_ColliderData.DicMsg[index]._listTotalPlanes, axis, playerCircle.m_vec3Center, rangeSuqare.m_vec3Center);
            if (!normal2d.Equals(Vector3.zero))
            {
                resultPos = OnGetRoundMove2(playerCircle, rangeSuqare, axis, normal2d, nearbyRects);
            }
        }

        return resultPos;
    }
    private Vector3 OnGetRoundMove(Vector3 cirCenter, Vector3 regCenter, Vector3 moveDir, Vector3 normal)
    {   
        Vector3 newDir = Vector3.one;
        // forward is the unit vector from the obstacle centre to the circle centre. Its angle to
        // the face normal says whether the circle sits off to the side of the face (over 30
        // degrees) or squarely in front of it.
        Vector3 forward = cirCenter - regCenter;
        forward.Normalize();
        float a = Vector3.Angle(forward, normal);
        bool temBool = false;
        if (a > 30)
        {
            Debug.LogError(">30");
            // Angle between the move and the direction into the face. Above 60 degrees the fighter
            // is mostly moving along the face and just slides.
            float b = Vector3.Angle(moveDir, -normal);
            if (b > 60)//撞墙突击
            {
                if (Vector3.Angle(normal, -moveDir) >= 10)
                {
                    newDir = ColliderMath2D.MoveVec(moveDir, normal);
                }
                else
                {
                    newDir = Vector3.zero;
                }
            }
            else
            {//绕球
                // Moving mostly into the face while off to its side: add twice the move to the
                // outward offset, then slide. Move (1,0,0) with forward (0,0,1) gives (2,0,1),
                // which normalises to about (0.894,0,0.447).
                Vector3 tempDir = 2 * moveDir + forward;
                tempDir.Normalize();
                newDir = ColliderMath2D.MoveVec(tempDir, normal);
            }
        }
        else
        {
            Debug.LogError("<30");
            Vector3 cross = Vector3.Cross(forward, moveDir);
            float c = Vector3.Angle(normal, -moveDir);
            if (cross.y > 0)
            {
                // Squarely in front of the face: slide along it, unless moving within 10 degrees
                // of straight into it, which returns zero and stops the fighter.
                if (Vector3.Angle(normal, -moveDir) >= 10)
                {
                    newDir = ColliderMath2D.MoveVec(moveDir, normal);
                }
                else
                {
                    newDir = Vector3.zero;
                }
            }
            else
            {
                if (Vector3.Angle(normal, -moveDir) >= 10)
                {
                    newDir = ColliderMath2D.MoveVec(moveDir, normal);
                }
                else
                {
                    newDir = Vector3.zero;
                }
            }
        }
        return newDir;
    }

    private Vector3 OnGetRoundMove1(Vector3 cirCenter, Vector3 regCenter, Vector3 moveDir, Vector3 normal)
    {
        Vector3 newDir = Vector3.one;
        newDir = ColliderMath2D.MoveVec(moveDir, normal);
        Vector3 forward = cirCenter - regCenter;
        forward.Normalize();
        Vector3 cross = Vector3.Cross(forward, moveDir);
        if (cross.y > 0)
        {
            newDir = -newDir;
        }
        return newDir;
    }
    /// <summary>
    /// 更好的绕障规则
    /// </summary>
    private Vector3 OnGetRoundMove2(Circle circle, Rectangle rectangle, Vector3 moveDir, Vector3 normal, List<Rectangle> nearbyRects)
    {
        Vector3 cirCenter = circle.m_vec3Center;
        Vector3 regCenter = rectangle.m_vec3Center;
        Vector3 newDir = Vector3.one;
        Vector3 forward = cirCenter - regCenter;
        forward.Normalize();
        // Above 15 degrees the circle is off to the side of the face, where corner handling
        // applies. At 15 degrees or less it is in front of the face.
        float agl = Vector3.Angle(forward, normal);
        if (agl > 15)
        {
            float b = Vector3.Angle(moveDir, -normal);
            newDir = ColliderMath2D.MoveVec(moveDir, normal);//与障碍对齐的移动方向
            Vector3 roundDir = ColliderMath2D.MoveVec(forward, normal);//绕圆弧的方向
            // b under 30 degrees means pushing nearly straight into the face. At 30 degrees or
            // more, the plain slide from MoveVec is kept.
            if (b < 30)//撞墙
            {
                // An exactly zero slide means the move has no along-face component. The arc
                // direction around the obstacle is used only if a 0.3 step along it touches no
                // other nearby rectangle; otherwise the fighter stops.
                if (newDir.Equals(Vector3.zero))  //碰撞方向与障碍垂直，尝试绕圆弧
                {
                    Vector3 tempRoundDir = roundDir;
                    Vector3 tempRoundDir1 = tempRoundDir;
                    if (!IsNextMoveTouchRectangle(circle, rectangle, tempRoundDir1, nearbyRects))
                    {
                        newDir = tempRoundDir;
                    }
                }
                else//碰撞方向与障碍成锐角，沿与障碍平行的方向移动，如果移动方向与圆弧法向量方向相反的话，则沿反方向移动（去除绕死角的情况）
                {
                    Vector3 tempDir = Vector3.Cross(moveDir, -normal);
                    Vector3 tempForward = Vector3.Cross(-forward, -normal);
                    // The y parts of the two cross products share a sign when moveDir and the
                    // direction toward the obstacle centre lie on the same side of the inward
                    // normal. In that case the slide is reversed, but only if the reversed 0.3
                    // step is clear of other rectangles.
                    float dot = tempDir.y * tempForward.y;
                    if (dot > 0)
                    {
                        Vector3 tempDir1 = -newDir;
                        if (!IsNextMoveTouchRectangle(circle, rectangle, tempDir1, nearbyRects))
                        {
                            newDir = -newDir;
                        }
                    }
                }
            }
        }
        else
        {
            newDir = ColliderMath2D.MoveVec(moveDir, normal);
            float c = Vector3.Angle(moveDir, -normal);
            // Only a circle nearly centred on the face (under 10 degrees) that moves almost
            // straight into it (under 10 degrees) is stopped; anything else slides.
            if (agl < 10 && c < 10)
            {
                newDir = Vector3.zero;
            }
        }
        return newDir;
    }

    /// <summary>
    /// 模拟一下土移动一段距离是否会,预知卡墙
    /// </summary>
    public bool IsNextMoveTouchRectangle(Circle circle, Rectangle rectangle, Vector3 moveDir, List<Rectangle> nearbyRects) 
    {
        Circle tempCircle = new Circle();
        tempCircle.m_fRadius = circle.m_fRadius;
        Vector3 tempDir = moveDir;
        // Scale multiplies each component by 0.3, so the probe step is 0.3 times moveDir's length.
        // Direction (1,0,0) from centre (0,0,0) tests the circle at (0.3,0,0).
        tempDir.Scale(new Vector3(0.3f, 0.3f, 0.3f));
        tempCircle.m_vec3Center = circle.m_vec3Center + tempDir;
        bool isIntersect = false;
        foreach (Rectangle tempRectangle in nearbyRects)
        {
            // The rectangle already being resolved is skipped. An empty list returns false,
            // meaning the step is clear.
            if (tempRectangle != rectangle)
            {
                if (ColliderMath2D.CirToRectangleCollider(tempCircle, tempRectangle))
                {
                    isIntersect = true;
                    break;
                }
            }
        }

        return isIntersect;
    }
    /// <summary>
    /// Reads the fighter's stored collision direction as the axis. On overlap with a usable normal,
    /// it overwrites the blocked flag and direction; with no hit, nothing is changed.
    /// </summary>
    public void CheckBombCollider(Bomb bomb, Fighter fighter)
    {
        Vector3 normal2d = Vector3.zero;
        Vector3 resultPos = Vector3.one;

        Vector3 axis = fighter.BHTreeData.m_vectCollisionMoveDir;
        Circle c1 = new Circle();
        c1.m_fRadius = fighter.m_circle.m_fRadius;
        c1.m_vec3Center = fighter.position;
        c1.way = fighter.BHTreeData.m_vectModifyMoveDir;
        if (ColliderMath2D.CirToRectangleCollider(c1, bomb.m_collideBox))
        {
            normal2d = ColliderMath2D.NearestNormal(bomb.m_listTotalPlanes, axis, c1.m_vec3Center, bomb.m_collideBox.m_vec3Center);
            if (!normal2d.Equals(Vector3.zero))
            {
                resultPos = OnGetRoundMove(c1.m_vec3Center, bomb.m_collideBox.m_vec3Center, axis, normal2d);
                Singleton<ColliderInterface>.Instance.SetCollider(fighter, true, resultPos.normalized);
            }
        }


    }

    /// <summary>
    /// Same as above but with the nearby-rectangle detour rule. Called after CheckCollider, so its
    /// result replaces the unit result stored just before.
    /// </summary>
    public void CheckBombCollider(Bomb bomb, Fighter fighter, List<Rectangle> nearbyRects)
    {
        Vector3 normal2d = Vector3.zero;
        Vector3 resultPos = Vector3.one;

        Vector3 axis = fighter.BHTreeData.m_vectCollisionMoveDir;
        Circle c1 = new Circle();
        c1.m_fRadius = fighter.m_circle.m_fRadius;
        c1.m_vec3Center = fighter.position;
        c1.way = fighter.BHTreeData.m_vectModifyMoveDir;
        if (ColliderMath2D.CirToRectangleCollider(c1, bomb.m_collideBox))
        {
            normal2d = ColliderMath2D.NearestNormal(bomb.m_listTotalPlanes, axis, c1.m_vec3Center, bomb.m_collideBox.m_vec3Center);
            if (!normal2d.Equals(Vector3.zero))
            {
                resultPos = OnGetRoundMove2(c1, bomb.m_collideBox, axis, normal2d, nearbyRects);
                Singleton<ColliderInterface>.Instance.SetCollider(fighter, true, resultPos.normalized);
            }
        }
    }

    /// <summary>
    /// 使用圆碰撞来模拟移动点碰撞
    /// </summary>
    /// <returns>模拟点是否在障碍物范围内</returns>
    public bool CheckTouchItem(List<int> nodeIndexs, Vector3 position, float radius)
    {
        // True on the first fixed-NPC square the probe circle overlaps. Nodes without data or
        // without an NPC are skipped, and an empty list gives false. Uses the same 1x1 squares as
        // the joystick path, not DicRect.
        bool isTouch = false;
        Circle circle = new Circle();
        circle.m_fRadius = radius;
        circle.m_vec3Center = position;
        foreach (int index in nodeIndexs)
        {
            FixedNpc fixnpc = Singleton<NpcMgr>.Instance.GetCollideNpc(index);
            if (!m_ColliderData.DicMsg.ContainsKey(index) || fixnpc == null)
                continue;

            Rectangle rangeSuqare = new Rectangle();
            rangeSuqare.m_fAngle = fixnpc.RotAngle;
            rangeSuqare.m_vec3Center = m_ColliderData.DicMsg[index]._vecPoint;
            rangeSuqare.m_rect = new Rect();
            rangeSuqare.m_rect.x = m_ColliderData.DicMsg[index]._vecPoint.x - 0.5f;
            rangeSuqare.m_rect.y = m_ColliderData.DicMsg[index]._vecPoint.z - 0.5f;
            rangeSuqare.m_rect.width = 1;
            rangeSuqare.m_rect.height = 1;
            if (ColliderMath2D.CirToRectangleCollider(circle, rangeSuqare))
            {
                isTouch = true;
                break;
            }
        }
        return isTouch;
    }
    #region//======================地图
    /// <summary>
    /// 解析XML
    /// </summary>
    public void Init(string name)
    {

        // name is the current map id as a string, passed by CollisionCheckMgr.Init.
        this.m_ColliderData.LoadXml(name);
        
    }
    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        this.m_ColliderData.Clear();
    }
    /// <summary>
    /// 清除
    /// </summary>
    public void Delete(int index)
    {
        this.m_ColliderData.Delete(index);
        
    }
    #endregion
}
