/*
 * Caches parsed grid data per map id, loading and parsing a map's XML on first request through the
 * shared resource manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 类说明：格子数据管理器
/// </summary>
public class SceneGridCfgMgr : Singleton<SceneGridCfgMgr>
{
    private bool _isLoadAsynList = false;

    private Dictionary<uint, MapGridData> _gridDataDict;
    public SceneGridCfgMgr()
    {

    }

    /// <summary>
    /// 根据mapid读取配置路径文件
    /// </summary>
    /// <param name="mapID"></param>
    /// <returns></returns>
    public MapGridData GetSceneGridDataByMapID(uint mapID)
    {
        if (_gridDataDict == null)
        {
            _gridDataDict = new Dictionary<uint, MapGridData>();
        }

        // Cached maps are returned without touching the XML again.
        if (_gridDataDict.ContainsKey(mapID))
        {
            return _gridDataDict[mapID];
        }

       MapGridData gfd= CreateMapGridData(mapID);
       return gfd;
    }

    private MapGridData CreateMapGridData(uint mapID)
    {
        //地形区域配置,与路点区域配置
        XmlDocument doc = Singleton<GameResMgr>.Instance.GetXmlByName(mapID.ToString(), false);

        // A missing document is not cached, so the next request for this map tries again.
        if (doc == null)
        {
            Debuger.LogWarning("[SceneGridCfgMgr.CreateMapGridData() => 地图id："+mapID+"xml配置找不到...]");
            return null;
        }
        // The document root must be a terrain element for ParseXml to read.
        XmlNode terrain = doc.SelectSingleNode("terrain");
        MapGridData gridData = new MapGridData();
        gridData.m_mapID = mapID;
        gridData.ParseXml(terrain as XmlElement);
        // Stored only after parsing succeeds, so a throw in ParseXml leaves nothing cached.
        _gridDataDict.Add(mapID, gridData);
        return gridData;
    }
    
}
