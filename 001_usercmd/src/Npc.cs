/*
 * A grid object loaded through the FixedNpc path that can be destroyed. Its uid is the server
 * message id rather than the grid index, and its model is destroyed rather than sent back to the
 * pool.
 */
using UnityEngine;
using LaunchInfo;

/// <summary>
/// 副本动态NPC
/// </summary>
public class Npc : FixedNpc
{
    public NpcDataModel m_npcDataModel { get; private set; }

    GameObject _warnResModel;           // 副本警告

    FrameTick _warnFrameTick;           // 警告计时
    
    public Npc(UnitType type) : base(type)
    {
    }

    public override void InitData<T>(T arg)
    {
        m_npcDataModel = arg as NpcDataModel;
        // Sets the base model too, since FixedNpc's InitBase and LoadModel read
        // m_fixedNpcDataModel.
        m_fixedNpcDataModel = m_npcDataModel;
        InitBase();
        LoadModel();
        
        // Set after InitBase, which turns it off for fixed objects.
        m_blCanExplode = true;
        _uid = m_npcDataModel.m_msgObj.id;
        
        m_circle.m_vec3Center = m_bornPosition;
    }

    protected override void ReturnResToPool()
    {
        if (_resModel != null)
        {
            Object.DestroyImmediate(_resModel);
            _resModel = null;
        }
    }

    protected override void LoadModel()
    {
        base.LoadModel();
        _uid = m_npcDataModel.m_msgObj.id;
    }
}
