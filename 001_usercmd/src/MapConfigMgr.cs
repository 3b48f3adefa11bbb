/*
 * Loads the "MapConfig" XML into a dictionary keyed by map ID and reports which matchmaking type a
 * map uses. Init reads each non-comment child of the root "map" element and takes its mapid and
 * type attributes. GetMapType and GetCurrentMapType look up that dictionary. They fall back to
 * MapType.None_Battle when the XML was missing, Init has not run, the id is 0 or the id is not
 * configured.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class MapConfigMgr : Singleton<MapConfigMgr>
{

	#region 公共方法
	/// <summary>
	/// 初始化地图配置
	/// </summary>
	public void Init()
	{
		XmlDocument dom = GameResMgr.Instance.GetXmlByName("MapConfig", false);
		if(null == dom)
			return;

		// 地图标签
		XmlNode  mapNode = dom.SelectSingleNode("map");
		// 地图子标签列表
		XmlNodeList chilNodeList = mapNode.ChildNodes;

		// Each Init call builds a fresh dictionary. A mapid that appears twice in the XML makes
		// Add throw.
		_dictMapCfg = new Dictionary<uint, MapConfig>();
		MapConfig tempMapCfg;
		foreach(XmlNode node in chilNodeList)
		{
			// Comment nodes are skipped, and every other child node is treated as a map entry.
			if(node is XmlComment)
				continue;

			tempMapCfg = new MapConfig();
			tempMapCfg.ParseXml(node as XmlElement);
			_dictMapCfg.Add(tempMapCfg.m_mapID, tempMapCfg);
		}
	}

	public uint GetCurrentMapType()
	{
		// The current map comes from BallCmdModel, so this returns None_Battle until that model
		// holds a configured map id.
		uint mapID = BallCmdModel.Instance.m_mapID;
		return GetMapType(mapID);
	}

	/// <summary>
	/// 返回地图类型 默认为没匹配方式
	/// </summary>
	public uint GetMapType(uint mapID)
	{
		if(mapID == 0 || null == _dictMapCfg || !_dictMapCfg.ContainsKey(mapID))
			return MapType.None_Battle;

		MapConfig cfg = _dictMapCfg[mapID];
		return cfg.m_mapType;
	}

	/// <summary>
	/// 配置文件数据
	/// </summary>

	private class MapConfig
	{
		public uint m_mapID {get;private set;}
		public uint m_mapType {get;private set;}

		public void ParseXml(XmlElement ele)
		{
			if(null == ele)
				return;

			// If an attribute is missing or not a number, uint.Parse throws, and Init stops with
			// only the earlier entries added.
			m_mapID = uint.Parse(ele.GetAttribute("mapid"));
			m_mapType = uint.Parse(ele.GetAttribute("type"));
		}
	}

	#endregion

	#region 成员变量

	private Dictionary<uint,MapConfig> _dictMapCfg;

	#endregion
}

/// <summary>
/// 地图匹配类型 (程序自己枚举类型 并不是服务器数据)
/// </summary>
public class MapType
{
	/// <summary>
	/// 未配置地图的匹配类型
	/// </summary>
	public static readonly uint None_Battle = 0;
	/// <summary>
	/// 个人匹配
	/// </summary>
	public static readonly uint Persional_Battle = 1;
	/// <summary>
	/// 组队匹配
	/// </summary>
	public static readonly uint Team_Battle = 2;

}
