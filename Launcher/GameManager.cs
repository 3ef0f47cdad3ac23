using System;
using UnityEngine;

/// <summary>
/// The AOT side's game state: the Launcher, the package and asset versions, and quitting.
/// </summary>
public static class GameManager
{
    public static Launcher Launcher;

    /// <summary> Set while the program itself quits, so the quit needs no confirmation. </summary>
    public static bool ProcessQuit;

    /// <summary> Log every network message. </summary>
    public static bool IsMsgLog;

    /// <summary> The asset version the game runs with (after the update check). </summary>
    public static AssetVersion curAssetVersion;

    private static AssetVersion mSoftInfo;

    /// <summary> The version of the installed package (version.bin among its resources), null if missing. </summary>
    public static AssetVersion softInfo
    {
        get
        {
            if (mSoftInfo == null)
            {
                var bytes = FileUtil.LoadBytesFromResources("version.bin");
                if (bytes != null)
                    mSoftInfo = new AssetVersion(bytes);
            }
            return mSoftInfo;
        }
        set => mSoftInfo = value;
    }

    /// <summary> Nothing here listens for the close decision. </summary>
    public static void DispatchWantClose(bool canClose)
    {
    }

    public static void Quit()
    {
        ProcessQuit = true;
        Application.Quit();
    }

    /// <summary> The error reporter's shake gesture is not here: nothing to pause. </summary>
    public static void SetReporterSleep(bool sleep)
    {
    }
}
