/*
 * Masks words from the shared s_filters list inside a string, matching each pattern's letters in
 * order case-insensitively with up to filter_deep other characters allowed between consecutive
 * letters, and repeats each pattern until it no longer matches.
 */
using cfg;
using System;
using UnityEngine;

public abstract class WordFilter
{
	/// <summary>
	/// Patterns to mask; while null, filter returns false and result_str is the input, trimmed if
	/// asked.
	/// </summary>
	public static string[] s_filters;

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
		bool masked = false;
		foreach (string pattern in s_filters)
		{
			string letters = pattern.Replace(replace_str, "");
			if (letters.Length != 0)
			{
				bool matching = true;
				while (matching)
				{
					int matchStart = -1;
					int matchEnd = -1;
					for (int j = 0; j < letters.Length; j++)
					{
						string letter = letters.Substring(j, 1);
						if (!(letter == replace_str))
						{
							if (matchEnd + 1 >= text.Length)
							{
								matching = false;
								break;
							}
							int found = text.IndexOf(letter, matchEnd + 1, StringComparison.OrdinalIgnoreCase);
							if (found == -1)
							{
								matching = false;
								break;
							}
							// Gap too wide: with filter_deep 1, letters at 0 and 3 give 3 > 2, so
							// the scan restarts the pattern just after the first matched letter.
							if (j > 0 && found - matchEnd > filter_deep + 1)
							{
								matchEnd = matchStart;
								matchStart = -1;
								j = -1;
								continue;
							}
							matchEnd = found;
							if (matchStart == -1)
							{
								matchStart = found;
							}
						}
					}
					if (matching)
					{
						if (check_only)
						{
							return true;
						}
						masked = true;
						string maskedText = text.Substring(0, matchStart);
						// Every character of the span, gap characters included, becomes one
						// replace_str.
						for (int k = matchStart; k <= matchEnd; k++)
						{
							maskedText += replace_str;
						}
						string rest = text.Substring(matchEnd + 1);
						text = maskedText + rest;
					}
				}
			}
		}
		result_str = text;
		return masked;
	}
}
