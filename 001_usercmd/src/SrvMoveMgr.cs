/*
 * Holds one lazily created instance whose Update forwards each call to
 * CollisionCheckMgr.Instance.Update, which runs the local hero's collision pass when movement is
 * not server-driven.
 */
using UnityEngine;

public class SrvMoveMgr 
{
    static SrvMoveMgr m_instance = null;
    public static SrvMoveMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SrvMoveMgr();
            }
            return m_instance;
        }
    }
    public void OnSendSrvMove(ulong id, Vector3 dir, float fSpeed)
    {
        // Returns quietly when no player has this id.
        Fighter f = Singleton<PlayerMgr>.Instance.GetPlayer(id);
        if (f != null)
        {
        }
    }

    public void OnRecvMovePlayer(ulong id, Vector3 dir, float fSpeed)
    {
        Fighter f = Singleton<PlayerMgr>.Instance.GetPlayer(id);
        if (f != null)
        {
        }
    }
    /// <summary>
    /// 演算移动方向
    /// </summary>
    public Vector3 OnGetNewDir(ulong id)
    {
        return Vector3.zero;
    }

    public void Update()
    {
        CollisionCheckMgr.Instance.Update();
    }

    public void Clear()
    {

    }
}
