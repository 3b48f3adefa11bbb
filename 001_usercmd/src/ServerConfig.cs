/*
 * Loads server rows keyed by Key from the element children of an XML node into a static table,
 * holding res, download and login as raw strings; Parse rebuilds it each call and the Get
 * overloads read it.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：serverlist.xlsx
/// </summary>
public class ServerConfig
{
    public int Key;
    public string res;

    public string download;
    public string login;

    private static Dictionary<int, ServerConfig> Dictionary;

    public static readonly string urlKey = "ServerConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // A fresh table each call; a null node leaves it empty rather than null.
        Dictionary = new Dictionary<int, ServerConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    ServerConfig cfg = new ServerConfig();

                    cfg.Key = int.Parse(xl.GetAttribute("Key"));

                    cfg.res = xl.GetAttribute("res");

                    cfg.download = xl.GetAttribute("download");
                    cfg.login = xl.GetAttribute("login");

                    // Key must be a unique integer; a repeat makes Add throw.
                    Dictionary.Add(cfg.Key, cfg);
                }
            }
        }
    }

    /// <summary>
    /// 获取单个对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static ServerConfig Get(int id)
    {
        // Null before Parse and for unknown keys.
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
    public static Dictionary<int, ServerConfig> Get()
    {
        // Shared table, not a copy.
        return Dictionary;
    }
}
