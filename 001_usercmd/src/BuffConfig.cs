/*
 * Reads buff rows from the element children of an XML node into one static table keyed by Id and
 * answers lookups from it. Parse must run before either Get, which returns null until then, and
 * each Parse call replaces the whole table. Every numeric attribute is parsed strictly, so a
 * missing or non-numeric value throws and stops loading midway.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
/// <summary>

/// 类说明：Buff配置类

/// </summary>

public class BuffConfig
{
    public int Id;
    public string BuffName;
    public string BuffEffect;
    public string BuffEndEffect;
    public string Buffendeffect;
    /// <summary>
    /// 客户端表现属性
    /// </summary>
    public int ClientStatus;
    public float BuffTime;
    public int BuffAction;
    public int BuffType;

    /// <summary>
    /// Shared by all instances; null until the first Parse, which both Get overloads check for.
    /// </summary>
    private static Dictionary<int, BuffConfig> Dictionary;

    public static readonly string urlKey = "BuffConfig";

    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<int, BuffConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlNode child in nodelist)
                {
                    // Comments and text nodes are skipped; only elements become rows.
                    XmlElement xl = child as XmlElement;
                    if (xl == null) continue;

                    BuffConfig cfg = new BuffConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    cfg.BuffName = xl.GetAttribute("BuffName");

                    cfg.BuffEffect = xl.GetAttribute("BuffEffect");

                    cfg.BuffEndEffect = xl.GetAttribute("BuffEndEffect");

                    cfg.Buffendeffect = xl.GetAttribute("Buffendeffect");

                    cfg.ClientStatus = int.Parse(xl.GetAttribute("ClientStatus"));

                    // Invariant culture, so "1.5" is read with '.' as the decimal point on any
                    // device locale.
                    cfg.BuffTime = float.Parse(xl.GetAttribute("BuffTime"), CultureInfo.InvariantCulture);

                    cfg.BuffAction = int.Parse(xl.GetAttribute("BuffAction"));

                    cfg.BuffType = int.Parse(xl.GetAttribute("BuffType"));

                    // A repeated Id makes Add throw, leaving the rows before it in the table.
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

    public static BuffConfig Get(int id)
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

    public static Dictionary<int, BuffConfig> Get()
    {
        return Dictionary;
    }
}
