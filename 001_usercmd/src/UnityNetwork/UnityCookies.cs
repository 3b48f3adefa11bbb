/*
 * Session cookies for WWW requests. ParseCookies reads the Set-Cookie header of a finished reply
 * into name -> value (attributes such as path or expires are dropped), or null when the reply
 * sets none. GetCookieRequestHeader turns such a dictionary into request headers holding one
 * "Cookie: a=1; b=2" line.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static class UnityCookies
{
    // Several cookies in one header are joined by commas; a comma inside an expires date is not
    // followed by "name=".
    private static readonly Regex _cookieSplit = new Regex(@",(?=\s*[^;,=\s]+=)");

    public static Dictionary<string, string> ParseCookies(WWW www)
    {
        string header = null;
        foreach (KeyValuePair<string, string> kv in www.responseHeaders)
        {
            if (string.Equals(kv.Key, "Set-Cookie", StringComparison.OrdinalIgnoreCase))
            {
                header = kv.Value;
            }
        }
        if (string.IsNullOrEmpty(header))
        {
            return null;
        }

        Dictionary<string, string> cookies = new Dictionary<string, string>();
        foreach (string cookie in _cookieSplit.Split(header))
        {
            string pair = cookie.Split(';')[0];
            int eq = pair.IndexOf('=');
            if (eq > 0)
            {
                cookies[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
            }
        }
        return cookies.Count > 0 ? cookies : null;
    }

    public static Dictionary<string, string> GetCookieRequestHeader(Dictionary<string, string> cookies)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> kv in cookies)
        {
            pairs.Add(kv.Key + "=" + kv.Value);
        }
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Cookie", string.Join("; ", pairs.ToArray()));
        return headers;
    }
}
