/*
 * Maps each config class to the XML file it reads and parses them all in one pass. The constructor
 * registers each type under the value of its static urlKey field. Parse, meant for the loading
 * screen, fetches the XML for each registered name, takes its Config root node and calls the
 * type's static Parse through reflection. The Get methods only forward to static lookups on the
 * config classes, so they return nothing useful until Parse has run.
 */
#region using

using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#endregion

/// <summary>
/// 游戏配置管理
/// 
/// Parse应该在游戏读取Loading界面调用
/// </summary>
public class ConfigManager : Singleton<ConfigManager>
{
    private Dictionary<string, Type> _cfgTypes;

    public ConfigManager()
    {
        _cfgTypes = new Dictionary<string, Type>();
        RegType<unsafeconfig>();
        RegType<NPCConfig>();
        RegType<PropConfig>();
        RegType<RoleConfig>();
        RegType<ServerConfig>();
        RegType<BombConfig>();
        RegType<LanguageConfig>();
        RegType<CountryConfig>();
        RegType<CityConfig>();
        RegType<NameConfig>();
        RegType<GameConfig>();
        RegType<SkillConfig>();
        RegType<BuffConfig>();
        RegType<GradesConfig>();
        RegType<ShopConfig>();
        
        
        
       

    }

    public void Parse()
    {
        // Map configs are initialised first, outside the per-type error handling below.
        MapConfigMgr.Instance.Init();

        foreach (KeyValuePair<string, Type> kv in _cfgTypes)
        {
            // Each type is parsed in its own try block, so one failure leaves only that type's
            // data incomplete and the exception is logged.
            try
            {
                XmlDocument xml = GameResMgr.Instance.GetXmlByName(kv.Key.ToString());
                // A missing XML means that type's Parse never runs and its data stays as it was.
                if (xml != null)
                {
                    XmlNode node = xml.SelectSingleNode("Config");
                    // Finds the static Parse by name and passes the Config node, which is null if
                    // the file has no such root.
                    kv.Value.GetMethod("Parse").Invoke(null, new object[] { node });
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Config parse failed: " + kv.Key + "\n" + e);

            }
        }
    }

    private void RegType<T>()
    {
        Type type = typeof(T);
        // Requires a public static urlKey field on T; a duplicate key throws from Dictionary.Add,
        // which fails the constructor.
        _cfgTypes.Add(type.GetField("urlKey").GetValue(null) as string, type);
    }

    /// <summary>获取npc/怪物配置</summary>
    public NPCConfig GetNPC(int id)
    {
        return NPCConfig.Get(id);
    }
    /// <summary>获取道具配置</summary>
    public PropConfig GetPropConfig(int id)
    {
        return PropConfig.Get(id);
    }
    /// <summary>
    /// 获取炸弹配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public BombConfig GetBombConfig(int id)
    {
        return BombConfig.Get(id);
    }
    /// <summary>
    /// 获取角色配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public RoleConfig GetRoleConfig(int id)
    {
        return RoleConfig.Get(id);
    }
    /// <summary>
    /// 获取所有服务器配置
    /// </summary>
    /// 
    public Dictionary<int, ServerConfig> GetServerConfigDic()
    {
        return ServerConfig.Get();
    }
    /// <summary>
    /// 获取地区配置
    /// </summary>
    public CityConfig GetCityConfig(int id)
    {
        return CityConfig.Get(id);
    }
    /// <summary>
    /// 获取国家配置
    /// </summary>
    public CountryConfig GetCountryConfig(int id)
    {
        return CountryConfig.Get(id);
    }
    /// <summary>
    /// 获取游戏其他配置
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public GameConfig GetGameConfig(string type)
    {
        return GameConfig.Get(type);
    }
    /// <summary>
    /// 炸弹默认ID
    /// </summary>
    public int DefaultBombID
    {
        get
        {
            Dictionary<int, BombConfig> mDic = BombConfig.Get();
            if (mDic == null || mDic.Count == 0)
            {
                return 0;
            }
            List<int> mKeysList = new List<int>(mDic.Keys);
            // The first key in the dictionary's enumeration, or 0 when no bomb config was parsed.
            return mKeysList[0];
        }
    }
}
