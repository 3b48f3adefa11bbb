/*
 * Loads grade rows keyed by Level from the element children of an XML node, plus one value from
 * the root node's own warningLevel attribute into a static field. Parse rebuilds the table each
 * call; Get returns null before Parse or for an unknown level.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：GradesConfig.xlsx
/// </summary>
public class GradesConfig
{
    public uint Level;
    public string GradesName;
    public int Maxscore;
    public int Winscore;
    public int Tiescore;
    public int Defeatscore;
    public int Proscore;
    public string Iocn;
    public string freerank;   //反向竞技称号
    public string teamrank;   //组队竞技场称号

    private static Dictionary<uint, GradesConfig> Dictionary;

    /// <summary>
    /// Stays 0 until a Parse call gets a non-null node, and is not reset when Parse gets null.
    /// </summary>
    public static uint warningLevel = 0;//低保

    public static readonly string urlKey = "GradesConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<uint, GradesConfig>();

        if (node != null)
        {
            // Read before any row; if the root lacks warningLevel, the indexer gives null and
            // .Value throws, so the table stays empty.
            warningLevel = uint.Parse(node.Attributes["warningLevel"].Value);
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    GradesConfig cfg = new GradesConfig();

                    // uint.Parse throws on negative text such as "-1".
                    cfg.Level = uint.Parse(xl.GetAttribute("Level"));

                    cfg.GradesName = xl.GetAttribute("GradesName");

                    // All score columns are required integers; one bad value aborts the rest of
                    // the load.
                    cfg.Maxscore = int.Parse(xl.GetAttribute("Maxscore"));

                    cfg.Winscore = int.Parse(xl.GetAttribute("Winscore"));

                    cfg.Tiescore = int.Parse(xl.GetAttribute("Tiescore"));

                    cfg.Defeatscore = int.Parse(xl.GetAttribute("Defeatscore"));

                    cfg.Proscore = int.Parse(xl.GetAttribute("Proscore"));

                    cfg.Iocn = xl.GetAttribute("Iocn");
                    cfg.freerank = xl.GetAttribute("freerank");
                    cfg.teamrank = xl.GetAttribute("teamrank");

                    // Each Level may appear once; a repeat makes Add throw.
                    Dictionary.Add(cfg.Level, cfg);
                }
            }
        }
    }

    /// <summary>
    /// 获取单个对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GradesConfig Get(uint id)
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
    public static Dictionary<uint, GradesConfig> Get()
    {
        return Dictionary;
    }
}
