/*
 * Stores a collision result on a fighter's behaviour data: whether it is blocked and the direction
 * to move instead. A null fighter is ignored.
 */
using UnityEngine;

/// <summary>
/// 碰撞检测类
/// </summary>
public class ColliderInterface : Singleton<ColliderInterface>
{

    #region 方法

    /// <summary>
    /// 设置碰撞
    /// </summary>
    public void SetCollider(Fighter fighter, bool isCollider, Vector3 axis)
    {
        if (fighter == null) return;
        fighter.BHTreeData.m_vectCollisionMoveDir = axis;
        fighter.BHTreeData.bCollider = isCollider;
    }

    #endregion
}
