/*
 * Loads shop item rows from the element children of an XML node into a static table keyed by Id,
 * which Parse rebuilds on each call and the Get overloads read. Id, Type, ExistTime, Consume,
 * ConsumeType, RoleID, Depth and validtime are parsed as integers, while Name, Ins, Icon and Res
 * stay raw strings. Codes such as ConsumeType and Depth are stored as read and not checked against
 * the values listed in the field comments.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>

/// 类说明：ShopConfig配置类

/// </summary>

public class ShopConfig
{
    /// <summary>
    ///  唯一ID
    /// </summary>
    public int Id;
    /// <summary>
    ///  名称
    /// </summary>
    public string Name;

    /// <summary>
    ///  类别  1 2 3 6  
    /// </summary>
    public int Type;

    /// <summary>
    ///  描述
    /// </summary>

    public string Ins;

    /// <summary>
    /// 图标
    /// </summary>

    public string Icon;

    /// <summary>
    /// 模型资源 
    /// </summary>

    public string Res;

    //有效期

    public int ExistTime;

    //消耗

    public int Consume;

    //消耗类型 0->金币购买 1->钻石购买 2->亲密度 3->积分 4->成就
    public int ConsumeType;

    // 绑定角色ID

    public int RoleID;

    //显示 1 显示  0不显示
    public int Depth;

    // 浮窗的有效期

    public int validtime;



    /// <summary>
    /// Null until the first Parse, which both Get overloads check for.
    /// </summary>
    private static Dictionary<int, ShopConfig> Dictionary;

    public static readonly string urlKey = "ShopConfig";

    /// <summary>

    /// 解析数据

    /// </summary>

    /// <param name="node"></param>

    public static void Parse(XmlNode node)
    {
        // A new table each call, so nothing from an earlier Parse survives.
        Dictionary = new Dictionary<int, ShopConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                // OfType keeps only elements, so comments between rows are skipped.
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    ShopConfig cfg = new ShopConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));

                    cfg.Name = xl.GetAttribute("Name");

                    cfg.Type = int.Parse(xl.GetAttribute("Type"));

                    cfg.Ins = xl.GetAttribute("Ins");

                    cfg.Icon = xl.GetAttribute("Icon");

                    cfg.Res = xl.GetAttribute("Res");

                    cfg.ExistTime = int.Parse(xl.GetAttribute("ExistTime"));

                    cfg.Consume = int.Parse(xl.GetAttribute("Consume"));

                    cfg.ConsumeType = int.Parse(xl.GetAttribute("ConsumeType"));

                    cfg.RoleID = int.Parse(xl.GetAttribute("RoleID"));

                    cfg.Depth = int.Parse(xl.GetAttribute("Depth"));

                    cfg.validtime = int.Parse(xl.GetAttribute("validtime"));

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

    public static ShopConfig Get(int id)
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

    public static Dictionary<int, ShopConfig> Get()
    {
        // The shared table itself; edits by a caller show in later lookups.
        return Dictionary;
    }
}
