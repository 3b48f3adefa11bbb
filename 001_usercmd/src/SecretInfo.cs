/*
 * Static string encoders: an MD5 digest rendered as hex, and a UTF-8 round trip through Base64.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class SecretInfo
{
	// Return MD5 value of input
	public static string ToMd5(string str)
	{
		byte[] b = System.Text.Encoding.UTF8.GetBytes(str);

		byte[] result;
		using (MD5 md5 = new MD5CryptoServiceProvider())
		{
			result = md5.ComputeHash(b);
		}

		// Strips the dashes BitConverter inserts and lowercases the result, giving 32 hex
		// characters for the 16-byte digest.
		return BitConverter.ToString(result).Replace("-", string.Empty).ToLower();
	}

	// Return Base64 encoding of UTF8 string.
	public static string ToBase64(string text)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
		string encodeResult = Convert.ToBase64String(bytes);
		return encodeResult;
	}

	// Return UTF8 string value of Base64 text.
	// If argument pass a UTF8 string, might got a exception
	public static string FromBase64(string text)
	{
		// Text containing '%' is only URL-unescaped and returned as is, with no Base64 decoding.
		if (text.Contains("%"))//ios 获取地址时，base64进行了转码导致这里解码出错
		{
			return System.Uri.UnescapeDataString(text);
		}
		// Input that is not valid Base64 makes Convert.FromBase64String throw FormatException.
		byte[] bytes = Convert.FromBase64String(text);
		string result = System.Text.Encoding.UTF8.GetString(bytes);
		return result;
	}
}
