/*
 * Loads role rows from the element children of an XML node into a static table keyed by Id that
 * each Parse rebuilds and the Get overloads read. Bomb counts, range, move speed and Scale are
 * parsed as numbers, Scale with the invariant culture; the other columns, such as Skills and
 * Color, stay raw strings left for callers to interpret.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;

/// <summary>
/// 类说明：Role配置类
/// </summary>

public class RoleConfig
{
    public int Id;
    public string Name;
    public int DefaultBombNum;
    public int MaxBombNum;
    public int DefaultBombRange;
    public int DefaultMoveSpeed;
    public string Char;
    public string Part;
    public string Icon;
    public float Scale;
    public string Color;
    public string Skills;


    private static Dictionary<int, RoleConfig> Dictionary;

    public static readonly string urlKey = "RoleConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // A new table each call; with a null node it stays empty, not null.
        Dictionary = new Dictionary<int, RoleConfig>();

        if (node != null)
        {
               XmlNodeList nodelist = node.ChildNodes;

               if (nodelist != null && nodelist.Count > 0)
               {
                   foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                   {
                       RoleConfig cfg = new RoleConfig();

                       cfg.Id = int.Parse(xl.GetAttribute("Id"));

                       cfg.Name = xl.GetAttribute("Name");

                       cfg.DefaultBombNum = int.Parse(xl.GetAttribute("DefaultBombNum"));

                       cfg.MaxBombNum = int.Parse(xl.GetAttribute("MaxBombNum"));

                       cfg.DefaultBombRange = int.Parse(xl.GetAttribute("DefaultBombRange"));

                       cfg.DefaultMoveSpeed = int.Parse(xl.GetAttribute("DefaultMoveSpeed"));

                       cfg.Char = xl.GetAttribute("Char");

                       cfg.Part = xl.GetAttribute("Part");

                       cfg.Icon = xl.GetAttribute("Icon");

                       // Invariant culture, so "1.2" uses '.' as the decimal point on any device
                       // locale.
                       cfg.Scale = float.Parse(xl.GetAttribute("Scale"), CultureInfo.InvariantCulture);

                       cfg.Color = xl.GetAttribute("Color");

                       cfg.Skills = xl.GetAttribute("Skills");

                       // A repeated Id makes Add throw, keeping only the rows before it.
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
    public static RoleConfig Get(int id)
    {
        // Returns null before Parse and for unknown ids.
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
    public static Dictionary<int, RoleConfig> Get()
    {
        // The shared table itself; edits by a caller show in later lookups.
        return Dictionary;
    }
}
