using System;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// The application and its window: process checks, frame rate, resolution, UI scale and screen notches.
/// </summary>
public static class AppManager
{
    /// <summary> True lets several clients run at once (no single-process check). </summary>
    public static bool IsWinMultiRunExemptedCheck;

    /// <summary> The full version (all systems open). </summary>
    public static bool IsAdvancedVerSion = true;


    public static float TopNotchSize { get; private set; }

    public static float BottomNotchSize { get; private set; }

    public static ScreenOrientation CurOrientation => Screen.orientation;

    public static event Action OnNotchAreaChanged;

    public static int ScreenWidth => Screen.width;

    public static int ScreenHeight => Screen.height;

    /// <summary> The scale of the main UI parts on a screen narrower than 16:9. </summary>
    public static Vector3 ScaleUI { get; private set; } = Vector3.one;

    public static void Init()
    {
        SetFrameRate(60);
        float rate = (float)ScreenWidth / Math.Max(1, ScreenHeight) / (16f / 9f);
        ScaleUI = rate < 1f ? new Vector3(rate, rate, 1f) : Vector3.one;
    }

    public static bool NeedsMainUIScale()
    {
        return ScaleUI.x < 1f;
    }

    /// <summary> How many processes of this program run on the machine. </summary>
    public static int GetCurProcessCount()
    {
        using (var current = Process.GetCurrentProcess())
            return Process.GetProcessesByName(current.ProcessName).Length;
    }

    /// <summary> Starts a program from a command line ("file args..."); 0 if it started. </summary>
    public static int CallOtherProcess(string cmdLine)
    {
        try
        {
            cmdLine = cmdLine.Trim();
            int split = cmdLine.IndexOf(' ');
            var info = new ProcessStartInfo(split < 0 ? cmdLine : cmdLine.Substring(0, split), split < 0 ? string.Empty : cmdLine.Substring(split + 1))
            {
                UseShellExecute = false,
            };
            using (var process = Process.Start(info))
                return process == null ? -1 : 0;
        }
        catch (Exception e)
        {
            Log.Error("CallOtherProcess failed: " + cmdLine + " " + e.Message);
            return -1;
        }
    }

    public static nint GetProcessWnd()
    {
        using (var current = Process.GetCurrentProcess())
            return current.MainWindowHandle;
    }

    public static void SetWindowTitle(string title)
    {
    }

    public static void SetFrameRate(int frameRate)
    {
        Application.targetFrameRate = frameRate;
    }

    public static void SetResolution(int width, int height, bool fullScreen)
    {
        Screen.SetResolution(width, height, fullScreen);
    }

    public static void SetNotchOffsetTop(float size)
    {
        TopNotchSize = size;
        OnNotchAreaChanged?.Invoke();
    }

    public static void SetNotchOffsetBottom(float size)
    {
        BottomNotchSize = size;
        OnNotchAreaChanged?.Invoke();
    }
}
