/*
 * Tracks the box and NPC units of a battle map in four dictionaries. Fixed obstacles are built
 * from grid data, server NPCs are keyed by uid, warning markers are keyed by grid cell index, and
 * a cell-index map of blocking units is used for collision lookups. All units come from
 * UnitFactory. Creating or killing NPCs dispatches Box_Added or Box_Removed battle events. When a
 * server NPC appears on a cell, that cell's warning marker is removed. Clear disposes every unit
 * and empties all maps before the next map is loaded.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using usercmd;

public class NpcMgr : Singleton<NpcMgr> {

	
	/// <summary>
	/// Keyed by each unit's Uid. These are the UnDestroy cells of the map grid.
	/// </summary>
	private Dictionary<UInt64,FixedNpc> _dictFixedNpc;
	private Dictionary<UInt64,Npc> _dictSvrNpc;
	/// <summary>
	/// Keyed by A* grid index and shared by fixed and server NPCs. The first unit registered at a
	/// cell keeps the slot.
	/// </summary>
	private Dictionary<int,FixedNpc> _dictCollideNpc;	// 表示有碰撞的对象列表
	private Dictionary<int,NpcWarning> _dictNpcWarn;	// 表示地图未生成的箱子对象列表

	public NpcMgr()
	{
		_dictFixedNpc = new Dictionary<UInt64,FixedNpc>();
		_dictSvrNpc = new Dictionary<UInt64,Npc>();
		_dictCollideNpc =  new Dictionary<int,FixedNpc>();
		_dictNpcWarn =  new Dictionary<int,NpcWarning>();
	}

	public Dictionary<UInt64,FixedNpc> GetFixedNpc()
	{
		return _dictFixedNpc;
	}

	public Dictionary<UInt64,Npc> GetSvrNpc()
	{
		return _dictSvrNpc;
	}

	public void CreateNpcWarn(MsgWillAddCellObj value)
	{
		if(null == value || null == value.objs || value.objs.Count == 0)
			return;
		
		int count = value.objs.Count;
		NpcWarningDataModel tempNpcDataModel;
		NpcWarning instNpc;
		int index;
		
		for(int i=0;i<count;i++)
		{
			// The duplicate check uses the index derived from the cell coordinates, so a second
			// warning for an occupied cell is logged and dropped.
			index = SceneInterface.Instance.GetIndex( value.objs[i].cellx,value.objs[i].cellz);
			
			if(_dictNpcWarn.ContainsKey(index))
			{
				Debuger.LogWarning("[NpcMgr.CreateNpcWarn() => 创建箱子警示，位置:" + index + "已经有对象了!!!!]");
				continue;
			}
			
			tempNpcDataModel = new NpcWarningDataModel(value.objs[i]);

			instNpc = UnitFactory.Instance.CreateUnit<NpcWarning,NpcWarningDataModel>(UnitType.NpcWarning,tempNpcDataModel);
			// The entry is stored under the data model's m_index, but RemoveNpcWarn looks it up
			// with GetIndex(cellx, cellz). The two must give the same number, or the marker is
			// never removed.
			_dictNpcWarn.Add(tempNpcDataModel.m_index,instNpc);

		}
	}

	public void RemoveNpcWarn(int cellx,int cellz)
	{
		int index = SceneInterface.Instance.GetIndex(cellx,cellz);
		if(!_dictNpcWarn.ContainsKey(index))
			return ;
		
		// The marker is disposed before its entry is dropped.
		_dictNpcWarn[index].Dispose();
		_dictNpcWarn.Remove(index);
	}

	public void CreateFixedNpc(MapGridData value)
	{
		// value must not be null. Only cells whose type is UnDestroy become fixed NPCs; every
		// other cell type is skipped.
		int count = value.m_gridCellList.Count;

		GridCellData tempGridData;
		FixedNpcDataModel data;
		FixedNpc inst;
		for(int i=0;i<count;i++)
		{

			tempGridData = value.m_gridCellList[i];
			if(tempGridData.m_cellType != GridCellData.GridCellType.UnDestroy)
				continue;

			data = new FixedNpcDataModel();

			data.InitData(tempGridData.m_cellObj,tempGridData.m_cellX,tempGridData.m_cellZ);
			inst = UnitFactory.Instance.CreateUnit<FixedNpc,FixedNpcDataModel>(UnitType.FixedNpc,data);
			// A repeated Uid makes Add throw.
			_dictFixedNpc.Add(inst.Uid,inst);
			AddCollideNpc(inst);
		}

		// One Box_Added event is sent for the whole grid, even when no cell produced an NPC.
		EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Box_Added));
	}

	private void AddCollideNpc(FixedNpc npc)
	{
		// A unit on an already occupied cell is not registered for collision, but it stays in its
		// own dictionary.
		int index = npc.m_astarNode.m_intGridIndex;
		if (_dictCollideNpc.ContainsKey(index))
		{
			Debuger.LogWarning("[NpcMgr.AddCollideNpc() => 相同格子位置index:" + index + "创建多个NPC..]");
			return;
		}

		_dictCollideNpc.Add(index,npc);
	}

	public void CreateNpc(List<MsgSceneObj> value)
	{
		if(null == value || value.Count == 0)
			return;

		for(int i=0;i<value.Count;i++)
		{
			CreateNpc(value[i]);
		}
	}

	// 创建NPC
	public void CreateNpc(MsgSceneObj value)
	{
		// The unit is built before its Uid is known, so a duplicate is detected only after
		// creation and is then disposed.
		NpcDataModel data = new NpcDataModel();
		data.InitData(value,false);

		Npc inst = UnitFactory.Instance.CreateUnit<Npc,NpcDataModel>(UnitType.Npc,data);
		if(_dictSvrNpc.ContainsKey(inst.Uid))
		{
			Debuger.LogWarning("[NpcMgr.CreateNpc() => 创建相同uid的NPC对象,uid:" + inst.Uid + "]");
			inst.Dispose();
			return;
		}

		_dictSvrNpc.Add(inst.Uid,inst);
		AddCollideNpc(inst);
		// Removes any warning marker on the cell the NPC now occupies.
		RemoveNpcWarn(data.m_cellX,data.m_cellZ);

		// 发布事件
		EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Box_Added));
	}

	public void KillNpc(UInt32 uid)
	{
		Npc npc = GetNpc(uid);
		if (null == npc)
		{
			return;
		}

		// 怪物死亡播放怪物死亡动画
		BombMgr.Instance.CreateNpcExplode(npc);

		// Dropping the collision entry at the NPC's grid index stops that cell from reporting a
		// blocking unit. The explosion above is created while the NPC is still undisposed.
		int index = npc.m_astarNode.m_intGridIndex;
		if (_dictCollideNpc.ContainsKey(index))
		{
			_dictCollideNpc.Remove(index);
		}

		_dictSvrNpc.Remove(uid);
		npc.Dispose();

		EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Box_Removed));
	}

	/// <summary>
	/// The UInt32 uid is widened to the UInt64 dictionary key. An unknown uid logs a warning and
	/// returns null.
	/// </summary>
	public Npc GetNpc(UInt32 uid)
	{
		if (!(_dictSvrNpc.ContainsKey(uid)))
		{
			Debuger.LogWarning("[NpcMgr.KillNpc() => 未找到id:"+uid+"的NPC...]");
			return null;
		}

		return _dictSvrNpc[uid];
	}

	public FixedNpc GetCollideNpc(int index)
	{
		if(_dictCollideNpc.ContainsKey(index))
			return _dictCollideNpc[index];

		return null;
	}

	// 清理资源
	public void Clear()
	{
		// Box_Removed is sent first, even when nothing is stored.
		EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.Box_Removed));
		if (null != _dictFixedNpc && _dictFixedNpc.Count > 0)
		{
			Dictionary<UInt64,FixedNpc>.ValueCollection valueCol = _dictFixedNpc.Values;
			foreach (FixedNpc _npc in valueCol)
			{
				_npc.Dispose();
			}
			_dictFixedNpc.Clear();
		}
		
		if (null != _dictSvrNpc && _dictSvrNpc.Count > 0)
		{
			Dictionary<UInt64,Npc>.ValueCollection valueCol = _dictSvrNpc.Values;
			foreach (Npc _npc in valueCol)
			{
				_npc.Dispose();
			}
			_dictSvrNpc.Clear();
		}

		if(null != _dictNpcWarn && _dictNpcWarn.Count > 0)
		{
			Dictionary<int,NpcWarning>.ValueCollection valueCol = _dictNpcWarn.Values;
			foreach(NpcWarning _warn in valueCol)
			{
				_warn.Dispose();
			}
			_dictNpcWarn.Clear();
		}

		// Collision entries are only cleared, not disposed, because their units belong to the
		// other dictionaries and were disposed above.
		_dictCollideNpc.Clear();
	}

}
