/*
 * Bootstraps the game and stays alive across scenes. Start hooks the quit request, initializes the
 * managers and passes startGame to MoliEntry.Start as a callback. startGame registers HybridCLR
 * metadata for each configured AOT assembly, then loads each hotfix assembly and calls
 * HotfixEntry.Start in the one named hotfix.dll. Unity's frame, pause, quit and destroy callbacks
 * are forwarded to MoliEntry. canQuit and skipWantQuitCheck are shared by the quit hook, the
 * message box callbacks and OnApplicationQuit.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Reflection;
using MoliAssembly;

public class Launcher : MonoBehaviour
{
    private bool canQuit = true;
    private nint curHwnd;
    private bool skipWantQuitCheck;
    private void Start()
    {
        // Returning false from this handler cancels the quit.
        Application.wantsToQuit += OnApplicationWantsToQuit;
        // Without this, a scene load would destroy the launcher and stop the forwarded callbacks.
        GameObject.DontDestroyOnLoad(gameObject);
        AppManager.Init();
        GameManager.Launcher = this;
        AOTGenericReferencesDef.Init();
        MoliEntry.Start(startGame);
    }

    private void startGame()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        // Metadata is registered before any hotfix assembly loads, and a missing file is logged
        // and skipped rather than ending the loop.
        foreach (string assemblyName in GameSetting.Instance.AOTMetaAssemblyNames)
        {
            // Names are lowercased, so "Hotfix.dll" maps to "hotfixdata/hotfix.dll.bytes".
            string dllPath = "hotfixdata/" + assemblyName.ToLower() + ".bytes";
            byte[] data = FileUtil.LoadBytesFromHotfixOrResources(dllPath);
            if (data == null)
            {
                Log.Error("Can't find the dll:" + assemblyName.ToLower());
                continue;
            }

            HybridCLR.RuntimeApi.LoadMetadataForAOTAssembly(data, HybridCLR.HomologousImageMode.SuperSet);
        }

        bool needEntryStart = false;
        foreach (string assemblyName in GameSetting.Instance.HotfixAssemblyNames)
        {
            string hotfixName = assemblyName.ToLower();
            byte[] data = FileUtil.LoadBytesFromHotfixOrResources("hotfixdata/" + hotfixName + ".bytes");
            if (data == null)
            {
                Log.Error("Can't find the dll:" + hotfixName);
                continue;
            }

            Assembly assembly = Assembly.Load(data);
            // Only the first loaded assembly named hotfix.dll is entered, and only after loading
            // it; assemblies listed earlier load before the entry runs.
            if (!needEntryStart && hotfixName == "hotfix.dll")
            {
                needEntryStart = true;
                MethodInfo methodInfo = assembly.GetType("HotfixEntry").GetMethod("Start");
                // Start is invoked as a static method with no arguments.
                methodInfo.Invoke(null, null);
            }
        }
        if (!needEntryStart)
        {
            Log.Error("There is no HotfixEntry...");
        }
    }

    private void Update()
    {
        MoliEntry.Update();
    }

    private void FixedUpdate()
    {
        MoliEntry.FixedUpdate();
    }

    private void LateUpdate()
    {
        MoliEntry.LateUpdate();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        MoliEntry.OnApplicationPause(pauseStatus);
    }

    private bool OnApplicationWantsToQuit()
    {
        // Set by onWinClose, so after the player confirms, a later quit request passes without
        // reopening the box.
        if (skipWantQuitCheck)
        {
            canQuit = true;
            return true;
        }

        canQuit = true;

        // Otherwise this quit is cancelled, and the decision moves to the message box callbacks.
        if (!GameManager.ProcessQuit)
        {
            GameSeerUIManager.ShowMessageBox("确定要退出游戏?", onWinClose, onWinDontClose, "确定", "取消", "温馨提示");
            canQuit = false;
        }

        // The dispatcher flag and the broadcast always match the value returned to Unity.
        UniRx.MainThreadDispatcher.canQuit = canQuit;

        // 广播发出游戏是否关闭消息
        GameManager.DispatchWantClose(canQuit);

        return canQuit;
    }

    private void onWinClose()
    {
        canQuit = true;
        // Set before GameManager.Quit so that a quit request coming from it skips the
        // confirmation.
        skipWantQuitCheck = true;
        UniRx.MainThreadDispatcher.canQuit = canQuit;
        // 广播发出游戏是否关闭消息
        GameManager.DispatchWantClose(canQuit);
        GameManager.Quit();
    }

    private void onWinDontClose()
    {
        canQuit = false;
        UniRx.MainThreadDispatcher.canQuit = canQuit;
        // 广播发出游戏是否关闭消息
        GameManager.DispatchWantClose(canQuit);
    }

    private void OnApplicationQuit()
    {
        // MoliEntry.ApplicationQuit runs only while canQuit is true.
        if (!canQuit)
        {
            return;
        }

        MoliEntry.ApplicationQuit();
    }

    private void OnDestroy()
    {
        MoliEntry.LauncherDestroy();
    }


}
