/*
 * Turns durations in seconds and Unix timestamps into display text, mostly through LanguageManager
 * keys filled with computed numbers, plus a few parsing and character-range checks. Timestamp
 * helpers take whole seconds as a string, convert them to ticks and add them to the epoch in local
 * time. Duration helpers choose a format by which units are non-zero or by the largest unit
 * reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QQMath
{
	/// <summary>
	/// Whole minutes, seconds alone and everything else each use their own key. Example: 120 gives
	/// 2 and 0, the first branch; 125 gives 2 and 5, the last; 0 also lands in the last with 0 and
	/// 0.
	/// </summary>
	public static string GetTime(uint time)
	{
		uint minute = 0;
		uint second = 0;
		if (time >= 60)
		{
			minute = (uint)(time / 60);
		}
		time = time % 60;
		second = time;
		if (minute > 0 && second == 0)
		{
			return LanguageManager.GetLanguage("146", minute);
		}
		else if (minute == 0 && second > 0)
		{
			return LanguageManager.GetLanguage("147", second);
		}
		else
		{
			return LanguageManager.GetLanguage("187", minute, second);
		}
	}


    public static string GetChinaTime(int times)
    {
        int hour = 0;
        int min = 0;
        int sec = 0;

        // Example: 3725 gives hour 1, min 2, sec 5 and the hour branch; under 60 uses the
        // seconds-only key.
        hour = times / 3600;
        min = (times - hour * 3600) / 60;
        sec = times - hour * 3600 - min * 60;

		if (hour > 0)
        {
            return LanguageManager.GetLanguage("1755", hour,min,sec);
        }
        else if (min > 0)
        {
            return LanguageManager.GetLanguage("187", min, sec);
        }
        else
        {
            return LanguageManager.GetLanguage("147", sec);
        }
    }
	//时间格式 00：00：00
	public static string GetDefualtTime(int time)
	{
		if(time < 0)
			time = 0;
		string result = string.Empty;
		// Hours are not wrapped at 24 and '#00' pads to two digits, so 90061 gives 25:01:01.
		result += ((int)(time/3600)).ToString("#00") + ":";//小时
		result += ((int)((time%3600)/60)).ToString("#00") + ":";//分钟
		result += (time % 60).ToString("#00");
		return result;
	}

    /// <summary>
    /// 计时相关 分不到一小时  00：00
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetCountTime(uint time)
    {
        string timeStr = string.Empty;

        // Minutes are not wrapped into hours: 3725 gives 62:05.
        timeStr = timeStr + ((int)(time / 60)).ToString("#00") + ":";
        timeStr = timeStr + (time % 60).ToString("#00");

        return timeStr;
    }

    /// <summary>
    /// Picks the largest unit reached, a month being 30 days, and passes its whole count as text;
    /// 7200 reaches the hour branch with 2. Under 60 seconds the minute key gets 1.
    /// </summary>
    public static string GetOldTime(uint time)
    {
        //月
        if (time >= 30 * 24 * 3600)
        {
            return LanguageManager.GetLanguage("900", (time / 30 / 24 / 3600).ToString());
        }
        else if (time >= 24 * 3600)
        {
            return LanguageManager.GetLanguage("899", (time / 3600 / 24).ToString());
        }
        else if (time >= 3600)
        {
            return LanguageManager.GetLanguage("898", (time / 3600).ToString());
        }
        else if (time >= 60)
        {
			return LanguageManager.GetLanguage("897", (time / 60).ToString());
        }
        else
        {
            return LanguageManager.GetLanguage("897", "1");
        }
    }

    public static string GetOldTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Seven zeros multiply whole seconds by ten million, the ticks in one second, so "1" is
        // one second past the epoch; non-numeric input makes long.Parse throw.
        long lTime = long.Parse(timeStamp +"0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        dtStart = dtStart.Add(toNow);
        // Under 30 days the relative text is used; older times show month, day, hour and minute,
        // with the year only when it differs from the current one.
        if ((DateTime.Now-dtStart).TotalSeconds < 3600 * 24 * 30)
        {
            return GetOldTime((uint)(DateTime.Now - dtStart).TotalSeconds);
        }
        else if(DateTime.Now.Year == dtStart.Year)
        {
            return dtStart.Month + "-" + dtStart.Day + "  " + dtStart.Hour.ToString("#00") + ":" + dtStart.Minute.ToString("#00");
        }
        return dtStart.Year + "-" + dtStart.Month + "-" + dtStart.Day + "  " + dtStart.Hour.ToString("#00") + ":" + dtStart.Minute.ToString("#00");
    }

    public static uint GetSysTime(int month, int day, int hour, int min)
    {
        return (uint)DateTime.Now.Ticks;
    }

    /// <summary>
    /// 语音消息需要显示的时间 显示成 00:00.00
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetSoundTime(int time)
    {
        if (time < 0)
            time = 0;
        string result = string.Empty;
        result += ((int)(time / 3600)).ToString("#00") + ":";//小时
        // Like GetDefualtTime but with a dot before the seconds: 125 gives 00:02.05.
        result += ((int)(time % 3600 / 60)).ToString("#00") + ".";
        result += (time % 60).ToString("#00");
        return result;
    }

    public static string FormatUnixTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        // Year, month and day are not zero-padded.
        return dtStart.Add(toNow).Year + "/" + dtStart.Add(toNow).Month + "/" + dtStart.Add(toNow).Day;
    }


    public static string FormatUnix(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        dtStart = dtStart.Add(toNow);
        if (DateTime.Now.Year == dtStart.Year)
        {
            return dtStart.Month + "-" + dtStart.Day + "  " + dtStart.Hour.ToString("#00") + ":" + dtStart.Minute.ToString("#00");
        }
        return dtStart.Year + "-" + dtStart.Month + "-" + dtStart.Day + "  " + dtStart.Hour.ToString("#00") + ":" + dtStart.Minute.ToString("#00");
    }

	//仅仅显示小时分钟
    public static string FormatUnixTimeHourAndMin(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        dtStart = dtStart.Add(toNow);
 
        return dtStart.Hour.ToString ("#00") + ":" + dtStart.Minute.ToString("#00");
    }
    public static string GetCityStr(int id)
    {
        CityConfig city = Singleton<ConfigManager>.Instance.GetCityConfig(id);
        if (city == null)
        {
            // A fixed fallback string is returned as is when no city config exists.
            return "1819";
        }
        return city.Name;
    }
    public static string getShopTime(int t)
    {
        // Example: 93600 gives 26 hours, so day 1 and hour 2, and both strings are joined; 0 uses
        // its own key, and under an hour reaches the hour key with 0.
        int hour = t / 3600;
        int day = hour / 24;
        hour = hour % 24;
        string str = "";
        str = LanguageManager.GetLanguage("145", hour);
        if (t == 0)
        {
            str = LanguageManager.GetLanguage("1600");
        }
        if (day > 0)
        {
            if (hour > 0)
            {
                str = LanguageManager.GetLanguage("144", day) + LanguageManager.GetLanguage("145", hour);
            }
            else
            {
                str = LanguageManager.GetLanguage("144", day);
            }
        }
        // The chosen text is wrapped in one more language entry.
        return LanguageManager.GetLanguage(4183, str);
    }
    public static string GetCountryStr(int id)
    {
        CountryConfig contry = Singleton<ConfigManager>.Instance.GetCountryConfig(id);
        if (contry == null)
        {
            return "flag_58";
        }
        return contry.Icon;
    }

    public static string GetOneTime(double time)
    {
        // Only the largest whole unit is shown; under 60 a fixed key without a number is used.
        if (time >= 86400)
        {
            return LanguageManager.GetLanguage("144", ((int)(time / 86400)).ToString());
        }
        else if (time >= 3600)
        {
            return LanguageManager.GetLanguage("145", ((int)(time / 3600)).ToString());
        }
        else if (time >= 60)
        {
            return LanguageManager.GetLanguage("146", ((int)(time / 60)).ToString());
        }
        else
        {
            return LanguageManager.GetLanguage("1961");
        }
    }

    public static Vector3 String2Vector3(string str)
    {
        Vector3 a = Vector3.zero;
        if (string.IsNullOrEmpty(str))
        {
            return a;
        }
        // Missing parts stay 0 and parts past the third are ignored: '1.5,2' gives (1.5, 2, 0); a
        // non-numeric part makes float.Parse throw.
        string[] temp = str.Split(',');
        if (temp.Length > 0)
        {
            a.x = float.Parse(temp[0]);
        }
        if (temp.Length > 1)
        {
            a.y = float.Parse(temp[1]);
        }
        if (temp.Length > 2)
        {
            a.z = float.Parse(temp[2]);
        }
        return a;
    }

    public static bool isAllNumber(string str)
    {
        bool flag = true;
        // True only when every code point is in 48 to 57; an empty string returns true.
        for (int i = 0; i < str.Length; i++)
        {
            flag = false;
            int strInt = char.ConvertToUtf32(str, i);
            if (strInt >= 48 && strInt <= 57)
            {
                flag = true;
            }
            if (!flag)
            {
                return false;
            }
        }
        return true;
    }

    public static bool isHaveFilterWord(string str)
    {
        List<int[]> FilterRange = new List<int[]>();
        FilterRange.Add(new int[2] { 48, 57 });
        FilterRange.Add(new int[2] { 65, 90 });
        FilterRange.Add(new int[2] { 95, 95 });
        FilterRange.Add(new int[2] { 97, 122 });
        // The allowed ranges depend on platform.IsLanguageChinese: one extra range when true, six
        // others when false.
        if (platform.IsLanguageChinese)
        {
            FilterRange.Add(new int[2] { 19968, 40895 });
        }
        if (!platform.IsLanguageChinese)
        {
            FilterRange.Add(new int[2] { 12352, 12447 });
            FilterRange.Add(new int[2] { 12448, 12543 });
            FilterRange.Add(new int[2] { 44032, 55215 });
            FilterRange.Add(new int[2] { 1024, 1279 });
            FilterRange.Add(new int[2] { 1280, 1327 });
            FilterRange.Add(new int[2] { 1536, 1791 });
        }
        bool flag = true;
        // Returns true at the first character outside every allowed range, false when all fit or
        // the string is empty.
        for (int i = 0; i < str.Length; i++)
        {
            flag = true;
            foreach (int[] range in FilterRange)
            {
                int strInt = char.ConvertToUtf32(str, i);
                if (strInt >= range[0] && strInt <= range[1])
                {
                    flag = false;
                }
            }
            if (flag)
            {
                return true;
            }
        }
        return false;
    }


    public static int Ceiling(uint a, int b)
    {
        // Divides in double precision and rounds up, so 7 and 2 give 4, as do 8 and 2.
        return (int)Math.Ceiling((double)a / (double)b);
    }
}
