/*
 * Loads prop rows from the element children of an XML node into a static table keyed by Id,
 * rebuilt on every Parse and read by the Get overloads. Id, AliveTime and EffectType are parsed as
 * numbers, so a row missing one of them throws and stops the load.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;
/// <summary>

/// 类说明：Prop配置类

/// </summary>

public class PropConfig
{
    public int Id;
    public string Name;
    public string Instruction;
    public string Icon;
    public string Res;
    public float AliveTime;
    //地图道具的特效
    public string Effect;

    public int EffectType;//0，增益特效，1，减益特效

    private static Dictionary<int, PropConfig> Dictionary;

    public static readonly string urlKey = "PropConfig";

    /// <summary>

    /// 解析数据

    /// </summary>

    /// <param name="node"></param>

    public static void Parse(XmlNode node)
    {
        // A new table each call, so nothing from an earlier Parse survives.
        Dictionary = new Dictionary<int, PropConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    PropConfig cfg = new PropConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    cfg.Name = xl.GetAttribute("Name");

                    cfg.Instruction = xl.GetAttribute("Instruction");

                    cfg.Icon = xl.GetAttribute("Icon");

                    cfg.Res = xl.GetAttribute("Res");

                    // Invariant culture keeps '.' as the decimal point on any device locale.
                    cfg.AliveTime = float.Parse(xl.GetAttribute("AliveTime"), CultureInfo.InvariantCulture);

                    cfg.Effect = xl.GetAttribute("Effect");

                    cfg.EffectType = int.Parse(xl.GetAttribute("EffectType"));

                    // A repeated Id makes Add throw after earlier rows are stored.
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

    public static PropConfig Get(int id)
    {
        // Null before Parse and for unknown ids.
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

    public static Dictionary<int, PropConfig> Get()
    {
        // The shared table itself, not a copy.
        return Dictionary;
    }
}
