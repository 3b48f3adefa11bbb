/*
 * Holds pairs of name keys per Type string in a static table that Parse rebuilds from the element
 * children of an XML node and the Get overloads read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

public class NameConfig
{
    public string Type;
    public string NameKey1;
    public string NameKey2;

    private static Dictionary<string, NameConfig> Dictionary;

    public static readonly string urlKey = "NameConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // Replaced on every call, so a second Parse drops earlier types.
        Dictionary = new Dictionary<string, NameConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    NameConfig cfg = new NameConfig();

                    cfg.Type = xl.GetAttribute("Type");

                    cfg.NameKey1 = xl.GetAttribute("NameKey1");

                    cfg.NameKey2 = xl.GetAttribute("NameKey2");

                    // Each Type may appear once; a repeat makes Add throw.
                    Dictionary.Add(cfg.Type, cfg);
                }
            }
        }
    }

    /// <summary>
    /// 获取单个对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static NameConfig Get(string id)
    {
        // A null id makes ContainsKey throw; an unknown type returns null.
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
    public static Dictionary<string, NameConfig> Get()
    {
        // Returns the shared table, null before Parse.
        return Dictionary;
    }
}
