/*
 * Builds and tracks the scene hierarchy. InitScene creates a SceneParent under the existing
 * "GameOnly" object with one root per unit category, a resource-pool root moved away from the map,
 * and a shadow plane mesh sized to the map grid. AddUnit parents each new unit under the root for
 * its type, so InitScene should run before units are created. ClearSceneData drops the root
 * references and destroys the shadow plane. The class also offers an 8-unit hero range test and
 * direction vectors for way codes.
 */
using UnityEngine;
using System;

/// <summary>
/// 场景工具类(获取父节点 及 初始化检测节点Prefab)
/// </summary>
public class SceneUtils : Singleton <SceneUtils>
{
	// 4方向 、 无
	private Vector3[] WayDirections = { Vector3.zero, new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };

	public Transform m_fixedNpcRootTransform {get;private set;}
	public Transform m_npcRootTransform {get;private set;}
	public Transform m_playerRootTransform {get;private set;}
	public Transform m_otherRootTransform {get;private set;}
	public Transform m_resPoolRootTransform {get;private set;}

	public GameObject m_boxShadow{get;private set;}

	public void AddUnit(UnitBase unit)
	{

		Transform root;
		// Player and Hero share one root. Any type without its own case, such as props, bombs or
		// explosions, goes under OtherRoot.
		switch (unit.Type)
		{
			case UnitType.FixedNpc:
				root = m_fixedNpcRootTransform;
				break;
			case UnitType.Player:
			case UnitType.Hero:
				root = m_playerRootTransform;
				break;
			case UnitType.Npc:
				root = m_npcRootTransform;
				break;
			default:
				root = m_otherRootTransform;
				break;
		}
		
		// The unit is moved to its birth position after it has been parented.
		unit.transform.parent = root;
		unit.position = unit.m_bornPosition;
	}

	public void InitScene()
	{
		InitRootTransform();
	}

	private void InitRootTransform()
	{
		// "GameOnly" must already exist in the scene, or go.transform throws a
		// NullReferenceException.
		GameObject go = GameObject.Find("GameOnly");
		GameObject sceneParent = new GameObject("SceneParent");
		sceneParent.transform.parent = go.transform;
		Transform sceneParentTransform = sceneParent.transform;

		m_fixedNpcRootTransform = CreateUnitRoot("FixedNpcRoot", sceneParentTransform);
		m_npcRootTransform = CreateUnitRoot("NpcRoot", sceneParentTransform);
		m_playerRootTransform = CreateUnitRoot("PlayerRoot", sceneParentTransform);
		m_otherRootTransform = CreateUnitRoot("OtherRoot", sceneParentTransform);
		m_resPoolRootTransform = CreateUnitRoot("ResPoolRoot", sceneParentTransform);
		// 对象池的根节点需要放在地图外,方式显示对象池的所有对象 in battle Map
		m_resPoolRootTransform.transform.position = new Vector3 ( -100, -100, -100 );

		// Column and row counts come from SceneInterface, so InitAStarData must have run first.
		int col = SceneInterface.Instance.GetMapCol();
		int row = SceneInterface.Instance.GetMapRow();

		m_boxShadow = createBoxShadowPlane(col, row);
		m_boxShadow.name = "boxShadow";
		m_boxShadow.transform.parent = sceneParentTransform;
		// The plane's mesh spans +x and -z from its origin. Shifting the origin half a cell from
		// cell (0,0)'s position and raising it to y 0.03 lines it up on top of the grid.
		Vector3 pos = SceneInterface.Instance.CellPosToVector3(0, 0);
		pos.x -= 0.5f;
		pos.y = 0.03f;
		pos.z += 0.5f;
		m_boxShadow.transform.position = pos;
		m_boxShadow.AddComponent<BoxShadowCaculation> ();
		
	}

	/// <summary>
	/// 静态模型整合优化
	/// </summary>
	public void CombineFixNpcRoot()
	{
		// Static batching is applied to the fixed NPC subtree. It is skipped before InitScene or
		// after ClearSceneData.
		if(null != m_fixedNpcRootTransform)
			StaticBatchingUtility.Combine(m_fixedNpcRootTransform.gameObject);
	}

	private Transform CreateUnitRoot(string rootName, Transform rootParent)
	{
		GameObject go = new GameObject(rootName);
		go.transform.parent = rootParent;
		
		return go.transform;
	}

	/// <summary>
	/// 清理场景内容
	/// </summary>
	public void ClearSceneData()
	{
		// Only references are dropped here. The shadow plane is the only object this method
		// destroys.
		m_fixedNpcRootTransform = null;
		m_npcRootTransform = null;
		m_playerRootTransform = null;
		m_otherRootTransform = null;
		m_resPoolRootTransform = null;
		if(m_boxShadow) {
			GameObject.Destroy(m_boxShadow);
			m_boxShadow = null;
		}
	}

