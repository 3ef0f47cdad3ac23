/*
 * Flag helpers on enums, plus string and RectTransform helpers. Every enum method unboxes both
 * operands to int through object, which works only for int-backed enums and plain ints. When a
 * cast fails, Has and Is return false, the T-typed Add and Remove rethrow it as an
 * ArgumentException, and the int-typed Add and Remove let the cast exception escape. The string
 * helpers compare char by char, ordinal and case-sensitive.
 */
using System;
using UnityEngine;

public static class EnumerationExtensions
{
    /// <summary>
    /// True when every bit of value is set in type: 0b0110 has 0b0010 but not 0b0011. A value of 0
    /// is always contained.
    /// </summary>
    public static bool Has<T>(this Enum type, T value)
    {
        try
        {
            return ((int)(object)type & (int)(object)value) == (int)(object)value;
        }
        catch
        {
            return false;
        }
    }

    public static bool Is<T>(this Enum type, T value)
    {
        try
        {
            return (int)(object)type == (int)(object)value;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// ORs the bits and unboxes the int back to T, so T must be an int-backed enum or int itself.
    /// For example, 0b0100 add 0b0010 gives 0b0110.
    /// </summary>
    public static T Add<T>(this Enum type, T value)
    {
        try
        {
            return (T)(object)((int)(object)type | (int)(object)value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not append value from enumerated type '{0}'.",
                    typeof(T).Name
                    ), ex);
        }
    }

    /// <summary>
    /// Clears value's bits with AND NOT: 0b0110 remove 0b0010 gives 0b0100. Removing a bit that is
    /// not set leaves type unchanged.
    /// </summary>
    public static T Remove<T>(this Enum type, T value)
    {
        try
        {
            return (T)(object)((int)(object)type & ~(int)(object)value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not remove value from enumerated type '{0}'.",
                    typeof(T).Name
                    ), ex);
        }
    }

    /// <summary>
    /// In the int overloads, T cannot be inferred from the arguments, so callers must name it
    /// explicitly.
    /// </summary>
    public static bool Has<T>(this Enum type, int value)
    {
        try
        {
            return ((int)(object)type & value) == value;
        }
        catch
        {
            return false;
        }
    }

    public static bool Is<T>(this Enum type, int value)
    {
        try
        {
            return (int)(object)type == value;
        }
        catch
        {
            return false;
        }
    }

    public static T Add<T>(this Enum type, int value)
    {
        return (T)(object)((int)(object)type | (int)(object)value);
    }

    /// <summary>
    /// 删除一个Flag
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static T Remove<T>(this Enum type, int value)
    {
        return (T)(object)((int)(object)type & ~(int)(object)value);
    }

    #region 字符串扩展
    /// <summary>
    /// True once every character of value has matched from the start. An empty value always
    /// matches, and a value longer than str never does.
    /// </summary>
    public static bool StartWith(this string str, string value)
    {
        int n = str.Length;
        int v = value.Length;
        int i = 0, j = 0;
        for (; i < n && j < v; i++, j++)
        {
            char ch = str[i];
            if (ch != value[j])
                break;
        }
        return j == v;
    }
    /// <summary>
    /// 去掉一个字符串前面和后面指定的字符
    /// </summary>
    /// <param name="str"></param>
    /// <param name="c"></param>
    /// <returns></returns>
    public static String TrimChar(this string str, char c)
    {
        return trimchar(str, c, true, true);
    }
    /// <summary>
    /// 去掉一个字符串前面指定的字符
    /// </summary>
    /// <param name="str"></param>
    /// <param name="c"></param>
    /// <returns></returns>
    public static String TrimStartChar(this string str, char c)
    {
        return trimchar(str, c, true, false);
    }
    /// <summary>
    /// 去掉一个字符串后面指定的字符
    /// </summary>
    /// <param name="str"></param>
    /// <param name="c"></param>
    /// <returns></returns>
    public static String TrimEndChar(this string str, char c)
    {
        return trimchar(str, c, false, true);
    }

    /// <summary>
    /// Scans inward from each enabled end while the character equals c. "--ab--" trimmed of '-'
    /// gives start 2 and end 3, so "ab". A string made only of c leaves start past end and yields
    /// empty. When nothing is trimmed the same instance is returned, and null or empty input comes
    /// back unchanged.
    /// </summary>
    private static string trimchar(string str, char c, bool trimStart, bool trimEnd)
    {
        if (string.IsNullOrEmpty(str))
            return str;
        int len = str.Length;
        int start = 0, end = len - 1;
        if (trimStart)
            for (; start < len; start++)
            {
                if (str[start] != c)
                    break;
            }
        if (trimEnd)
            for (; end >= 0; end--)
            {
                if (str[end] != c)
                    break;
            }

        if (start == 0 && end == len - 1)
            return str;

        if (start <= end)
            return str.Substring(start, end - start + 1);
        else
            return string.Empty;
    }

    /// <summary>
    /// Mirror of StartWith that walks both strings from their last characters. It is true when
    /// value runs out (j below 0) before any mismatch.
    /// </summary>
    public static bool EndWith(this string str, string value)
    {
        int n = str.Length - 1;
        int v = value.Length - 1;
        int i = n, j = v;
        for (; i >= 0 && j >= 0; i--, j--)
        {
            char ch = str[i];
            if (ch != value[j])
                break;
        }
        return j < 0;
    }
    #endregion

    #region RectTransform 扩展
    public static void SetAnchorAndPreservePosition(this RectTransform rectTransform, Vector2 newAnchorMin, Vector2 newAnchorMax)
    {
        if (rectTransform == null)
        {
            Debug.LogError("RectTransform 不能为空！");
            return;
        }

        // 记录当前的世界位置和尺寸
        Vector3 originalPosition = rectTransform.position;
        // Captured before the anchors change, because changing anchors alters rect. The world
        // position is written back at the end, after the anchoredPosition shift.
        Vector2 originalSize = rectTransform.rect.size;

        // 获取父级 RectTransform 的尺寸
        RectTransform parentRect = rectTransform.parent as RectTransform;
        if (parentRect == null)
        {
            Debug.LogError("父级 RectTransform 未找到！");
            return;
        }
        // parentSize is used twice: to shift anchoredPosition by the anchor change, and to set
        // sizeDelta to the original size minus the new anchor span times parentSize. With anchors
        // at 0 and 1 on an 800-wide parent, an 800-wide rect gets sizeDelta 0.
        Vector2 parentSize = parentRect.rect.size;

        // 记录当前的锚点和轴心点
        Vector2 originalAnchorMin = rectTransform.anchorMin;
        Vector2 originalAnchorMax = rectTransform.anchorMax;
        Vector2 originalPivot = rectTransform.pivot;

        // 设置新的锚点
        rectTransform.anchorMin = newAnchorMin;
        rectTransform.anchorMax = newAnchorMax;

        // 计算锚点偏移的距离（基于父级尺寸的比例）
        Vector2 anchorOffsetMin = newAnchorMin - originalAnchorMin;
        Vector2 anchorOffsetMax = newAnchorMax - originalAnchorMax;

        // 调整位置以保持原来的世界坐标不变
        rectTransform.anchoredPosition += new Vector2(
            anchorOffsetMin.x * parentSize.x * originalPivot.x,
            anchorOffsetMin.y * parentSize.y * originalPivot.y
        );

        // 恢复原始的世界位置
        rectTransform.position = originalPosition;

        // 保持原来的尺寸
        rectTransform.sizeDelta = originalSize - Vector2.Scale(newAnchorMax - newAnchorMin, parentSize);
    }
    #endregion
}
