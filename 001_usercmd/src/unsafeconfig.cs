/*
 * Keeps a static set of blocked words, read in lower case from the '|'-separated name attribute of
 * an XML node, and checks or masks user text against it. Both checks strip '|' from the input and
 * lower-case it, then look for an exact match or any blocked word inside it. The set is never
 * cleared, so repeated Parse calls add to it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class unsafeconfig
{
    /// <summary>
    /// Public and static: words here are shared by every caller and survive across Parse calls.
    /// </summary>
    public static Dictionary<string, string> UnSafeTextDIC = new Dictionary<string, string>();
    public static readonly string urlKey = "unsafeconfig";

    public unsafeconfig()
    {

    }

    public static void Parse(XmlNode node)
    {
        if (node != null)
        {
            // Only an attribute called exactly "name" is read; others are ignored.
            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.Equals("name"))
                {
                    ParseOne(attr.Value);
                }
            }
        }
    }

    private static void ParseOne(string text)
    {
        // Empty pieces from doubled or edge '|' characters are skipped, and repeats are counted
        // instead of added.
        string[] strArray = text.Split('|');
        int indexZ = 0;
        foreach (string str in strArray)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // Kept in lower case: both checks lower-case the text before they compare.
                string word = str.ToLower();
                if (!UnSafeTextDIC.ContainsKey(word))
                {
                    UnSafeTextDIC.Add(word, word);
                }
                else
                {
                    indexZ += 1;
                }
            }
        }
    }

    /// <summary>

    /// 检查是否安全文本，是返回真，不是返回假

    /// </summary>

    public static bool CheckTextSafe(string text)
    {
        // One pass removes every '|', so the loop body runs at most once: "b|a|d" becomes "bad".
        while (!string.IsNullOrEmpty(text) && text.Contains("|"))
        {
            char[] chs = text.ToCharArray();
            List<char> chList = new List<char>();
            foreach (char ch in chs)
            {
                if (ch != '|')
                {
                    chList.Add(ch);
                }
            }
            text = new string(chList.ToArray());
        }
        if (!string.IsNullOrEmpty(text))
        {
            text = text.ToLower();
            if (UnSafeTextDIC.ContainsKey(text))
            {
                return false;
            }
            // Substring check: with "bad" blocked, "badge" is also reported unsafe.
            foreach (string unSafeStr in UnSafeTextDIC.Values)
            {
                if (text.Contains(unSafeStr))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>

    /// 检查不安全的文本，并替换

    /// </summary>

    /// <param name="text">待检查的文本</param>

    /// <returns>替换后的文本</returns>

    public static string ReplaceUnSafeText(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        // '|' is removed from the result too, so "b|ad" comes back as "***" when "bad" is blocked.
        text = text.Trim('|');
        text = text.Replace("|", string.Empty);
        if (!string.IsNullOrEmpty(text))
        {
            String tempText = text.ToLower();
            bool isFind = false;
            if (UnSafeTextDIC.ContainsKey(tempText))
            {
                char[] chs = new char[tempText.Length];
                for (int j = 0; j < tempText.Length; j++)
                {
                    chs[j] = '*';
                }
                tempText = tempText.Replace(tempText, new string(chs));
                isFind = true;
            }
            foreach (string unSafeStr in UnSafeTextDIC.Values)
            {
                if (tempText.Contains(unSafeStr))
                {
                    char[] chs = new char[unSafeStr.Length];
                    for (int j = 0; j < chs.Length; j++)
                    {
                        chs[j] = '*';
                    }
                    // Same-length stars keep tempText aligned with text, so masked positions can
                    // be copied back by index.
                    tempText = tempText.Replace(unSafeStr, new string(chs));
                    isFind = true;
                }
            }
            if (isFind)
            {
                // Only the masked positions change, so the caller's casing survives elsewhere:
                // "BadWord" with "bad" blocked gives "***Word".
                char[] chs = text.ToCharArray();
                for (int i = 0; i < tempText.Length; i++)
                {
                    if (tempText[i].Equals('*'))
                    {
                        chs[i] = '*';
                    }
                }
                text = new string(chs);
            }
        }
        return text;
    }
}
