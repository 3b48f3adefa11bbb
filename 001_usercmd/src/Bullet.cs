/*
 * Moves one projectile toward a target point. Init either loads a prefab for darts or creates an
 * empty object, and for NpcBox, Bomb and Player types it takes the start point from the live
 * owner. Update steps the object forward each frame; once it is within 0.2 units it snaps to the
 * target and sets m_bDead, which BulletMgr reads to destroy it.
 */
using UnityEngine;

public class Bullet
{
    public string m_strName = "";
    public Vector3 m_kStartPos = Vector3.zero;
    public Vector3 m_kTargetPos = Vector3.zero;
    public GameObject m_gameObj = null;
    public float m_fMoveSpeed = 2.5f;
    public float m_fAngle = 0;
    public uint m_kway = 0;
    public bool m_bDead = false;

    public void Init(uint id, BulletType type, Vector3 startPos, Vector3 endPos, uint way, float speed, float angle = 0)
    {
        m_kStartPos = startPos;
        m_kTargetPos = endPos;
        m_fMoveSpeed = speed;
        m_fAngle = angle;
        m_kway = way;
        // Matches the dictionary key BulletMgr builds, for example a Player bullet with id 12 is
        // named "Player12".
        m_strName = BulletMgr.Instance.GetTypeName(type) + id.ToString();

        if (type == BulletType.Dart)
        {
            // Darts are the only type that uses a prefab, and they keep the startPos argument.
            m_gameObj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("p_fx_feibiao");
        }
        else
        {
            if (type == BulletType.NpcBox)
            {
                Npc npc = Singleton<NpcMgr>.Instance.GetNpc(id);
                if (npc != null)
                {
                    npc.OnSetbullet(this);
                    // Found owners override the startPos argument; if the owner lookup returns
                    // null, the argument stays.
                    m_kStartPos = npc.position;
                }
            }
            else if (type == BulletType.Bomb)
            {
                Bomb bomb = Singleton<BombMgr>.Instance.GetBomb(id);
                if (bomb != null)
                {
                    bomb.OnSetbullet(this);
                    m_kStartPos = bomb.position;
                    bomb.ResetAnim();
                }
            }
            else if (type == BulletType.Player)
            {
                Player fighter = Singleton<PlayerMgr>.Instance.GetPlayer(id);
                if (fighter != null)
                {
                    // A fixed 45 replaces whatever angle the caller passed.
                    m_fAngle = 45;//投掷技能抛物线角度
                    fighter.OnSetbullet(this);
                    m_kStartPos = fighter.position;
                    Singleton<EffectManager>.Instance.Add(fighter.transform, "p_fx_buff_speed", EffectType.Time, 0.8f);
                }
            }

            // Non-dart bullets use an empty object named after the bullet.
            m_gameObj = new GameObject(m_strName);
        }
        m_gameObj.name = m_strName;
        // BulletMgr.Init must have run so that the root object exists.
        m_gameObj.transform.parent = BulletMgr.Instance.m_bulletObjRoot.transform;
        m_gameObj.transform.position = m_kStartPos;
    }

    public void Update()
    {
        // The object was destroyed elsewhere, so the bullet counts as finished.
        if (m_gameObj == null)
        {
            m_bDead = true;
            return;
        }
        float dis = Vector3.Distance(m_gameObj.transform.position, m_kTargetPos);

        if (dis < 0.2f)
        {
            m_gameObj.transform.position = m_kTargetPos;
            m_bDead = true;
            return;
        }
        m_gameObj.transform.LookAt(m_kTargetPos);
        // The pitch shrinks as the target nears. With angle 45 and 3 units left it is -45, which
        // tilts the heading upward; with 0.5 left it is -22.5.
        float angle = -m_fAngle * Mathf.Min(1, Vector3.Distance(m_gameObj.transform.position, m_kTargetPos));
        m_gameObj.transform.rotation = m_gameObj.transform.rotation * Quaternion.Euler(Mathf.Clamp(angle, -90f, 90f), 0f, 0f);

        // The step is capped at the remaining distance.
        m_gameObj.transform.Translate(Vector3.forward * Mathf.Min(m_fMoveSpeed * Time.deltaTime, dis));

    }

    public void Destroy()
    {
        if (m_gameObj != null)
        {
            GameObject.Destroy(m_gameObj);
        }
    }
}
