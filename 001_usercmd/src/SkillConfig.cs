/*
 * Loads skill rows from the element children of an XML node into a static table keyed by Id, which
 * Parse rebuilds each call and the Get overloads read. Only SkillName, SkillIcon, SkillEffectName,
 * Descrption and SkillPreview stay strings; every other column is parsed as a number, four of them
 * as floats with the invariant culture. Any column missing or malformed in a row throws and ends
 * the load with only the earlier rows stored. Type and target codes are kept as read, with no
 * check against the values listed in the field comments.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;

/// <summary>

/// 类说明：SkillCofig配置类

/// </summary>

public class SkillConfig
{
    public int Id;
    public string SkillName;
    public string SkillIcon;
    /// <summary>
    /// 技能特效资源名
    /// </summary>
    public string SkillEffectName;

    public string Descrption;
    /// <summary>
    /// 技能类型 1 普通技能 2 进阶技能 3 必杀技能
    /// </summary>
    public int SkillType;

    public int SkillCDTime;

    /// <summary>
    /// 技能释放目标类型 0 不需要方向 1 需要方向
    /// </summary>
    public int SkillTargetType;

    /// <summary>
    /// 技能作用距离，一次推倒数格，时间        有效距离
    /// </summary>
    public int SkillFuncDist;

    /// <summary>
    /// 技能推动速度  每帧数
    /// </summary>
    public int SkillFuncSpeed;

    /// <summary>
    /// 技能释放消耗道具
    /// </summary>
    public int SkillItemID;

    /// <summary>
    /// 对象动作
    /// </summary>
    public int SkillAction;

    /// <summary>
    /// 动作时间
    /// </summary>
    public float SkillActTime;

    /// <summary>
    /// 技能预览
    /// </summary>
    public string SkillPreview;

    /// <summary>
    /// 特效播放偏移时间
    /// </summary>
    public float SkillEffectPreTime;

    /// <summary>
    /// 施放到伤害次数
    /// </summary>
    public int SkillCastCount;

    /// <summary>
    /// 技能结束后可移动
    /// </summary>
    public int EndMove;

    /// <summary>
    /// 释放时间
    /// </summary>
    public float ActMinTime;

    public int Suggest;
    //解锁关卡
    public int unlock_match;

    /// <summary>
    /// Null until the first Parse; both Get overloads return null in that state.
    /// </summary>
    private static Dictionary<int, SkillConfig> Dictionary;

    public static readonly string urlKey = "SkillConfig";

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // A fresh table each call; a null node leaves it empty, not null.
        Dictionary = new Dictionary<int, SkillConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                // OfType skips comments and text nodes, so only elements become rows.
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    SkillConfig cfg = new SkillConfig();

                    cfg.Id = int.Parse(xl.GetAttribute("Id"));
                    cfg.SkillName = xl.GetAttribute("SkillName");
                    cfg.SkillIcon = xl.GetAttribute("SkillIcon");
                    cfg.SkillEffectName = xl.GetAttribute("SkillEffectName");
                    cfg.Descrption = xl.GetAttribute("Descrption");
                    cfg.SkillType = int.Parse(xl.GetAttribute("SkillType"));
                    cfg.SkillCDTime = int.Parse(xl.GetAttribute("SkillCDTime"));
                    cfg.SkillTargetType = int.Parse(xl.GetAttribute("SkillTargetType"));
                    cfg.SkillFuncDist = int.Parse(xl.GetAttribute("SkillFuncDist"));
                    cfg.SkillFuncSpeed = int.Parse(xl.GetAttribute("SkillFuncSpeed"));
                    cfg.SkillItemID = int.Parse(xl.GetAttribute("SkillItemID"));
                    cfg.SkillAction = int.Parse(xl.GetAttribute("SkillAction"));
                    // Invariant culture keeps '.' as the decimal point, so "0.25" reads the same
                    // on any device locale; this holds for all four float columns.
                    cfg.SkillActTime = float.Parse(xl.GetAttribute("SkillActTime"), CultureInfo.InvariantCulture);
                    cfg.SkillPreview = xl.GetAttribute("SkillPreview");
                    cfg.SkillEffectPreTime = float.Parse(xl.GetAttribute("SkillEffectPreTime"), CultureInfo.InvariantCulture);
                    cfg.SkillCastCount = int.Parse(xl.GetAttribute("SkillCastCount"));
                    cfg.EndMove = int.Parse(xl.GetAttribute("EndMove"));
                    cfg.ActMinTime = float.Parse(xl.GetAttribute("ActMinTime"), CultureInfo.InvariantCulture);
                    cfg.Suggest = int.Parse(xl.GetAttribute("Suggest"));
                    cfg.unlock_match = int.Parse(xl.GetAttribute("unlock_match"));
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

    public static SkillConfig Get(int id)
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

    public static Dictionary<int, SkillConfig> Get()
    {
        // The shared table itself, not a copy, so caller edits affect later lookups.
        return Dictionary;
    }
}
