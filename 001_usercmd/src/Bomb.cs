/*
 * Models a bomb placed on the grid: it turns the server position into a world position and grid
 * node, picks a model by team, and lays pooled warning tiles along the four blast arms. InitData
 * runs InitBase, then LoadModel, then builds a 0.5-radius circle and a 1×1 collision square with
 * four edge planes around the birth position. Warning tiles are kept in _warningBoxList and go
 * back to the pool when a bullet is bound or the resource is released. Update lays them again once
 * the bound bullet is gone, and keeps the circle, square and planes following the current
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bomb : UnitBase
{
    /// <summary>
    /// Collision circle centred on the bomb; Update keeps its centre in step with position.
    /// </summary>
    public Circle m_circle;
    public Rectangle m_collideBox;
	/// <summary>
	/// Four edge planes of m_collideBox, rebuilt by CreateBox whenever the centre moves.
	/// </summary>
	public List<ColliderPlane> m_listTotalPlanes;
    
    public Bomb(UnitType type) : base(type)
    {
        m_firstTouch = false;
    }

    public BombDataModel m_bombDataModel { get; private set; }

    public bool m_firstTouch { get; set; }
    private Vector3 _warningBoxPosHelp;

    /// <summary>
    /// Pool key used both to fetch and to return the warning tiles.
    /// </summary>
    private string waringBoxName = "p_fx_tishibox";
    private List<GameObject> _warningBoxList = new List<GameObject>();

    public override void InitData<T>(T arg)
    {
        m_bombDataModel = arg as BombDataModel;

        // InitBase must run before LoadModel: LoadModel ends in CreateExplodeWarning, which
        // offsets every tile check from m_bornPosition.
        InitBase();
        LoadModel();

		m_circle = new Circle();
        m_circle.m_vec3Center = m_bornPosition;
		// A 0.5 radius makes the circle touch the edges of the 1×1 square CreateBox builds around
		// the same centre.
		m_circle.m_fRadius = 0.5f;

		m_collideBox = new Rectangle();

		m_listTotalPlanes = new List<ColliderPlane>();

        CreateBox();

    }

    private void AddTishibox(Transform bbox, Transform parent, Vector3 pos)
    {
        bbox.parent = parent;
		bbox.position = pos;
		bbox.localScale = Vector3.one;
		bbox.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// Classifies the cell at m_bornPosition + pos: 2 when it can be passed (no npc, or a
    /// pass-through npc), 1 when a blocking npc is destructible, 0 when it is indestructible or the
    /// position has no grid node. The parent argument is not read.
    /// </summary>
    private int CheckCanShow(Transform parent, Vector3 pos)
    {
        Vector3 tempVec3 = m_bornPosition + pos;
        AStarNode node = SceneInterface.Instance.GetAStarNode(tempVec3);
        if (node != null)
        {
            FixedNpc npc = NpcMgr.Instance.GetCollideNpc(node.m_intGridIndex);
            bool canThough = true;
            bool canDestroy = false;
            if (npc != null && npc.m_fixedNpcDataModel != null)
            {
                canThough = npc.m_fixedNpcDataModel.IsThrough;
                canDestroy = (npc.m_fixedNpcDataModel.m_npcCfg.Destroy != (int)NpcConfig.NpcType.UnDestroyNpc);
            }
            if (canThough)
            {
                return 2;
            }
            if (canDestroy)
            {
                //可破坏
                return 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// True only when the cell holds an npc with data that is pass-through; an empty cell or a
    /// missing node gives false, unlike CheckCanShow.
    /// </summary>
    private bool CheckCanShow1(Transform parent, Vector3 pos)
    {
        Vector3 tempVec3 = m_bornPosition + pos;
        AStarNode node = SceneInterface.Instance.GetAStarNode(tempVec3);
        if (node == null)
        {
            return false;
        }
        FixedNpc npc = NpcMgr.Instance.GetCollideNpc(node.m_intGridIndex);
        return npc != null && npc.m_fixedNpcDataModel != null && npc.m_fixedNpcDataModel.IsThrough;
    }

    /// <summary>
    /// The normal is Cross(up, p2 - p1): for p1 = (0,0,0), p2 = (1,0,0) it is (0,0,-1), so with the
    /// corners walked as in CreateBox every normal faces out of the square.
    /// </summary>
    private ColliderPlane CreatePlane(Vector3 p1, Vector3 p2)
    {
        ColliderPlane plane = new ColliderPlane();
        Vector3 p3 = p1 + Vector3.up;
        plane._vecNormal = Vector3.Cross(p3 - p1, p2 - p1).normalized;
        plane._vec_0 = p1;
        plane._vec_1 = p2;
        return plane;
    }

    public void ResetAnim()
    {
        _resModel.SetActive(false);
        _resModel.SetActive(true);
    }

    private void CreateBox()
    {
        // The rect holds x and z: a centre of (3, 0.05, 4) gives x 2.5–3.5 and z 3.5–4.5. The
        // corners sit at height 0 and run p1 (min x, min z) → p2 → p3 (max x, max z) → p4.
        m_collideBox.m_vec3Center = m_circle.m_vec3Center;
        m_collideBox.m_rect.x = m_circle.m_vec3Center.x - 0.5f;
        m_collideBox.m_rect.y = m_circle.m_vec3Center.z - 0.5f;
		m_collideBox.m_rect.width = 1;
		m_collideBox.m_rect.height = 1;

		Vector3 p1 = new Vector3(m_collideBox.m_rect.x, 0, m_collideBox.m_rect.y);
		Vector3 p2 = new Vector3(m_collideBox.m_rect.x + m_collideBox.m_rect.width, 0, m_collideBox.m_rect.y);
		Vector3 p3 = new Vector3(m_collideBox.m_rect.x + m_collideBox.m_rect.width, 0, m_collideBox.m_rect.y + m_collideBox.m_rect.height);
		Vector3 p4 = new Vector3(m_collideBox.m_rect.x, 0, m_collideBox.m_rect.y + m_collideBox.m_rect.height);

        // Cleared first so repeated calls from Update keep exactly four planes.
        m_listTotalPlanes.Clear();
		m_listTotalPlanes.Add(CreatePlane(p1, p2));
		m_listTotalPlanes.Add(CreatePlane(p2, p3));
		m_listTotalPlanes.Add(CreatePlane(p3, p4));
		m_listTotalPlanes.Add(CreatePlane(p4, p1));
    }

    /// <summary>
    /// 创建指示爆炸范围
    /// </summary>
    private void CreateExplodeWarning()
    {
        // Only players at or below the configured level see tiles. One goes on the bomb's own
        // cell, then each arm steps out up to the blast radius and stops at the first cell
        // CreateWarningBox rejects; radius 2 on open ground gives 1 + 4 × 2 = 9 tiles.
        if (PlayerHandle.Instance.level <= GradesConfig.warningLevel)
        {
            _warningBoxPosHelp = new Vector3();
            CreateWarningBox(0, 0);
            for (int i = 1; i <= this.m_bombDataModel.m_msgBombData.radius; i++)
            {
                if (!CreateWarningBox(-i, 0))
                {
                    break;
                }
            }
            for (int i = 1; i <= this.m_bombDataModel.m_msgBombData.radius; i++)
            {
                if (!CreateWarningBox(i, 0))
                {
                    break;
                }
            }
            for (int i = 1; i <= this.m_bombDataModel.m_msgBombData.radius; i++)
            {
                if (!CreateWarningBox(0, -i))
                {
                    break;
                }
            }
            for (int i = 1; i <= this.m_bombDataModel.m_msgBombData.radius; i++)
            {
                if (!CreateWarningBox(0, i))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Places a tile at cell offset (xPos, zPos) in _transform's local space, 0.01 above the
    /// ground, and returns whether the arm may continue.
    /// </summary>
    private bool CreateWarningBox(int xPos, int zPos)
    {
        _warningBoxPosHelp.Set(xPos, 0.01f, zPos);
        // Needed because GetAStarNode clamps outside positions onto edge cells; outside the map
        // the arm ends with no tile.
        if (!SceneInterface.Instance.CheckPosInMap(_warningBoxPosHelp + m_bornPosition))
        {
            return false;
        }
        AStarNode node = SceneInterface.Instance.GetAStarNode(_warningBoxPosHelp + m_bornPosition);
        if (node != null)
        {
            FixedNpc npc = NpcMgr.Instance.GetCollideNpc(node.m_intGridIndex);
            // Despite its name, hasObstacle holds IsThrough and stays true when the cell has no
            // npc, so true means the blast passes this cell.
            bool hasObstacle = true;
            bool isDestroy = false;
            if (npc != null && npc.m_fixedNpcDataModel != null)
            {
                hasObstacle = npc.m_fixedNpcDataModel.IsThrough;
                isDestroy = (npc.m_fixedNpcDataModel.m_npcCfg.Destroy != (int)NpcConfig.NpcType.UnDestroyNpc);
            }
            // A blocking npc ends the arm: a destructible one still gets a tile, an indestructible
            // one does not.
            if (!hasObstacle)
            {
                if (isDestroy)
                {
					var box = GameUnitResPool.Instance.GetUnitRes(waringBoxName);
                    _warningBoxList.Add(box);
                    box.transform.SetParent(_transform);
                    box.transform.localPosition = this._warningBoxPosHelp;
                }
                return false;
            }
            else
            {
				var box = GameUnitResPool.Instance.GetUnitRes(waringBoxName);
				_warningBoxList.Add(box);
				box.transform.SetParent(_transform);
                box.transform.localPosition = this._warningBoxPosHelp;
            }
        }
        // Also reached when the node is null, which continues the arm without a tile.
        return true;
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    protected override void InitBase()
    {
        base.InitBase();
        // GetCell clamps into the grid, so for a position outside the map m_astarNode is an edge
        // cell.
        m_bornPosition = SceneInterface.Instance.ServerToClientPos(m_bombDataModel.m_msgBombData.Realposx, m_bombDataModel.m_msgBombData.Realposz);
        int x = 0;
        int z = 0;
        SceneInterface.Instance.GetCell(m_bornPosition, ref x, ref z);
        m_astarNode = SceneInterface.Instance.GetAStarNode(x, z);
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    protected override void LoadModel()
    {
        // A missing owner counts as an enemy and gets OtherResModel; the place sound plays only
        // for the local hero's own bombs.
        var player = PlayerMgr.Instance.GetPlayer(m_bombDataModel.m_msgBombData.ownerid);
        if (player != null && player.IsSameTeamWithHero())
        {
            m_resName = m_bombDataModel.m_bombCfg.SelfResModel;
            if (m_bombDataModel.m_msgBombData.ownerid == PlayerMgr.HeroIDInRoom) {
                SoundManager.instance.PlayEffectSound(SoundType.Put);
            }
        }
        else m_resName = m_bombDataModel.m_bombCfg.OtherResModel;
        this._resModel = GameUnitResPool.Instance.GetUnitRes(m_resName);
        this._uid = this.m_bombDataModel.m_msgBombData.id;
        AddResModelToContainer(1f, 1f);
        CreateExplodeWarning();
    }

    public override void Update()
    {
        // OnSetbullet returned the tiles; when UpdateBindBullet clears the binding in this frame,
        // the tiles are laid again from m_bornPosition.
        if (this.m_bindBullet != null)
        {
            UpdateBindBullet();
            if (m_bindBullet == null)
            {
                CreateExplodeWarning();
            }
        }


        if (m_circle != null)
        {
			// The square and planes are rebuilt only when the position changed.
			if (!m_circle.m_vec3Center.Equals(this.position)) {
				m_circle.m_vec3Center = this.position;
				CreateBox();
			}
            m_circle.m_vec3Center = this.position;
        }
    }

    public override void OnSetbullet(Bullet bullet)
    {
        base.OnSetbullet(bullet);
        ReturnWarningBoxToPool();
    }
    protected override void ReturnResToPool()
    {
        base.ReturnResToPool();
        ReturnWarningBoxToPool();
    }
    /// <summary>
    /// Clearing after returning every tile keeps a later call, such as ReturnResToPool after
    /// OnSetbullet, from returning the same objects twice.
    /// </summary>
    private void ReturnWarningBoxToPool()
    {
        int count = this._warningBoxList.Count;
		for (int i = 0; i < count; i++) {
			GameUnitResPool.Instance.ReturnUnitRes(waringBoxName, _warningBoxList[i]);
		}
        this._warningBoxList.Clear();
    }
}
