/*
 * Owns every EffectNode and drives them once per frame, disposing nodes flagged dead. Plain adds
 * create a node now or after a delay. Bound effects are shared per unit through m_dicBindEffects,
 * where non-trail effects carry a use count so several callers can hold one node. It also spawns
 * soul projectiles that follow a Trajory path, and one-off particle prefabs it does not track.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : Singleton<EffectManager>
{
    private List<EffectNode>    _EffectList;

    public EffectManager()
    {
       _EffectList = new List<EffectNode>();
    }

    /// <summary>
    /// time matters only for EffectType.Time nodes, which mark themselves dead once it passes.
    /// </summary>
    public EffectNode Add(Transform parent, string effect, EffectType type, float time = 0)
    {
        EffectNode node = new EffectNode();
        node.Set(parent, effect, type, 0, time);
        _EffectList.Add(node);
        return node;
    }

    public EffectNode AddDeleyShowEffect(Transform parent, string effect, EffectType type, float deleyTime, float time = 0)
    {
        EffectNode node = new EffectNode();
        node.Set(parent, effect, type, deleyTime, time);
        _EffectList.Add(node);
        return node;
    }
    
    /// <summary>特效关联在一件游戏对象
    /// </summary>
    public EffectNode AddBindUnitFx(UnitBase u, Transform parent, string effect, EffectType type, float time = 0)
    {
        EffectNode node = null;
        // An existing node is reused as is, and the new parent, type and time arguments are
        // ignored.
        if (u.m_dicBindEffects.ContainsKey(effect)) {
            node = u.m_dicBindEffects [effect];
        } else {
            if (type == EffectType.Trail) {
                node = new EffectTrail ();
            } else {
                node = new EffectNode ();
            }
            node.Set (parent, effect, type, 0, time);
            _EffectList.Add (node);
            u.m_dicBindEffects.Add (effect, node);
        }
        // Example: two calls with the same non-trail name bring the count to 2. The first delete
        // lowers it to 1 and keeps the node; the second lowers it to 0, marks the node dead and
        // drops the key.
        if (type != EffectType.Trail) {
            node.m_effectCount++;
        }
        return node;
    }

    /// <summary>销毁关联在游戏对象上的特效
    /// </summary>
    public void DeleteBindUnitFx(UnitBase u, string effect)
    {
        if (u.m_dicBindEffects.ContainsKey(effect) )
        {
            EffectNode n = u.m_dicBindEffects[effect];
            // A trail bound through AddBindUnitFx has count 0, so one delete takes it to -1 and
            // removes it at once.
            n.m_effectCount--;
            if (n.m_effectCount > 0)
            {
                return;
            }
            n.m_bIsDead = true;
            u.m_dicBindEffects.Remove(effect);                      
        }
    }

    /// <summary>绑定拖尾特效
    /// </summary>
    /// <param name="u">游戏对象</param>
    /// <param name="parent">关联父游戏对象</param>
    /// <param name="effect">拖尾特效</param>
    public EffectNode AddBindDrag(UnitBase u, Transform parent, string effect)
    {
        EffectNode node = null;
        // Shares the unit's dictionary with AddBindUnitFx but keeps no count.
        if (u.m_dicBindEffects.ContainsKey(effect)) {
            node = u.m_dicBindEffects[effect];
        } else {
            node = new EffectTrail();
            node.Set(parent, effect, EffectType.Trail, 0, 0);
            _EffectList.Add(node);
            u.m_dicBindEffects.Add(effect, node);
        }

        return node;
    }

    /// <summary>销毁游戏对象拖尾特效
    /// </summary>
    /// <param name="u">游戏对象</param>
    /// <param name="effect">拖尾特效名</param>
    public void DeleteBindDrag(UnitBase u, string effect)
    {
        if (u.m_dicBindEffects.ContainsKey(effect) )
        {
            EffectNode n = u.m_dicBindEffects[effect];
            // Removes the effect whatever its count.
            n.m_bIsDead = true;
            u.m_dicBindEffects.Remove(effect);
        }
    }

    public void Update()
    {
        if (_EffectList == null || _EffectList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < _EffectList.Count; i++ )
        {
            if (!_EffectList[i].m_bIsDead)
            {
                _EffectList[i].Update();
            }
            else
            {
                // Dead nodes are disposed only here, on the update after they were flagged. i--
                // keeps the next node from being skipped.
                _EffectList[i].Dispose();
                _EffectList.RemoveAt(i);
                i--;
            }
        }
    }

    public void Clear()
    {
        if (_EffectList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < _EffectList.Count; i++ )
        {
            _EffectList[i].Dispose();
        }
        _EffectList.Clear();
    }


    public GameObject OnCreateFlySoul(Player f1, Player f2)
    {
        // The prefab name is "linghun_" followed by f1's role config id.
        GameObject soul = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("linghun_" + f1.m_playerModelData.m_roleCfg.Id);
        if (soul != null)
        {
            Trajory trajory = soul.AddComponent<Trajory>();
            if (trajory != null)
            {
                trajory.m_kStartPos = (f1.position);
                // With no f2, the target is left to Trajory's own value; OnTestEmitSoul sets it
                // afterward and calls Init again.
                if (f2 != null)
                {
                    trajory.m_kTarPos = (f2.position);
                    trajory.m_tarFighter = f2;
                }
                trajory.transform.position = trajory.m_kStartPos;
                trajory.Init();
            }
        }
        return soul;
    }
    /// <summary>
    /// 创建绑定的粒子特效
    /// </summary>
    /// <param name="obj">目标绑定体</param>
    public void OnCreateBindFx(GameObject obj, string name ,bool bBind)
    {
        GameObject boomb = Singleton<GameResMgr>.Instance.GetNpcPrefabByName(name);
        if (boomb == null)
        {
            return;
        }
        // When bound, the prefab follows obj at zero local offset; otherwise it is only placed at
        // obj's current position.
        if (bBind)
        {
            boomb.transform.parent = obj.transform;
            boomb.transform.localPosition = Vector3.zero;
        }
        else
        {
            boomb.transform.position = obj.transform.position;
        }
    }

    public void OnTestEmitSoul()
    {
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
        GameObject soul = OnCreateFlySoul(hero, null);
        if (soul != null)
        {
            Trajory trajory = soul.GetComponent<Trajory>();
            if (trajory != null)
            {
                // The test target lies 10 units in front of the hero.
                trajory.m_kTarPos = (hero.position + hero.transform.forward * 10);
                trajory.Init();
            }
        }
    }
}
