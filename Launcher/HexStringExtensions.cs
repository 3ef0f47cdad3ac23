/*
 * Converts between hex text and bytes, and decodes zero-terminated bytes with
 * GlobalDefine.defaultEncoding. Also parses numbers from split fields leniently, falling back to a
 * default instead of throwing.
 */
using System;
using System.Globalization;
using System.Text;

public static class HexStringExtensions
{
	public static byte[] HexStringToBytes(this string source)
	{
		// Maps each character by its ASCII offset without validating it. Pairs combine as high
		// nibble then low, so "1F" gives 1<<4 + 15 = 31. An odd-length string drops its last
		// character.
		var len = source.Length;

		var tmp = 0;
		var result = new byte[len / 2];
		for (var i = 0; i < len; i++)
		{
			int tcon;
			if (source[i] >= 'a')
			{
				tcon = source[i] - 97 + 10;
			}
			else if (source[i] >= 'A')
			{
				tcon = source[i] - 65 + 10;
			}
			else
			{
				tcon = source[i] - 48;
			}

			if (i % 2 == 1)
			{
				tmp += tcon;
				result[i / 2] = (byte)tmp;
			}
			else
			{
				tmp = tcon << 4;
			}
		}
		return result;
	}

	public static string BytesToHexString(this byte[] data)
	{
		var str = new StringBuilder();
		for (var i = 0; i < data.Length; i++)
		{
			// x2 writes two lowercase digits per byte, so 0x0A becomes "0a".
			str.AppendFormat("{0:x2}", data[i]);
		}
		return str.ToString();
	}
	
	public static string ToStr(this byte[] bytes, int start, int length)
	{
		// Clamps length to what remains after start, then stops at the first zero byte. With { 1,
		// 2, 0, 3 }, only the first two bytes are decoded.
		length = Math.Min(length, bytes.Length - start);
		for (int i = 0; i < length; ++i)
		{
			if (bytes[start + i] == 0)
			{
				length = i;
				break;
			}
		}
		return GlobalDefine.defaultEncoding.GetString(bytes, start, length);
	}

	public static string ToStr(this byte[] bytes, int start)
	{
		var length = bytes.Length;
		return ToStr(bytes, start, length);
	}

	public static string ToStr(this byte[] bytes)
	{
		var length = bytes.Length;
		return ToStr(bytes, 0, length);
	}
	
	/// <summary>
	/// 取固定长度的字符串
	/// </summary>
	/// <param name="bytes"></param>
	/// <param name="size"></param>
	/// <returns></returns>
	public static string ToStr2(this byte[] bytes, int size)
	{
		return GlobalDefine.defaultEncoding.GetString(bytes, 0, size);
	}

	/// <summary>
	/// 16进制的字符串专Int
	/// </summary>
	/// <param name="_This"></param>
	/// <returns></returns>
	public static int ToHexInt(this string _This)
	{
		// int.Parse throws on non-hex text. "FF" gives 255, and "FFFFFFFF" gives -1.
		return int.Parse(_This, NumberStyles.HexNumber);
	}
	
	/// <summary>
	/// 字符串按指定的符号分隔数组。如果不指定分割符，默认是竖线 "|"
	/// </summary>
	public static string[] SplitEx(this string _This, char c = '|')
	{
		return _This.Split(c, StringSplitOptions.None);
	}

	/// <summary>
	/// 转换为整数，如果转换失败，返回默认值
	/// </summary>
	public static int ToInt(this string _This, int defaultVal = 0)
	{
		int n;

		if (!int.TryParse(_This, out n))
			return defaultVal;

		return n;
	}

	public static int I(this string[] strArr, int index)
	{
		return strArr[index].ToInt(-1);
	}

	public static int I0(this string[] strArr, int index)
	{
		return strArr[index].ToInt(0);
	}

	public static short SI(this string[] strArr, int index)
	{
		return (short)strArr.I(index);
	}

	/// <summary>
	/// 转换为无符号整数，如果转换失败，返回默认值
	/// </summary>
	public static uint ToUInt(this string _This, uint defaultVal = 0)
	{
		uint n;

		if (!uint.TryParse(_This, out n))
			return defaultVal;

		return n;
	}

	/// <summary>
	/// 取得数组的指定下标的字符串转成uint类型. 如果转换失败, 返回uint.MaxValue
	/// </summary>
	public static uint U(this string[] strArr, int index)
	{
		return strArr[index].ToUInt(uint.MaxValue);
	}

	/// <summary>
	/// 取得数组的指定下标的字符串转成uint类型. 如果转换失败, 返回0
	/// </summary>
	public static uint U0(this string[] strArr, int index)
	{
		return strArr[index].ToUInt(0);
	}
}
