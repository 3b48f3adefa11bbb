/*
 * String helpers shared by UI and config code. They parse vectors, colours and times out of config
 * text, trim names and strip NGUI markup, and measure display width. They also strip HTML and
 * validate player names and passwords, showing pop-up messages on failure. Trim keeps or removes
 * NGUI symbols depending on its flag, and CheckInputPlayerName builds on Trim and TrimAll before
 * storing the accepted name. GetName picks a random name config and joins two localized fragments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class StrUtil
{
    public static string IntToString(int i)
    {
        // Maps 0 to "a" and 1 to "b", since 97 is the code of 'a'; no range check is made.
        return ((char)(97 + i)).ToString();
    }

    public static bool IsInvalideString(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return true;
        }

        // The literal text "null" counts as invalid, as do null and empty strings.
        return (value == "null");
    }

    public static Vector3 StrToVec3(string str)
    {
        if (string.IsNullOrEmpty(str))
        { return Vector3.zero; }
        // Accepts "(1,2,3)" or "1,2,3" and expects at least three comma-separated parts. A part
        // that fails to parse becomes 0, because TryParse writes 0 on failure.
        str = str.Trim("()".ToCharArray());
        string[] strs = str.Split(',');
        float x = 0, y = 0, z = 0;
        float.TryParse(strs[0], out x);
        float.TryParse(strs[1], out y);
        float.TryParse(strs[2], out z);
        return new Vector3(x, y, z);
    }

    public static Color StringToColor(string str)
    {
        if (string.IsNullOrEmpty(str))
        { return Color.white; }
        // Expects "r|g|b|a" with values from 0 to 255, e.g. "255|128|0|255" gives (1, 0.502, 0,
        // 1); any other part count gives white.
        string[] strs = str.Split('|');
        if (strs == null || strs.Length != 4)
        {
            return Color.white;
        }
        float r = 0, g = 0, b = 0, a = 0;
        float.TryParse(strs[0], out r);
        float.TryParse(strs[1], out g);
        float.TryParse(strs[2], out b);
        float.TryParse(strs[3], out a);
        return new Color(r / 255, g / 255, b / 255, a / 255);
    }

    public static DateTime StringToTime(string str)
    {
        // Empty input gives DateTime.MinValue; otherwise int.Parse throws FormatException on a
        // non-numeric part.
        if (string.IsNullOrEmpty(str))
        {
            return DateTime.MinValue;
        }

        string[] time = str.Split(',');
        return new DateTime(int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]), int.Parse(time[3]), int.Parse(time[4]), int.Parse(time[5]), 0);
    }

    public static string Trim(string s,bool needcolor = true)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        // The end trim covers space, newline, hair space, zero-width space and thin space;
        // interior newlines are removed afterwards.
        s = s.Trim(' ', '\n', '\u200A', '\u200B', '\u2009');
        s = s.Replace("\n","");
        if (needcolor)
            s = TrimNameEscColor(s);
        else
        {
            s = TrimAll(s);
        }
        return s;
    }
    public static string TrimNameEscColor(string text)
    {
        if (text != null)
        {
            int i = 0;
            int len = text.Length;
            // len is refreshed after each removal, so the loop bound follows the shortened text.
            while (i < len)
            {
                char ch = text[i];
                if (ch == '[')
                {
                    int myR = 0;
                    bool myB = false;
                    bool myI = false;
                    bool myU = false;
                    bool myS = false;
                    bool useSymbol = false;
                    int retVal = i;
                    BetterList<Color> colors = new BetterList<Color>();
                    colors.Add(Color.white);
                    // ParseSymbol advances retVal past a recognised symbol; only then is the span
                    // from i to retVal a candidate for removal.
                    if (NGUIText.ParseSymbol(text, ref retVal, colors, false, ref myR, ref myB, ref myI, ref myU, ref myS, ref useSymbol))
                    {
                        // A symbol that leaves no second colour in the list, or whose colour has
                        // zero alpha, is cut out; a symbol that adds a visible colour stays.
                        if (colors.size < 2 || colors[1].a == 0)
                        {
                            text = text.Remove(i, retVal - i);
                            len = text.Length;
                            // i is not advanced, so a symbol that now starts at i, such as the
                            // second of two back-to-back tags, is checked too.
                            continue;
                        }
                    }
                }
                ++i;
            }
        }
        return text;
    }
    public static string TrimAll(string s)
    {
        return NGUIText.StripSymbols(s);
    }

    public static int GetStringCharLength(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return 0;
        }

        // Chars above 255 count as two, so "ab中" gives 1 + 1 + 2 = 4.
        char[] a = s.ToCharArray();
        int count = 0;
        foreach (char c in a)
        {
            if (c > 255)
            {
                count += 2;
            }
            else
            {
                count += 1;
            }
        }

        return count;
    }

    public static string KillHtml(string htmlstring)
    {
        // Script blocks go first, so their bodies are removed along with the tags instead of
        // surviving as text.
        htmlstring = Regex.Replace(htmlstring, @"<script[^>]*?>[\s\S]*?</script>", "", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"<(.[^>]*)>", "", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"([\r\n])[\s]+", "", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"-->", "", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"<!--.*", "", RegexOptions.IgnoreCase);
        // Entities are decoded only after the tags are stripped, so decoded angle brackets are not
        // treated as tags; any other numeric entity is dropped.
        htmlstring = Regex.Replace(htmlstring, @"&(quot|#34);", "\"", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(amp|#38);", "&", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(lt|#60);", "<", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(gt|#62);", ">", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(nbsp|#160);", " ", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(iexcl|#161);", "\xa1", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(cent|#162);", "\xa2", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(pound|#163);", "\xa3", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&(copy|#169);", "\xa9", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"&#(\d+);", "", RegexOptions.IgnoreCase);
        htmlstring = Regex.Replace(htmlstring, @"//\(function\(\)[\s\S]+?}\)\(\);", "", RegexOptions.IgnoreCase);
        // Removes leftover angle brackets, including those just decoded from &lt; and &gt;.
        htmlstring = htmlstring.Replace("<", "");
        htmlstring = htmlstring.Replace(">", "");
        htmlstring = htmlstring.Replace("\r\n", "");
        return htmlstring.Trim();
    }

    public static bool CheckInputPlayerName(string playername)
    {
        playername = StrUtil.Trim(playername);
        // Emptiness is judged after removing every NGUI symbol, so a name made only of tags is
        // rejected.
        if (string.IsNullOrEmpty(TrimAll(playername)))
        {
            PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage("182"), PopType.Common);
            return false;
        }
        //非法字符
        if (!unsafeconfig.CheckTextSafe(playername))
        {
            PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage("请不要在昵称中输入敏感的词汇哦！"), PopType.Common);
            return false;
        }
        // The 14-character limit applies after the checks and counts any colour-tag characters
        // that Trim kept.
        playername = playername.Substring(0, Mathf.Min(14, playername.Length));
        LocalDataManager.PlayerName = playername;
        return true;
    }

    public static string GetName()
    {
             
        Dictionary<string, NameConfig> mDic = NameConfig.Get();
        List<string> mKeysList = new List<string>(mDic.Keys);
        // Random.Range with ints excludes the upper bound, so every key can be picked.
        string index = mKeysList[UnityEngine.Random.Range(0, mKeysList.Count)];
        return GetConfigName(mDic[index]);
    }

    private static string GetConfigName(NameConfig nameConfig)
    {
        if (nameConfig == null)
        {
            // A null config gives "Pop" followed by a number from 0 to 999.
            return "Pop" + UnityEngine.Random.Range(0, 1000);
        }

        string[] nameKey1List = nameConfig.NameKey1.Split('|');
        string[] nameKey2List = nameConfig.NameKey2.Split('|');
        string nameTemp1 = LanguageManager.GetLanguage(nameKey1List[UnityEngine.Random.Range(0, nameKey1List.Length)]);
        string nameTemp2 = LanguageManager.GetLanguage(nameKey2List[UnityEngine.Random.Range(0, nameKey2List.Length)]);
        // If the two fragments together exceed 14 chars, e.g. 8 + 7 = 15, only the first is used.
        if (nameTemp1.Length + nameTemp2.Length > 14)
        {
            return nameTemp1;
        }
        return nameTemp1 + nameTemp2;
    }

    /// <summary>
    /// Checks run in this order: the password differs from the name, has 8 to 14 chars, uses only
    /// printable ASCII 33–126 (no spaces), and has at least one digit and one ASCII letter. The
    /// first failure shows its message and returns false. "abc12345" passes; "abcdefgh" fails on
    /// the digit rule.
    /// </summary>
    public static bool CheckPassword(string playername, string pass)
    {
        if (playername.Equals(pass))
        {
            PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage(1942), PopType.Common);
            return false;
        }
        if (pass.Length < 8 || pass.Length > 14)
        {
            PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage(295), PopType.Common);
            return false;
        }
        int n = 0;
        bool num = false;
        bool letter = false;
        foreach (char s in pass)
        {
            n = s;
            if (n > 126 || n < 33)
            {
                PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage(1940), PopType.Common);
                return false;
            }
            if (n > 47 && n < 58)
            {
                num = true;
            }
            if ((n > 64 && n < 91) || (n > 96 && n < 123))
            {
                letter = true;
            }
        }
        if (!num || !letter)
        {
            PopMessageItemMgr.Instance.ShowMsg(LanguageManager.GetLanguage(1941), PopType.Common);
            return false;
        }
        return true;
    }

    public static string ReplaceWrap(string value)
    {
        // Turns the two-character sequence backslash-n in stored text into a real line break.
        return value.Replace("\\n", "\n");
    }
}
