/*
 * Creates game units in one place. CreateUnit picks the concrete class for the UnitType,
 * initialises it with the given data model and parents it under a scene root through SceneUtils,
 * so the scene roots should exist first. CreateShowPlayer builds a display Player under a parent
 * the caller supplies, bypassing the scene roots.
 */
using System;
using UnityEngine;


/// <summary>
/// 定义获取不同单元类
/// </summary>
public class UnitFactory : Singleton<UnitFactory>
{

	public UnitFactory()
	{
	}

	/// <summary>
	/// 通过UnitType 得到类型对象
	/// </summary>
	/// <param name="unitType">Player Npc.....</param>
	/// <returns>Player or Npc ...</returns>
	public TC CreateUnit<TC,TD>(UnitType unitType,TD data) where TC: UnitBase
	{
		UnitBase unit = null;
		switch (unitType)
		{
			case UnitType.Hero:
				unit = new Hero(unitType);
				break;
			case UnitType.Player:
				unit = new Player(unitType);
				break;
			case UnitType.Npc:
				unit = new Npc(unitType);
				break;
			case UnitType.FixedNpc:
				unit = new FixedNpc(unitType);
				break;
			case UnitType.Explode:
				unit = new Explode(unitType);
				break;
			case UnitType.NpcExplode:
				unit = new NpcExplode( unitType );
				break;
			case UnitType.Prop:
				unit = new Prop(unitType);
				break;
			case UnitType.Bomb:
				unit = new Bomb(unitType);
				break;
			case UnitType.NpcWarning:
				unit = new NpcWarning(unitType);
				break;
			default:
				// Unlisted types produce a plain UnitBase.
				unit = new UnitBase(unitType);
				break;
		}
			
		unit.InitData<TD>(data);
		// AddUnit reads m_bornPosition, so it runs only after InitData.
		SceneUtils.Instance.AddUnit(unit);
		// The cast goes through object. If TC does not match the class chosen for unitType, it
		// throws InvalidCastException at runtime.
		return (TC)(object)unit;		
	}

	public Player CreateShowPlayer<TD>(TD data,Transform parent,Action<Player> finishedCall = null)
	{
		Player player = new Player(UnitType.Player);
		player.InitShowData<TD>(data,parent,finishedCall);
		
		return player;
	}
}
