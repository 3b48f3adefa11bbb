/*
 * Puts the NPC warning effect on the grid cell given by the nested data model. This class sets no
 * lifetime, so removing the effect is left to its owner.
 */
using UnityEngine;

public class NpcWarning : UnitBase
{

    public NpcWarning(UnitType type) : base(type)
    {
    }

    public NpcWarningDataModel m_dataModel { get; private set; }

    public override void InitData<T>(T arg)
    {
        m_dataModel = arg as NpcWarningDataModel;
        InitBase();
        LoadModel();
    }

    protected override void InitBase()
    {
        base.InitBase();
        m_bornPosition = Singleton<SceneInterface>.Instance.CellPosToVector3(m_dataModel.m_dataModel.cellx, m_dataModel.m_dataModel.cellz);
    }

    protected override void LoadModel()
    {
        m_resName = EffectName.Npc_Tips;
        _resModel = Singleton<GameUnitResPool>.Instance.GetUnitRes(m_resName);
        base.LoadModel();
    }
}
