/*
 * Keeps the live bullets in two collections: a list for update order and a dictionary keyed by
 * type name plus id. A create request for a key that already exists is ignored. A destroy request
 * snaps the bullet to its end point and marks it dead. Each Update then removes the dead bullets,
 * advances the rest and runs key-driven test spawns for the hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletMgr
{
    /// <summary>
    /// GetTypeName indexes this array by the BulletType integer value, so the element order has to
    /// line up with that enum.
    /// </summary>
    public string[] m_arrBulletTypeName = new string[] { "Cell", "Player", "Bomb", "Itembase", "NpcBox" ,"Dart"};
    private List<Bullet> _lstBullets = new List<Bullet>();
    private Dictionary<string, Bullet> _dicBullets = new Dictionary<string, Bullet>();

    public GameObject m_bulletObjRoot;

    private static BulletMgr m_instance = null;
    public static BulletMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BulletMgr();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Must run before any bullet is created, since Bullet.Init parents objects under this root.
    /// </summary>
    public void Init()
    {
        if (m_bulletObjRoot == null)
        {
            m_bulletObjRoot = new GameObject("BulletObjRoot");
        }
    }

    public string GetTypeName(BulletType type)
    {
        int ping = (int)type;
        return m_arrBulletTypeName[ping];
    }

    public void OnCreateBullet(uint id, BulletType type, Vector3 startPos, Vector3 endPos, uint way, float speed, float angle = 0)
    {
        string type_name = GetTypeName(type);
        string b_name = type_name + id.ToString();
        // While a bullet with the same type and id is alive, further requests are dropped. Holding
        // B for many frames spawns one Player bullet for the hero until it dies.
        if (!_dicBullets.ContainsKey(b_name))
        {
            Bullet b = new Bullet();
            b.Init(id, type, startPos, endPos, way, speed, angle);
            _dicBullets.Add(b_name, b);
            _lstBullets.Add(b);
        }
    }

    public void OnDestroyBullet(uint id, BulletType type, float x, float z)
    {
        // The end point always lies at height 0.
        Vector3 end = new Vector3(x, 0f, z);
        string type_name = GetTypeName(type);
        string b_name = type_name + id.ToString();
        if (_dicBullets.ContainsKey(b_name))
        {
            if (_dicBullets[b_name] != null)
            {
                _dicBullets[b_name].m_kTargetPos = end;

                if(_dicBullets[b_name].m_gameObj != null)
                {
                    _dicBullets[b_name].m_gameObj.transform.position = end;
                }

                // The bullet is removed on the next Update, not here.
                _dicBullets[b_name].m_bDead = true;
            }
        }
    }

    public Bullet GetBullet(uint id, BulletType type)
    {
        string type_name = GetTypeName(type);
        string b_name = type_name + id.ToString();
        if (_dicBullets.ContainsKey(b_name))
        {
            return _dicBullets[b_name];
        }
        return null;
    }

    public void Update()
    {
        for (int i = 0; i < _lstBullets.Count; i++)
        {
            Bullet b = _lstBullets[i];
            if (b.m_bDead)
            {
                b.Destroy();
                // Removing shifts later items down, so i-- stops the next bullet from being
                // skipped.
                _lstBullets.Remove(b);
                i--;
                // m_strName is built the same way as the key, so this removes the matching entry.
                _dicBullets.Remove(b.m_strName);
                b = null;
            }
            else
            {
                b.Update();
            }
        }
        _updateTest();
    }

    public void Destroy()
    {
        for (int i = 0; i < _lstBullets.Count; i++)
        {
            _lstBullets[i].Destroy();
        }
        _lstBullets.Clear();
        _dicBullets.Clear();
    }

    private void _updateTest()
    {
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
        // GetKey is true on every frame the key is held; the duplicate-key check keeps this to one
        // live bullet per type.
        if (Input.GetKey(KeyCode.B))
        {
            Vector3 end = hero.forward * 5 + hero.position;
            OnCreateBullet((uint)hero.Uid, BulletType.Player, hero.position, end, 0, 5);
        }

        if (Input.GetKey(KeyCode.N))
        {
            Vector3 end = hero.forward * 5 + hero.position;
            OnCreateBullet((uint)hero.Uid, BulletType.Dart, hero.position, end, 0, 5);
        }
    }

}
