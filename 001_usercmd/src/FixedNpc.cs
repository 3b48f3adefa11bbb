/*
 * A static map object fixed to a grid cell. It gets its position, grid node and collision circle
 * from the cell coordinates in the data model, and takes its model from the pooled unit resources.
 * InitBase must come before LoadModel, because the model is named after the grid node found in
 * InitBase. The unit's uid is the cell's grid index, which matches the grid indices used to look
 * up colliders in NpcMgr.
 */
using UnityEngine;
using LaunchInfo;

/// <summary>
/// 副本固定NPC
/// </summary>
public class FixedNpc : UnitBase, ICollider
{
    public FixedNpc(UnitType type) : base(type)
    {
    }

    // 碰撞圈
    public Circle m_circle { get; set; }
    public FixedNpcDataModel m_fixedNpcDataModel { get; protected set; }
    public GameObject gameObject { get { return _modelContainer; } }
    
    protected override void InitBase()
    {
        base.InitBase();

        // Turned off by default here; Npc turns it back on.
        m_blCanExplode = false;
        // A circle of radius 0.42 around the object. Npc moves its centre to the cell's born
        // position afterwards.
        m_circle = new Circle();
        m_circle.m_fRadius = 0.42f;
        m_circle.m_vec3Center = this.transform.position;
        
        m_bornPosition = Singleton<SceneInterface>.Instance.CellPosToVector3(
            m_fixedNpcDataModel.m_cellX, m_fixedNpcDataModel.m_cellZ);
        m_astarNode = Singleton<SceneInterface>.Instance.GetAStarNode(m_fixedNpcDataModel.m_cellX, m_fixedNpcDataModel.m_cellZ);
    }

    public override void InitData<T>(T arg)
    {
        m_fixedNpcDataModel = arg as FixedNpcDataModel;
        InitBase();
        LoadModel();
    }

    protected override void LoadModel()
    {
        m_resName = m_fixedNpcDataModel.m_npcCfg.WearModelNamename;
        _resModel = Singleton<GameUnitResPool>.Instance.GetUnitRes(m_resName);
        this.gameObject.name = m_astarNode.m_intGridIndex.ToString();
        this._uid = (ulong)m_astarNode.m_intGridIndex;
        AddResModelToContainer(m_fixedNpcDataModel.m_npcCfg.Scale, m_fixedNpcDataModel.m_npcCfg.RotAngle);

        // Passes the new model to CollisionCheckMgr.OnClearCollider once it is in the container.
        CollisionCheckMgr.Instance.OnClearCollider(_resModel);
    }

    public float RotAngle {
        get {
            return m_fixedNpcDataModel.m_npcCfg.RotAngle;
        }
    }
}
