/*
 * Localises text. LanguageConfig.Get finds a record by key, and reflection reads the property
 * named after currLanguage, falling back to the English property. Arguments are then formatted in,
 * and each literal backslash-n pair becomes a newline. When no record exists, the key itself
 * passes through formatting and newline handling. FilterUILable replaces each label's text with
 * its translation.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Text;

public class LanguageManager
{
	/// <summary>
	/// 当前语言
	/// </summary>
	public static SystemLanguage currLanguage = SystemLanguage.Chinese;
	/// <summary>
	/// 获取客户端语言数据中对应的数据
	/// </summary>
	/// <returns>The language.</returns>
	/// <param name="key">Key.</param>
	/// <param name="args">Arguments.</param>
	public static string GetLanguage(object key, params object[] args)
	{
		LanguageConfig langCfg = LanguageConfig.Get(key.ToString());
		if (langCfg != null)
		{
			Type type = langCfg.GetType();
			//根据语言动态加载对应字符串
			PropertyInfo proInfo = type.GetProperty(currLanguage.ToString());
			if (proInfo == null)
				proInfo = type.GetProperty(SystemLanguage.English.ToString());
			if (proInfo != null)
			{
				// The translated text replaces the key, so formatting below works on the localised
				// string.
				key = (string)proInfo.GetValue(langCfg, null);
			}
		}

		//处理参数
		if (args != null && args.Length > 0)
		{
			//格式化字符串  
			key = string.Format(key.ToString(), args);
		}

		return ProgressNewLine(key.ToString());
	}

	public static string GetLanguage(string key, params object[] args)
	{
		LanguageConfig langCfg = LanguageConfig.Get(key);
		if (langCfg != null)
		{
			Type type = langCfg.GetType();
			//根据语言动态加载对应字符串
			PropertyInfo proInfo = type.GetProperty(currLanguage.ToString());
			if (proInfo == null)
				proInfo = type.GetProperty(SystemLanguage.English.ToString());
			if (proInfo != null)
			{
				key = (string)proInfo.GetValue(langCfg, null);
			}
		}
		
		//处理参数
		if (args != null && args.Length > 0)
		{
			//格式化字符串  
			key = string.Format(key, args);
		}
		
		return ProgressNewLine(key);
	}

	public static string ProgressNewLine(string text)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0, imax = text.Length; i < imax; i++)
		{
			char c = text[i];
			// Example: the characters a, \, n, b become "a", newline, "b". A lone trailing
			// backslash is kept.
			if (text[i] == '\\')
			{
				if(i < imax - 1 && text[i + 1] == 'n')
				{
					c = '\n';
					i++;
				}
			}
			sb.Append(c);
		}
		return sb.ToString();
	}

	/// <summary>
	/// 逐个遍历UILabel更改语言文字
	/// </summary>
	/// <param name="parent"></param>
	public static void FilterUILable(Transform parent)
	{
		// Inactive children are included. Each label's current text is used as the key, so a
		// second pass looks up already translated text.
		UILabel[] lables = parent.GetComponentsInChildren<UILabel>(true);
		foreach(var item in lables)
		{
			if(item != null)
			{
				item.text = LanguageManager.GetLanguage(item.text);	
			}
		}
	}
}
