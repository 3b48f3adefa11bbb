/*
 * Runs the battle scene lifecycle. InitScene loads a map's grid data and then sets up pathfinding,
 * scene roots, fixed NPCs, collision, sound, bullets and the material cache in that order; the
 * scene roots need the grid's size, and the fixed NPCs need the roots. Update ticks server
 * movement, players, bombs and bullets each frame. Clear tears these down. The manager also owns
 * the scene props keyed by item id, and it applies the hero's pickup effects when a removal names
 * the hero as the eater.
 */
using UnityEngine;
using System.Collections.Generic;
using usercmd;

// 场景管理
public class SceneMgr : Singleton<SceneMgr>
{
	// 记录场景道具
	private Dictionary<ulong, Prop> _dictProp;
	// 地图格子数据
	public MapGridData gridData;
	// 地图最大坐标
	public Vector3 MapMaxPos;

	public SceneMgr ()
	{
		_dictProp = new Dictionary<ulong, Prop>( );
	}

	#region 创建或移除场景道具
	/// <summary>
	/// 创建场景道具
	/// </summary>
	public void CreateProp( List< MsgSceneItem > lst )
	{
		if ( lst == null || lst.Count == 0 )
		{
			return;
		}
		foreach ( MsgSceneItem m in lst )
		{
			CreateProp( m );
		}
	}
	/// <summary>
	/// 创建场景道具
	/// </summary>
	public void CreateProp( MsgSceneItem value )
	{
		if ( value == null )
		{
			return;
		}

		// When an id repeats, the older prop is disposed and the newer data wins.
		if ( _dictProp.ContainsKey( value.id ) )
		{
			// 暂时使用后面创建的数据，前面的道具对象销毁
			_dictProp[ value.id ].Dispose( );
			_dictProp.Remove( value.id );
		}

		PropDataModel data = new PropDataModel( value );
		Prop instance = UnitFactory.Instance.CreateUnit< Prop, PropDataModel >( UnitType.Prop, data );
		// The prop is stored under instance.Uid, while the lookups use the message id. The two
		// must be equal for later replacement or removal to find it.
		_dictProp.Add( instance.Uid, instance );
	}
	public void RemoveProp( List< SItemDelInfo > items )
	{
		if ( items == null || items.Count == 0 )
		{
			return;
		}
		Prop prop;
		foreach ( SItemDelInfo item in items )
		{
			if ( !_dictProp.ContainsKey( item.id ) )
			{
				Debuger.LogWarning( "[SceneMgr.RemoveProp() => 删除场景道具，ID：" + item.id.ToString( ) + "未找到...]" );
			}
			else
			{
				prop = _dictProp[ item.id ];
				// Only the hero's pickups change battle stats. Props eaten by others are simply
				// disposed.
				if ( item.eater == PlayerMgr.HeroIDInRoom )
				{
					// 是英雄就计算增加的道具
					int propType = prop.m_propDataModel.m_propCfg.EffectType;
					bool blIsEat = true;
					if ( propType == 1 )
					{
						BattleDataModel.Instance.AddHeroBombNum( true );
					}
					else if ( propType == 2 )
					{
						BattleDataModel.Instance.AddPowerNum( );
					}
				 	else if ( propType == 4 )
					{
						BattleDataModel.Instance.AddSpeedNum( );
					}
					else if ( propType == 5 )
					{
						blIsEat = true;
					}
					else if ( propType == 8 )
					{
						BattleDataModel.Instance.EatHuDun( );
					}
					else if ( propType == 7 )
					{
						BattleDataModel.Instance.EatJiaoShui() ;
					}
					else if ( propType == 6 )
					{
						BattleDataModel.Instance.EatKuangbao();
					}
					else if ( propType == 9 )
					{
						BattleDataModel.Instance.EatYLXianJing();
					}
					else
					{
						// Any unlisted type, such as 3, is removed silently with no sound.
						blIsEat = false;
					}
					if ( blIsEat )
					{
						SoundManager.instance.PlayEffectSound( SoundType.Buff );
					}
				}

				prop.Dispose( );
				_dictProp.Remove( item.id );
			}
		}
	}
	#endregion

	#region 公共方法

	/// <summary>
	/// 初始化场景 加载地图数据 初始化s.....
	/// </summary>
	public void InitScene(uint mapID)
	{
		// 地图坐标映射素材
		gridData = SceneGridCfgMgr.Instance.GetSceneGridDataByMapID(mapID);

		// A* 寻径数据初始化
		SceneInterface.Instance.InitAStarData(gridData);

		// 场景工具类 初始化父节点 检测节点
		SceneUtils.Instance.InitScene();

		// 创建固定NPC对象
		NpcMgr.Instance.CreateFixedNpc(gridData);

		// 碰撞初始化
		CollisionCheckMgr.Instance.Init();
		// 声音初始化，播放背景声音
		SoundManager.instance.PlayBack( SoundType.Bk );
		// 初始化子弹生成器
		BulletMgr.Instance.Init();
		MaterialCacheMgr.Instance.Init();
		// MapMaxPos is the world position of cell (cols+1, rows+1), one cell beyond the grid's far
		// corner. Example: a 15x13 grid uses cell (16, 14).
		MapMaxPos = SceneInterface.Instance.CellPosToVector3(SceneMgr.Instance.gridData.m_cols + 1,SceneMgr.Instance.gridData.m_rows + 1);
	}


	#endregion

	/// <summary>
	/// 每帧更新
	/// </summary>
	public void Update()
	{
		// 服务器数据走位偏移整改
		SrvMoveMgr.Instance.Update();

		// 玩家更新移动
		PlayerMgr.Instance.Update();
		 
		// 炸弹更新
		BombMgr.Instance.Update();

		// 子弹more
		BulletMgr.Instance.Update();
	}

	// 角色退出游戏 清理游戏资源
	public void Clear()
	{
		// 清理玩家
		PlayerMgr.Instance.Clear();

		// 清理NPC
		NpcMgr.Instance.Clear();

		// 清理场景道具
		foreach ( Prop prop in _dictProp.Values )
		{
			// Every prop is disposed before the dictionary is emptied.
			prop.Dispose( );
		}
		_dictProp.Clear( );

		// 场景工具、配置数据
		SceneUtils.Instance.ClearSceneData();

		// 炸弹数据
		BombMgr.Instance.Clear();
		// 清理子弹、机枪、激光
		BulletMgr.Instance.Destroy();
		// 清理场景 声音
		SoundManager.instance.PlayBack( SoundType.None );

		// 清理游戏对象池
		GameUnitResPool.Instance.ClearAllUnitRes();

		// 清理游戏刚开始保留的数据
		BattleDataModel.Instance.Clear();
	}

}
