/*
 * Parses a raw XML string and keeps each element's Text attribute under the Config root in a
 * static list, served by position through GetText.
 */
using System;
using System.Collections.Generic;
using System.Xml;
/// <summary>
/// 类说明：跑马灯提示
/// </summary>
public class NoticeConfig
{
    private static List<string> TextList;

    /// <summary>
    /// 解析数据
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(string xml)
    {
        TextList = new List<string>();
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external DTDs and entities are not fetched while loading.
        xmlDoc.XmlResolver = null;
        // Malformed XML throws here, after TextList was already reset to empty.
        xmlDoc.LoadXml(xml);

        XmlNode node = xmlDoc.SelectSingleNode("Config");

        if (node != null)
        {
            XmlNodeList nodelist = node.ChildNodes;

            if (nodelist != null && nodelist.Count > 0)
            {
                foreach (XmlNode child in nodelist)
                {
                    XmlElement xl = child as XmlElement;
                    if (xl == null) continue;
                    TextList.Add(xl.GetAttribute("Text"));
                }
            }
        }
    }

    public static string GetText(int id)
    {
        // An id at or past the count, or any id before Parse, yields string.Empty; ids are
        // expected to be zero or more.
        if (TextList != null && id < TextList.Count)
        {
            return TextList[id];
        }

        return string.Empty;
    }
}
