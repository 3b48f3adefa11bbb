/*
 * Loads city id and name pairs from the element children of an XML node into a static table that
 * Parse rebuilds on every call and the two Get overloads read.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：省市
/// </summary>
public class CityConfig
{
    public int Id;
    public string Name;

    private static Dictionary<int, CityConfig> Dictionary;

    public static readonly string urlKey = "CityConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // A new table each call, so reparsing drops every earlier entry; a null node leaves it
        // empty, not null.
        Dictionary = new Dictionary<int, CityConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    CityConfig cfg = new CityConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    cfg.Name = xl.GetAttribute("Name");

                    // A repeated Id makes Add throw after the earlier rows are stored.
                    Dictionary.Add(cfg.Id, cfg);
                }
            }
        }
    }

    /// <summary>
    /// 获取单个对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static CityConfig Get(int id)
    {
        // Returns null both before Parse and for unknown ids.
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
    public static Dictionary<int, CityConfig> Get()
    {
        return Dictionary;
    }
}
