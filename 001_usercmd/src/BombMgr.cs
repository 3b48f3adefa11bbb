/*
 * Tracks the bombs, bomb explosions and NPC explosions in a battle, creating them from server
 * messages and driving their per-frame Update and disposal. Bombs are keyed by id in a dictionary.
 * Explosions sit in lists, and a second dictionary holds the most recent bomb explosion per grid
 * cell so a repeat blast in the same cell within 0.1 seconds can be flagged as ignored.
 * OnMsgBombExp turns a live bomb into an explosion and removes it, Update reaps dead units, and
 * OnCheckSelectBombAndPush picks the hero's nearest bomb for bomb-targeting skills.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BombMgr : Singleton<BombMgr>
{
    /// <summary>
    /// Live bombs keyed by unit Uid, reaped in Update once m_blIsAlive is false.
    /// </summary>
    public Dictionary<UInt64, Bomb> _DicBombs;

    /// <summary>
    /// Latest registered explosion per cell, keyed by the packed cell coordinates built in
    /// CreateExplode, used only to detect repeat blasts in one cell.
    /// </summary>
    private Dictionary<UInt64, Explode> _DictExplodes;
    /// <summary>
    /// Owns every bomb explosion for updating and disposal, including ones flagged m_ignoreCurrent
    /// that never enter _DictExplodes.
    /// </summary>
    private List<Explode> _ListExplodes;
    private List<NpcExplode> _ListNPCExplodes;

    public UInt64 m_uOnSelectID;

    public BombMgr()
    {
        _DicBombs = new Dictionary<UInt64, Bomb>();
        _DictExplodes = new Dictionary<ulong, Explode>();
        _ListExplodes = new List<Explode>();
        _ListNPCExplodes = new List<NpcExplode>();
    }

    public void CreateBomb(List<usercmd.MsgBomb> list)
    {
        if (null == list ||
            0 == list.Count)
        {
            return;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            CreateBomb(list[i]);
        }
    }

    public void CreateBomb(usercmd.MsgBomb msg)
    {
        if (null == msg)
        {
            return;
        }

        // A repeated message for a bomb id that is already tracked is ignored, so the same bomb is
        // never created twice.
        if (_DicBombs.ContainsKey((UInt64)msg.id))
        {
            return;
        }

        BombDataModel bombDataModel = new BombDataModel(msg, null);
        Bomb newBomb = Singleton<UnitFactory>.Instance.CreateUnit<Bomb, BombDataModel>(UnitType.Bomb, bombDataModel);
        _DicBombs.Add(newBomb.Uid, newBomb);

        //英雄放炸弹
        if (msg.ownerid == PlayerMgr.HeroIDInRoom)
        {
            // Only the hero's own bombs change the hero's bomb count, which OnMsgBombExp gives
            // back when the bomb explodes.
            Singleton<BattleDataModel>.Instance.DecHeroBombNum(msg.id);
            Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
            if (null != hero)
            {
                // If the hero already overlaps the new bomb's collider when it appears, the bomb
                // is marked with m_firstTouch.
                if(ColliderMath2D.CheckCircleOverlap(hero.m_circle,newBomb.m_collideBox))
                {
                    newBomb.m_firstTouch = true;
                }
            }
        }
    }

    public void CreateExplode(Vector3 pos, uint lastNumTop, uint lastNumBottom, uint lastNumLeft, uint lastNumRight, BombConfig config, float splitTime, uint way)
    {
        ExplodeDataModel exlodeDataModel = new ExplodeDataModel();
        exlodeDataModel.InitData(config, pos, lastNumTop, lastNumBottom, lastNumLeft, lastNumRight, way, splitTime);

        int cellX = 0;
        int cellZ = 0;
        Singleton<SceneInterface>.Instance.GetCell(pos, ref cellX, ref cellZ);

        // Packs cellX into the upper 32 bits and cellZ into the lower 32, e.g. cellX 3 and cellZ 5
        // give 0x0000000300000005.
        UInt64 key = (UInt64)cellX << 32 | (UInt64)cellZ;
        bool bUse = true;
        if (this._DictExplodes.ContainsKey(key) == true) 
        {
            Explode ex = _DictExplodes[key];
            // A blast in a cell whose registered explosion triggered under 0.1 seconds ago is
            // still created and listed, but it is flagged m_ignoreCurrent and does not replace the
            // registered one.
            if (Time.time - ex.m_explodeDataModel.m_triggerTime < 0.1f) 
            {
                exlodeDataModel.m_ignoreCurrent = true;
                bUse = false;
            }
        }

        Explode explode = Singleton<UnitFactory>.Instance.CreateUnit<Explode, ExplodeDataModel>(UnitType.Explode, exlodeDataModel);

        if (bUse)
        {
            // Overwrites any older explosion registered for this cell, so later repeat checks
            // compare against the newest trigger time.
            _DictExplodes[key] = explode;
        }

        _ListExplodes.Add(explode);
    }

    public void CreateNpcExplode(Npc npc)
    {
        if (null == npc )
        {
            return;
        }

        // NPC explosions outside the hero's range are skipped entirely, so no unit is created for
        // them.
        bool result = Singleton<SceneUtils>.Instance.CheckIsInHeroRange(npc.position);
        if (result == false)
        {
            return;
        }

        NpcExplodeDataModel exlodeDataModel = new NpcExplodeDataModel();
        exlodeDataModel.InitData(npc.m_astarNode.m_cellX, npc.m_astarNode.m_cellZ, npc.m_fixedNpcDataModel.m_npcCfg.EffectTime, npc.m_fixedNpcDataModel.m_npcCfg.EffectName);
        NpcExplode newNpcExplode = Singleton<UnitFactory>.Instance.CreateUnit<NpcExplode, NpcExplodeDataModel>(UnitType.NpcExplode, exlodeDataModel);
        _ListNPCExplodes.Add(newNpcExplode);
    }

    public Bomb GetBomb(UInt64 id)
    {
        if (_DicBombs.ContainsKey(id))
        {
            return _DicBombs[id];
        }

        return null;
    }

    public void Clear()
    {
        // Disposes every tracked unit and empties all containers; _DictExplodes is only cleared
        // because its entries are also held in _ListExplodes and disposed there.
        if (null != _DicBombs && _DicBombs.Count > 0)
        {
            foreach (UInt64 key in _DicBombs.Keys)
            {
                _DicBombs[key].Dispose();
            }
            _DicBombs.Clear();
        }
        if (null != _ListExplodes && _ListExplodes.Count > 0)
        {
            for (int i = 0; i < _ListExplodes.Count; i++)
            {
                _ListExplodes[i].Dispose();
            }
            _ListExplodes.Clear();
        }
        if (null != _DictExplodes)
        {
            _DictExplodes.Clear();
        }

        if (null != _ListNPCExplodes && _ListNPCExplodes.Count > 0)
        {
            for (int i = 0; i < _ListNPCExplodes.Count; i++)
            {
                _ListNPCExplodes[i].Dispose();
            }
            _ListNPCExplodes.Clear();
        }
    }

    public void OnMsgBombExp(usercmd.MsgBombExp BombExp)
    {
        if (null == BombExp)
        {
            return;
        }

        if (null == _DicBombs)
        {
            return;
        }

        // Explosion messages for unknown or already removed bombs are ignored.
        if (false == _DicBombs.ContainsKey((UInt64)(BombExp.Id)))
        {
            return;
        }

        Bomb bomb = _DicBombs[(UInt64)(BombExp.Id)];

        BombDataModel bombDataModel = bomb.m_bombDataModel;

        BombConfig bombConfig = bombDataModel.m_bombCfg;
        if (bombDataModel.m_msgBombData.ownerid == PlayerMgr.HeroIDInRoom)
        {
            SoundManager.instance.PlayEffectSound(SoundType.Explode);
            Singleton<BattleDataModel>.Instance.AddHeroBombNum(false, BombExp.Id);
        }
        Vector3 pos = bomb.position;
        
        // The server radius is used for all four directions, giving an even cross-shaped reach.
        CreateExplode(pos, BombExp.radius, BombExp.radius, BombExp.radius, BombExp.radius, bombConfig, 0.05f, 13u);
        bomb.Dispose();
        // The bomb is disposed and then dropped from the dictionary, so a second message with the
        // same id returns early above.
        _DicBombs.Remove((UInt64)BombExp.Id);
    }

    public void Update()
    {
        if (null != _DicBombs && _DicBombs.Count > 0)
        {
            // Iterates over a copy of the keys because removing entries from _DicBombs while
            // enumerating it directly would throw.
            foreach (UInt64 key in new List<UInt64>(_DicBombs.Keys))
            {
                if (_DicBombs[key].m_blIsAlive == true)
                {
                    if (_DicBombs[key].m_blIsLoadFinished == true)
                    {
                        _DicBombs[key].Update();
                    }
                }
                else
                {
                    _DicBombs[key].Dispose();
                    _DicBombs.Remove(key);
                }
            }
        }

        if (null != _ListExplodes && _ListExplodes.Count > 0)
        {
            for (int i = 0; i < _ListExplodes.Count; i++)
            {
                if (_ListExplodes[i].m_blIsAlive == true)
                {
                    // Explosions flagged m_ignoreCurrent update even before loading finishes, so
                    // they still advance toward death and get reaped.
                    if(_ListExplodes[i].m_blIsLoadFinished == true ||
                        _ListExplodes[i].m_explodeDataModel.m_ignoreCurrent == true)
                    {
                        _ListExplodes[i].Update();
                    }
                }
                else
                {
                    int cellX = 0;
                    int cellZ = 0;
                    Singleton<SceneInterface>.Instance.GetCell(_ListExplodes[i].m_bornPosition, ref cellX, ref cellZ);
                    UInt64 key = (UInt64)cellX << 32 | (UInt64)cellZ;             
                    if(null != _DictExplodes)
                    {
                        if(_DictExplodes.ContainsKey(key) == true)
                        {
                            if(null != _DictExplodes[key])
                            {
                                // Removes the cell entry only if it is this same explosion, so a
                                // newer explosion registered in the cell keeps its entry.
                                if((object)_DictExplodes[key] == (object)_ListExplodes[i])
                                {
                                    _DictExplodes.Remove(key);
                                }
                            }
                        }
                    }
                    _ListExplodes[i].Dispose();
                    _ListExplodes.RemoveAt(i);
                    // Steps back after RemoveAt so the element that shifted into slot i is not
                    // skipped.
                    i--;
                }
            }
        }

        if (null != _ListNPCExplodes && _ListNPCExplodes.Count > 0)
        {
            for (int i = 0; i < _ListNPCExplodes.Count; i++)
            {
                if (_ListNPCExplodes[i].m_blIsAlive == true)
                {
                    if (_ListNPCExplodes[i].m_blIsLoadFinished == true)
                    {
                        _ListNPCExplodes[i].Update();
                    }
                }
                else
                {
                    _ListNPCExplodes[i].Dispose();
                    _ListNPCExplodes.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 when the skill does not target bombs or no bomb qualifies. Skill 1007 searches a
    /// 0.5 radius inside a 90 degree cone in front of the hero, and any other bomb skill searches a
    /// 0.8 radius in every direction.
    /// </summary>
    public UInt64 OnCheckSelectBombAndPush(SkillConfig cfg)
    {
        UInt64 BombID = 0;
        if (null == cfg)
        {
            return BombID;
        }

        if (cfg.SkillTargetType != (int)SkillTargetType.SkillTargetTypeBomb)
        {
            return BombID;
        }

        bool bUseAngle = false;
        float angle = 90.0f;
        float radius = 0.8f;
        if(cfg.Id == 1007)
        {
            bUseAngle = true;
            radius = 0.5f;
        }

        Bomb ret = OnSelectBombInPush(angle,radius,bUseAngle);
        if(null != ret)
        {
            BombID = ret.Uid;
        }
        return BombID;
    }

    private Bomb OnSelectBombInPush(float angle,float radius,bool bUseAngle)
    {
        if(null == _DicBombs || _DicBombs.Count <= 0)
        {
            return null;
        }

        // Requires the hero to exist, since its circle, forward and position are read for every
        // bomb.
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;
        List<Bomb> listTemp = new List<Bomb>();
        foreach (Bomb bomb in _DicBombs.Values)
        {
            if (MathInterface.Instance.IsInRangeCircleMin(hero.m_circle, bomb.m_circle, radius) == true) 
            {
                if(bUseAngle == true)
                {
                    if (MathInterface.Instance.IsInAngleForward(angle, hero.forward, hero.position, bomb.m_circle) == true)
                    {
                        listTemp.Add(bomb);
                    } 
                }
                else
                {
                    listTemp.Add(bomb);    
                }
            }
        }

        // Picks the nearest candidate by keying bombs on their distance to the hero and sorting
        // the distances ascending. Bombs at exactly equal distance keep only the first one seen,
        // e.g. distances 0.6, 0.3, 0.3 select the first bomb at 0.3.
        Dictionary<float, Bomb> dictTemp = new Dictionary<float, Bomb>();
        List<float> listValue = new List<float>();
        foreach (Bomb bomb in listTemp) 
        {
            float disV2 = Vector3.Distance(hero.m_circle.m_vec3Center, bomb.m_circle.m_vec3Center);

            if (dictTemp.ContainsKey(disV2) == false) 
            {
                dictTemp.Add(disV2, bomb);
                listValue.Add(disV2);
            }
        }

        listValue.Sort();

        if(listValue.Count > 0)
        {
            if (dictTemp.ContainsKey(listValue[0]) == true) 
            {
                Bomb selectBomb = dictTemp[listValue[0]];
                return selectBomb;
            }
        }

        return null;
    }
}
