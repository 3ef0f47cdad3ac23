using cfg;
using System;
using UnityEngine;

public abstract class WordFilter
{
	public static string[] s_filters;

	/// <summary>
	/// Masks banned words, letting up to filter_deep characters fall between letters of a match;
	/// check_only returns true on the first match without changing text.
	/// </summary>
	public static bool filter(string content, out string result_str, int filter_deep = 1, bool check_only = false, bool bTrim = false, string replace_str = "*")
	{
		string text = content;
		if (bTrim && text != null)
		{
			text = text.Trim();
		}
		result_str = text;
		if (content == "" || content == null)
		{
			return false;
		}
		if (s_filters == null)
		{
			return false;
		}
		bool flag = false;
		foreach (string text2 in s_filters)
		{
			// Pattern copies of replace_str are dropped, so a pattern of only asterisks is
			// skipped.
			string text3 = text2.Replace(replace_str, "");
			if (text3.Length != 0)
			{
				bool flag2 = true;
				// Repeats until this pattern no longer matches, so every occurrence is masked,
				// including ones formed after earlier masking.
				while (flag2)
				{
					int num = -1;
					int num2 = -1;
					for (int j = 0; j < text3.Length; j++)
					{
						string text4 = text3.Substring(j, 1);
						if (!(text4 == replace_str))
						{
							if (num2 + 1 >= text.Length)
							{
								flag2 = false;
								break;
							}
							int num3 = text.IndexOf(text4, num2 + 1, StringComparison.OrdinalIgnoreCase);
							if (num3 == -1)
							{
								flag2 = false;
								break;
							}
							// With filter_deep 1, letters may be at most two apart: "b x a" fails,
							// "bxa" matches "ba".
							if (j > 0 && num3 - num2 > filter_deep + 1)
							{
								num2 = num;
								num = -1;
								j = -1;
								continue;
							}
							num2 = num3;
							if (num == -1)
							{
								num = num3;
							}
						}
					}
					if (flag2)
					{
						if (check_only)
						{
							return true;
						}
						flag = true;
						string text5 = text.Substring(0, num);
						// Every character from first to last matched letter is masked, gap
						// characters included.
						for (int k = num; k <= num2; k++)
						{
							text5 += replace_str;
						}
						string text6 = text.Substring(num2 + 1);
						text = text5 + text6;
					}
				}
			}
		}
		result_str = text;
		return flag;
	}
}
