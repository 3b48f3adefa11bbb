/*
 * Loads NPC rows from the element children of an XML node into a static table keyed by Id that
 * Parse rebuilds each call and the Get overloads read. Every column except Ins, WearModelNamename
 * and EffectName is parsed as a number, so each row needs all of them present and well formed or
 * the load throws midway.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;

/// <summary>
/// 类说明：NPC配置类
/// </summary>
public class NPCConfig
{
    public int Id;
    public string Ins;
    public string WearModelNamename;
    public float RotAngle;
    public float Scale;
    public int Move;
    //摧毁者
    public int Destroy;

    //是否掉落道具
    public int Drop;

    //子弹可否穿越 1 表示穿越 0 不能
    public int Through;

    public string EffectName;

    public float EffectTime;

    public int Born;//是否随机在地图初始生成

    private static Dictionary<int, NPCConfig> Dictionary;

    public static readonly string urlKey = "NPCConfig";

    public static void Parse(XmlNode node)
    {
        // A fresh table each call; a null node leaves it empty rather than null.
        Dictionary = new Dictionary<int, NPCConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    NPCConfig cfg = new NPCConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    cfg.Ins = xl.GetAttribute("Ins");

                    cfg.WearModelNamename = xl.GetAttribute("WearModelNamename");

                    // Invariant culture keeps '.' as the decimal point, so "0.5" reads the same on
                    // any device locale.
                    cfg.RotAngle = float.Parse(xl.GetAttribute("RotAngle"), CultureInfo.InvariantCulture);

                    cfg.Scale = float.Parse(xl.GetAttribute("Scale"), CultureInfo.InvariantCulture);

                    cfg.Move = int.Parse(xl.GetAttribute("Move"));

                    cfg.Destroy = int.Parse(xl.GetAttribute("Destroy"));

                    cfg.Drop = int.Parse(xl.GetAttribute("Drop"));

                    cfg.Through = int.Parse(xl.GetAttribute("Through"));

                    cfg.EffectName = xl.GetAttribute("EffectName");

                    cfg.EffectTime = float.Parse(xl.GetAttribute("EffectTime"), CultureInfo.InvariantCulture);
                  
                    cfg.Born= int.Parse(xl.GetAttribute("Born"));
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

    public static NPCConfig Get(int id)
    {
        // Null before Parse and for unknown ids; callers must check.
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

    public static Dictionary<int, NPCConfig> Get()
    {
        // The shared table itself, so edits by a caller affect later lookups.
        return Dictionary;
    }
}
