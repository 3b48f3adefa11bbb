/*
 * Records on a fighter whether it hit something, storing the given direction on a hit and its
 * normal move direction otherwise.
 */
using UnityEngine;

public class ColliderInterface : Singleton<ColliderInterface>
{
    // 是否被碰撞
    public void SetCollider(Fighter fighter, bool isCollider, Vector3 dir)
    {
        fighter.BHTreeData.m_blIsSrvCollision = isCollider;
        fighter.BHTreeData.m_vectCollisionMoveDir = isCollider ? dir : fighter.BHTreeData.m_vectNormalMoveDir;
    }
}