	/// <summary>
	/// 检测位置是否在英雄的视野范围内
	/// </summary>
	/// <returns><c>true</c> if this instance is in hero range the specified pos; otherwise, <c>false</c>.</returns>
	/// <param name="pos">Position.</param>
	public bool CheckIsInHeroRange(Vector3 pos)
	{
		Hero hero = PlayerMgr.Instance.m_hero;

		if(null == hero)
			return false;

		float distance = Vector3.Distance(pos, hero.position);
		// The test is strictly below 8 world units. It is false when there is no hero, which
		// includes watching mode after the hero was removed.
		return distance < 8f;
	}

	public Vector3 GetWayDirection( uint way )
	{
		// Way 0 is no movement; 1 to 4 are -x, +x, +z and -z. Any way above 4 throws
		// IndexOutOfRangeException.
		return WayDirections[ way ];
	}





	#region 生成阴影平面
	/// <summary>
	/// Builds a flat grid mesh with col by row cells, each one world unit wide. Vertex positions
	/// reduce to (xCount, 0, zCount - row), so the plane spans x from 0 to col and z from -row to 0
	/// around its origin.
	/// </summary>
	private GameObject createBoxShadowPlane(int col, int row) {
		float blockWidth = col;
		float blockHeight = row;
		int numXVert = col;
		int numZVert = row;
		GameObject obj = new GameObject();
		obj.name = "Plane";
		obj.transform.position = Vector3.zero;
		
		Vector2 zero = new Vector2(-blockWidth / 2, blockHeight / 2);
		MeshFilter filter = obj.AddComponent(typeof(MeshFilter)) as MeshFilter;
		MeshRenderer mr = obj.AddComponent<MeshRenderer>();
		// A prefab instance is created only to borrow its shared material and is destroyed right
		// after.
		GameObject temp = GameResMgr.Instance.GetNpcPrefabByName("boxShadow", false);
		mr.sharedMaterial = temp.GetComponent<MeshRenderer>().sharedMaterial;
		GameObject.Destroy(temp);
		Mesh m = new Mesh();
		m.name = obj.name;
		// Each cell gets its own four vertices, not shared with its neighbours, giving 2*col by
		// 2*row vertices.
		int hCount2 = numXVert * 2;
		int vCount2 = numZVert * 2;
		int numTriangles = numXVert * numZVert * 6;
		int numVertices = hCount2 * vCount2;
		Vector3[] vertices = new Vector3[numVertices];
		Vector2[] uvs = new Vector2[numVertices];
		int[] triangles = new int[numTriangles];
		Vector4[] tangents = new Vector4[numVertices];
		Vector4 _tangent = new Vector4(1.0F, 0.0F, 0.0F, -1.0F);
		int index = 0;
		float uvFactorX = 1.0f / numXVert;
		float uvFactorY = 1.0f / numZVert;
		float scaleX = blockWidth / numXVert;
		float scaleY = blockHeight / numZVert;
		int xCount, zCount;
		for (var z = 0; z < vCount2; z++) {
			zCount = z;
			if (z / 2 >= 1)
			{
				zCount = z / 2 + z % 2;
			}
			for (var x = 0; x < hCount2; x++)
			{
				xCount = x;
				if (x / 2 >= 1)
				{
					// Example: x = 0,1,2,3,4,5 gives xCount 0,1,1,2,2,3. So cell i uses vertex
					// columns 2i and 2i+1, which lie at grid lines i and i+1.
					xCount = x / 2 + x % 2;
				}
				vertices[index] = new Vector3(xCount * scaleX - blockWidth / 2 - zero.x, 0, zCount * scaleY - blockHeight / 2 - zero.y);		
				tangents[index] = _tangent;
				// UVs run from 0 to 1 across the whole map, not per cell.
				uvs[index++] = new Vector2(xCount * uvFactorX, zCount * uvFactorY);
			}
		}
		
		index = 0;
		for (var z = 0; z < numZVert; z++) {
			zCount = z;
			zCount = z * 2;
			for (var x = 0; x < numXVert; x++) {
				xCount = x;
				xCount = x * 2;
				
				// Two triangles per cell, six indices each. Example: for cell x=1, z=0 with col 2,
				// hCount2 is 4, and the first triangle is vertices 2, 6 and 3.
				triangles[index] = (zCount* hCount2) + xCount;
				triangles[index + 1] = ((zCount+1) * hCount2) + xCount;
				triangles[index + 2] = (zCount * hCount2) + xCount + 1;
				
				triangles[index + 3] = ((zCount+1) * hCount2) + xCount;
				triangles[index + 4] = ((zCount+1) * hCount2) + xCount + 1;
				triangles[index + 5] = (zCount* hCount2) + xCount+ 1;
				
				index += 6;
			}
		}
		m.vertices = vertices;
		m.uv = uvs;
		m.triangles = triangles;
		m.tangents = tangents;
		m.RecalculateNormals();
		filter.sharedMesh = m;
		// Bounds are recalculated after the mesh is assigned, from the final vertices.
		m.RecalculateBounds();
		return obj;
	}

	#endregion
}
