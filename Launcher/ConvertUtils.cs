/*
 * Converts Chinese text between simplified and traditional characters through native OpenCC calls.
 * One converter per direction is opened on first use and kept in a static field for the life of
 * the process, shared by all callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Text conversions of the client: simplified and traditional Chinese, through the OpenCC library
/// (Debian package libopencc1.1).
/// </summary>
public static class ConvertUtils
{
    private const string OpenCC = "libopencc.so.1.1";

    [DllImport(OpenCC)]
    private static extern IntPtr opencc_open(string configFileName);

    [DllImport(OpenCC)]
    private static extern IntPtr opencc_convert_utf8(IntPtr opencc, byte[] input, UIntPtr length);

    [DllImport(OpenCC)]
    private static extern void opencc_convert_utf8_free(IntPtr text);

    private static IntPtr toTraditional = IntPtr.Zero;
    private static IntPtr toSimplified = IntPtr.Zero;

    /// <summary> The text in traditional (toTraditional) or simplified Chinese characters. </summary>
    public static string ConvertChineseText(string text, bool toTraditional)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        IntPtr converter;
        // Guards the lazy open so that two threads cannot open the same converter twice; the
        // parameter hides the field, hence the name ConvertUtils.toTraditional.
        lock (OpenCC)
        {
            if (toTraditional)
                converter = ConvertUtils.toTraditional == IntPtr.Zero ? (ConvertUtils.toTraditional = opencc_open("s2t.json")) : ConvertUtils.toTraditional;
            else
                converter = toSimplified == IntPtr.Zero ? (toSimplified = opencc_open("t2s.json")) : toSimplified;
        }
        // The code treats -1 as a failed open, and that value is stored in the field like a
        // handle, so later calls in that direction throw here again.
        if (converter == new IntPtr(-1))
            throw new InvalidOperationException("OpenCC could not load its dictionaries");
        var bytes = Encoding.UTF8.GetBytes(text);
        // The length counts UTF-8 bytes, not chars: "汉字" is 2 chars but 6 bytes.
        IntPtr result = opencc_convert_utf8(converter, bytes, (UIntPtr)bytes.Length);
        try
        {
            return Marshal.PtrToStringUTF8(result);
        }
        finally
        {
            opencc_convert_utf8_free(result);
        }
    }
}
