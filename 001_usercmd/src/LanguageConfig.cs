/*
 * Builds a static table of per-language strings keyed by Key from the element children of an XML
 * node; Parse rebuilds it and the Get overloads read it. Each row carries one property per
 * language attribute, all read as raw strings with no parsing. Unlike the other config tables
 * here, a repeated Key does not throw: the first row wins.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

/// <summary>
/// 类说明：语言表读写
/// </summary>
public class LanguageConfig
{
    /// <summary>
    /// Null until the first Parse; both Get overloads return null in that state.
    /// </summary>
    private static Dictionary<string, LanguageConfig> Dictionary;

    public static readonly string urlKey = "LanguageConfig";

    /// <summary>
    /// Table key; rows are matched on this exact, case-sensitive string.
    /// </summary>
    public string Key
    {
        get;
        set;
    }

    public string Chinese
    {//simple_Chinese
        get;
        set;
    }

    public string TChinese
    {//Traditional_Chinese
        get;
        set;
    }

    public string English
    {
        get;
        set;
    }

    public string French
    {
        get;
        set;
    }

    public string German
    {
        get;
        set;
    }

    public string Japanese
    {
        get;
        set;
    }

    public string Korean
    {
        get;
        set;
    }

    public string Italian
    {
        get;
        set;
    }

    public string Russian
    {
        get;
        set;
    }

    public string Arabic
    {
        get;
        set;
    }

    public string Portuguese
    {
        get;
        set;
    }

    public string Thai
    {
        get;
        set;
    }

    public string Turkish
    {
        get;
        set;
    }

    public string Spanish
    {
        get;
        set;
    }

    public string Indonesian
    {
        get;
        set;
    }

    public string Vietnamese
    {
        get;
        set;
    }

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        // A fresh table each call, so reparsing replaces all earlier keys rather than merging.
        Dictionary = new Dictionary<string, LanguageConfig>();

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlElement xl in nodelist.OfType<XmlElement>())
                {
                    LanguageConfig cfg = new LanguageConfig();

                    cfg.Key = xl.GetAttribute("Key");

                    // No language value is converted or checked, so these reads cannot stop the
                    // load.
                    cfg.Chinese = xl.GetAttribute("Chinese");
                    cfg.TChinese = xl.GetAttribute("TChinese");
                    cfg.English = xl.GetAttribute("English");
                    cfg.French = xl.GetAttribute("French");
                    cfg.German = xl.GetAttribute("German");
                    cfg.Japanese = xl.GetAttribute("Japanese");
                    cfg.Korean = xl.GetAttribute("Korean");
                    cfg.Italian = xl.GetAttribute("Italian");
                    cfg.Russian = xl.GetAttribute("Russian");
                    cfg.Arabic = xl.GetAttribute("Arabic");
                    cfg.Portuguese = xl.GetAttribute("Portuguese");
                    cfg.Thai = xl.GetAttribute("Thai");
                    cfg.Turkish = xl.GetAttribute("Turkish");
                    cfg.Spanish = xl.GetAttribute("Spanish");
                    cfg.Indonesian = xl.GetAttribute("Indonesian");
                    cfg.Vietnamese = xl.GetAttribute("Vietnamese");
                    // Later duplicates are dropped silently: with two rows both keyed "ok",
                    // Get("ok") returns the first row's texts.
                    if (!Dictionary.ContainsKey(cfg.Key))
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
    public static LanguageConfig Get(string id)
    {
        // A null id makes ContainsKey throw, so callers must pass a non-null key; an unknown key
        // returns null.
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
    public static Dictionary<string, LanguageConfig> Get()
    {
        // The shared table itself, not a copy; null before Parse.
        return Dictionary;
    }
}
