/*
 * Holds the bomb definitions read from XML in a static map keyed by Id. Parse replaces the map
 * with a new one and adds one entry per child element of the node it is given; the Get methods
 * then read from that map.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;

/// <summary>
/// 炸弹配置
/// </summary>
public class BombConfig
{
    public int Id;
    public string SelfResModel;//己方模型
    public string OtherResModel;//敌方模型
    public string ExplodeCenter;//内圈特效
    public string ExplodeEdge;//外圈特效
    public float DelayTime;
    public string Icon;
    public string Mode;
    
    public static readonly string urlKey = "BombConfig";
    private static Dictionary<int, BombConfig> Dictionary;
    public static void Parse(XmlNode node)
    {
        // A new map is made on every call, so parsing again drops earlier entries, and a null node
        // leaves the map empty rather than null.
        Dictionary = new Dictionary<int, BombConfig>();
        if (node != null)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                foreach (XmlElement e in list.OfType<XmlElement>())
                {
                    BombConfig config = new BombConfig();
                    // A missing or non-numeric Id or DelayTime makes the parse throw and stop at
                    // that element, keeping the entries already added.
                    config.Id = int.Parse(e.GetAttribute("Id"));
                    config.SelfResModel = e.GetAttribute("SelfResModel");
                    config.OtherResModel = e.GetAttribute("OtherResModel");
                    config.ExplodeCenter = e.GetAttribute("ExplodeCenter");
                    config.ExplodeEdge = e.GetAttribute("ExplodeEdge");
                    config.DelayTime = float.Parse(e.GetAttribute("DelayTime"), CultureInfo.InvariantCulture);
                    config.Icon = e.GetAttribute("Icon");
                    config.Mode = e.GetAttribute("Mode");

                    // A duplicate Id throws ArgumentException.
                    Dictionary.Add(config.Id, config);
                }
            }
        }
    }

    public static BombConfig Get(int id)
    {
        if (Dictionary != null && Dictionary.ContainsKey(id))
        {
            return Dictionary[id];
        }
        // Null before Parse or for an unknown id.
        return null;
    }
    public static Dictionary<int, BombConfig> Get()
    {
        // Returns the live map, which is null before the first Parse.
        return Dictionary;
    }
}
