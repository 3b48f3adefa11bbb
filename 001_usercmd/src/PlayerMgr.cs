/*
 * Owns the local hero and the other players in a battle room. CreateHero must run before
 * CreatePlayer and RemovePlayer. It sets the static room id, team id and account uid and creates
 * m_teamMemID, which both of those methods use. Other players are indexed twice, by room id in
 * _dictPlayers and by account uid in _dictPlayersWithUID. Update ticks players, the hero and the
 * camera each frame. Clear disposes all units and zeroes the static ids.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using usercmd;

public class PlayerMgr : Singleton<PlayerMgr>
{
	// TeamID==0 组队ID置0 ..,存储队友ID
	public List<UInt64> m_teamMemID {get;private set;}

	// 英雄主角
	public Hero m_hero;

	// 当前房间的ID;
	public static UInt32 HeroIDInRoom{get;private set;}
	// 当前英雄的组队ID;
	public static UInt32 HeroTeamID{get;private set;}
	// 当前角色的账号ID
	public static UInt64 HeroUID {get;private set;}

	// other玩家
	private Dictionary<UInt64,Player> _dictPlayers;
	// 准备加载的英雄 使用玩家账号UID作为一次性的key
	private Dictionary<UInt64,Player> _dictPlayersWithUID;

	public PlayerMgr()
	{
		_dictPlayers = new Dictionary<UInt64, Player>();
		_dictPlayersWithUID = new Dictionary<UInt64,Player>();
	}

	/// <summary>
	/// Watching mode counts as no own hero, even when m_hero exists.
	/// </summary>
	public bool blIsHeroSelf
	{
		get
		{
			if(BattleDataModel.Instance.m_intBattleMode == BattleType.WATCHING || null == m_hero)
				return false;
			else
				return true;
		}
	}

	public bool IsHero(UInt32 id)
	{
		return id == HeroIDInRoom;
	}

	/// <summary>
	/// The key is the room id, not the account uid. The hero is checked first because it is never
	/// stored in _dictPlayers.
	/// </summary>
	public Player GetPlayer(UInt64 uid)
	{	
		if(null != m_hero && uid == HeroIDInRoom)
			return m_hero;
		
		if(!_dictPlayers.ContainsKey(uid))
			return null;

		return _dictPlayers[uid];
	}

	public Player GetPlayerWithUID(UInt64 uid)
	{
		// The hero matches on its account uid. Other players are found through the account-uid map
		// filled by CreatePlayer.
		if(null != m_hero && m_hero.m_playerModelData.m_playerData.Uid == uid )
			return m_hero;

		if(_dictPlayersWithUID.ContainsKey(uid))
			return _dictPlayersWithUID[uid];

		return null;
	}
		
	public void CreateHero(usercmd.MsgPlayer value)
	{	
		// 每次玩模式对战进来都是TeamID 都是0
		m_teamMemID = new List<ulong>();

		// Any previous hero is disposed before the static ids are overwritten.
		if(null != m_hero)
		{	
			m_hero.Dispose();
			m_hero = null;
		}


		HeroIDInRoom = value.Id;
		HeroTeamID = value.tname;
		HeroUID = value.Uid;
		BattleDataModel.Instance.m_blIsSpeaked = value.IsSpeaked;

		PlayerDataModel playerModel = new PlayerDataModel(value);
		// The statics are set before creation, so code that runs during creation already sees the
		// new room and team ids.
		m_hero = UnitFactory.Instance.CreateUnit<Hero,PlayerDataModel>(UnitType.Hero,playerModel);

		// In watching mode the hero's movement is driven by the server, not local input.
		if(BattleDataModel.Instance.m_intBattleMode == BattleType.WATCHING)
		{
			m_hero.m_moveBySever = true;
		}
		else
		{
			m_hero.m_moveBySever = false;
		}

		CameraMgr.Instance.SetFollower(m_hero);
		// UserTeamNum is set to 1 only when the hero has a team; a team id of 0 leaves it
		// unchanged.
		if(HeroTeamID != 0)
		{
			LocalDataManager.UserTeamNum = 1;
		}
	}

	public void CreatePlayer(List<usercmd.MsgPlayer> value)
	{
		for(int i=0;i<value.Count;i++)
		{
			CreatePlayer(value[i]);
		}
	}

	public void CreatePlayer(usercmd.MsgPlayer value)
	{
		// Messages that describe the hero itself are ignored.
		if(null != m_hero && value.Id == HeroIDInRoom)
			return;
	
		PlayerDataModel playerModel = new PlayerDataModel(value);
		// 准备创建的玩家对象 如果已经创建过 重新设置玩的的信息
		if(_dictPlayers.ContainsKey(value.Id))
		{
			// A known room id is only re-initialised with the new data. The team list and the
			// account-uid map are not touched on this path.
			_dictPlayers[value.Id].InitData<PlayerDataModel>(playerModel);
			return;
		}

		Player player = UnitFactory.Instance.CreateUnit<Player,PlayerDataModel>(UnitType.Player,playerModel);
		_dictPlayers.Add(value.Id ,player);

		// 加入本地组队ID == 服务器发过来的TeamID
		if(HeroTeamID > 0 && (value.tname == HeroTeamID) && m_teamMemID.IndexOf(value.Id)==-1)
		{
			m_teamMemID.Add(value.Id);
		}
	
		// 每次发过来的玩家都是相同账号创建的对象
		if(_dictPlayersWithUID.ContainsKey(value.Uid))
		{
			_dictPlayersWithUID.Remove(value.Uid);
		}
		_dictPlayersWithUID.Add(value.Uid,player);
	}

	// 移除玩家
	public void RemovePlayer(UInt64 uid)
	{
		// 自己离开房间的时候 uid == PlayerMgr.HeroIDInRoom,处理该问题
		if(uid==HeroIDInRoom)
		{
			// BattleDataModel 是观战模式 移除自己的英雄
			if(BattleDataModel.Instance.m_intBattleMode == BattleType.WATCHING)
			{
				m_hero.Dispose();
				m_hero = null;
				// 清理当前游戏房间 英雄的ID
				HeroIDInRoom = 0;

				EventDispatcher.Instance.DispatchEvent(new BattleEvent(BattleEvent.View_Exit_Match));
			}
			return;
		}

		
		if(!_dictPlayers.ContainsKey(uid))
		{
			Debuger.LogWarning("[PlayerMgr.RemovePlayer() => 未找到uid:" + uid + "的玩家..]");
			return;
		}

		Player playerReadyToRemove = _dictPlayers[uid];
		// The account uid is read before Dispose, so the second index can still be cleaned.
		UInt64 playerAccountUID = playerReadyToRemove.m_playerModelData.m_playerData.Uid;

		// 如果还有未加载完成的玩家 在准备加载的玩家列表里更新
		if(_dictPlayersWithUID.ContainsKey(playerAccountUID))
		{
			_dictPlayersWithUID.Remove(playerAccountUID);		
		}

		playerReadyToRemove.Dispose();
		_dictPlayers.Remove(uid);

		// 如果组队成员有该玩家,移除
		if(m_teamMemID.IndexOf(uid) != -1)
		{
			m_teamMemID.Remove(uid);
		}
	}

	public void Update()
	{

		// 更新玩家AI 
		if(null != _dictPlayers && _dictPlayers.Count > 0)
		{
			Dictionary<UInt64,Player>.ValueCollection valueCol = _dictPlayers.Values;
			foreach (Player player in valueCol)
			{
				// Other players are updated whether or not they have finished loading. The hero
				// below waits for loading, and the camera updates last.
				player.Update();
			}
		}
			
		// 更新自己角色
		if(null != m_hero && m_hero.m_blIsLoadFinished)
		{
			m_hero.Update();
		}

		// 更新摄像机
		CameraMgr.Instance.Update();
	}

	public void StopAllPlayerMove()
	{
		// 更新玩家AI 
		if(null != _dictPlayers && _dictPlayers.Count > 0)
		{
			Dictionary<UInt64,Player>.ValueCollection valueCol = _dictPlayers.Values;
			foreach (Player player in valueCol)
			{
				// Players that have not finished loading are skipped before their behaviour tree
				// is stopped.
				if(!player.m_blIsLoadFinished)
					continue;
					
				player.BHTreeData.Stop();
			}
		}
		
		// 更新自己角色
		if(null != m_hero && m_hero.m_blIsLoadFinished)
		{
			m_hero.BHTreeData.Stop();
		}

	}

	// 释放资源
	public void Clear()
	{
		// The camera is cleared before the hero it follows is disposed.
		CameraMgr.Instance.Clear();
		if(null != _dictPlayers && _dictPlayers.Count > 0)
		{
			Dictionary<UInt64,Player>.ValueCollection valueCol = _dictPlayers.Values;
			foreach (Player player in valueCol)
			{
				player.Dispose();
			}
			_dictPlayers.Clear();
		}

		if(null != _dictPlayersWithUID)
		{
			_dictPlayersWithUID.Clear();
		}

		if(null != m_hero)
		{
			m_hero.Dispose();
			m_hero = null;
			HeroIDInRoom = 0;
			HeroTeamID = 0;
			HeroUID = 0;
		}

		if(null != m_teamMemID)
		{
			m_teamMemID.Clear();
		}
		// The list is set to null after Clear, so CreateHero must run again before players can be
		// added to a team.
		m_teamMemID = null;
	}

	public bool CheckIsFriend(UInt32 id)
	{
		// origin player self
		if(id == HeroIDInRoom)
			return true;

		// origin player no has team
		if(HeroTeamID == 0)
			return false;

		// Example: hero team 3 and target team 3 gives true. With hero team 0, everyone except the
		// hero's own id gives false, and unknown ids also give false.
		Player destPlayer = GetPlayer(id);
		// not find tragetPlayer
		if(null == destPlayer)
			return false;

		UInt32 destPlayerTeamID = destPlayer.m_playerModelData.m_playerData.tname;
		return HeroTeamID == destPlayerTeamID;
	}
}
