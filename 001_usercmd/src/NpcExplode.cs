/*
 * A timed effect placed at a grid cell. InitBase sets a deadline of m_flAliveTime seconds on the
 * real-time clock. Each Update then checks it, and m_blIsAlive turns false once the time has
 * passed.
 */
using UnityEngine;
using LaunchInfo;

/// <summary>
/// NPC爆炸特效
/// </summary>
public class NpcExplode : UnitBase
{
    private float _fAliveTime;          // 爆炸特效销毁时间

    public NpcExplode(UnitType type) : base(type)
    {
    }

    public NpcExplodeDataModel m_dataModel { get; private set; }

    public override void InitData<T>(T arg)
    {
        m_dataModel = arg as NpcExplodeDataModel;
        InitBase();
        LoadModel();
    }

    protected override void InitBase()
    {
        base.InitBase();
        _fAliveTime = Time.realtimeSinceStartup + m_dataModel.m_flAliveTime;

        m_astarNode = Singleton<SceneInterface>.Instance.GetAStarNode(m_dataModel.m_cellX, m_dataModel.m_cellZ);

        m_bornPosition = Singleton<SceneInterface>.Instance.CellPosToVector3(m_dataModel.m_cellX, m_dataModel.m_cellZ);
    }

    protected override void LoadModel()
    {
        // The resource must be fetched before base.LoadModel runs.
        m_resName = m_dataModel.m_resName;
        _resModel = Singleton<GameUnitResPool>.Instance.GetUnitRes(m_resName);
        base.LoadModel();
    }

    public override void Update()
    {
        base.Update();

        CheckAlive();
    }
    
    /// <summary>
    /// 更新自己的计时周期
    /// </summary>
    void CheckAlive()
    {
        if (m_blIsAlive)
        {
            if (Singleton<SceneInterface>.Instance.CheckTimeout(_fAliveTime))
            {
                m_blIsAlive = false;
            }
        }
    }
}
