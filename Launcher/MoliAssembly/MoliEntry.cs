using System;
using UnityEngine;

namespace MoliAssembly
{
    /// <summary>
    /// The entry of the AOT side: runs the update check, then starts the game; hands the Launcher's
    /// frame calls on to the hotfix side through its events, and the quit to Events.
    /// </summary>
    public static class MoliEntry
    {
        public static event Action UpdateEvent;
        public static event Action FixedUpdateEvent;
        public static event Action LateUpdateEvent;

        public static void Start(Action startGame)
        {
            Log.Debug("Launcher.Start -> MoliEntry.Start: checking for updates");
            UpdateManager.Instance.CheckUpdate(ok =>
            {
                Log.Debug(string.Format("Update check finished: {0}, asset version {1}", ok, GameManager.curAssetVersion?.assetVersion));
                startGame?.Invoke();
            });
        }

        public static void Update()
        {
            Events.Update(Time.deltaTime);
            UpdateEvent?.Invoke();
        }

        public static void FixedUpdate()
        {
            FixedUpdateEvent?.Invoke();
        }

        public static void LateUpdate()
        {
            LateUpdateEvent?.Invoke();
        }

        public static void OnApplicationPause(bool pauseStatus)
        {
        }

        public static void ApplicationQuit()
        {
            Events.ApplicationQuit();
        }

        public static void LauncherDestroy()
        {
        }
    }
}
