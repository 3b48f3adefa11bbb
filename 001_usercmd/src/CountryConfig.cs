/*
 * Loads country rows with id, name and icon from the element children of an XML node into a static
 * table keyed by Id; Parse rebuilds it on each call and Get reads it, returning null before Parse.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：国家
/// </summary>
public class CountryConfig
{
    public int Id;
    public string name;
    public string Icon;

    private static Dictionary<int, CountryConfig> Dictionary;

    public static readonly string urlKey = "CountryConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<int, CountryConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    CountryConfig cfg = new CountryConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    // Attribute lookup is case-sensitive, so the source XML must spell this one in
                    // lower case.
                    cfg.name = xl.GetAttribute("name");

                    cfg.Icon = xl.GetAttribute("Icon");

                    // A repeated Id makes Add throw midway through the rows.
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
    public static CountryConfig Get(int id)
    {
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
    public static Dictionary<int, CountryConfig> Get()
    {
        // The shared table itself, so a caller's edits are seen by later lookups.
        return Dictionary;
    }
}
