/*
 * Holds named setting strings from the element children of an XML node in a static table keyed by
 * Name, rebuilt by each Parse and read by the Get overloads.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：play.xlsx
/// </summary>
public class GameConfig
{
    public string Name;    
    public string Config;

    private static Dictionary<string, GameConfig> Dictionary;

    public static readonly string urlKey = "GameConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<string, GameConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    GameConfig cfg = new GameConfig();

                    cfg.Name = xl.GetAttribute("Name");

                    // Config is taken from the attribute called Key, not one called Config.
                    cfg.Config = xl.GetAttribute("Key");

                    // A repeated Name makes Add throw, stopping the load.
                    Dictionary.Add(cfg.Name, cfg);
                }
            }
        }
    }

    /// <summary>
    /// 获取单个对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GameConfig Get(string id)
    {
        // A null id makes ContainsKey throw, so callers must pass a string.
        if (Dictionary != null && Dictionary.ContainsKey(id))
        {
            return Dictionary[id];
        }

        return null;
    }

    /// <summary>
    /// 获取所有对象
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, GameConfig> Get()
    {
        // Returns the shared table, null before Parse.
        return Dictionary;
    }
}
