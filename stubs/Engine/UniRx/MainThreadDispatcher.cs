// Stand-in for UniRx's MainThreadDispatcher: the hidden behaviour that runs FromCoroutine's
// coroutines, and the frame loop (EngineHost.FrameUpdate) that drives timers and hands work queued
// from other threads to the main thread. EngineHost.Reset drops pending timers and work.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        /// <summary>Set by the game's quit check: whether the application may quit now.</summary>
        public static bool canQuit = true;

        private static MainThreadDispatcher s_Instance;
        private static readonly List<Func<float, float, bool>> s_Tickers = new List<Func<float, float, bool>>();
        private static readonly ConcurrentQueue<Action> s_Queue = new ConcurrentQueue<Action>();

        static MainThreadDispatcher()
        {
            EngineHost.FrameUpdate += OnFrame;
            EngineHost.ResetHooks += () =>
            {
                s_Tickers.Clear();
                s_Queue.Clear();
            };
        }

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<MainThreadDispatcher>();
                }
                return s_Instance;
            }
        }

        /// <summary>Runs `tick(scaledDelta, unscaledDelta)` every frame until it returns false.</summary>
        internal static void AddTicker(Func<float, float, bool> tick) => s_Tickers.Add(tick);

        /// <summary>Runs the action on the main thread at the next frame; callable from any thread.</summary>
        internal static void Post(Action action) => s_Queue.Enqueue(action);

        private static void OnFrame(float deltaTime)
        {
            while (s_Queue.TryDequeue(out var action))
            {
                Run(action);
            }
            foreach (var tick in s_Tickers.ToArray())
            {
                bool keep = false;
                Run(() => keep = tick(deltaTime, Time.unscaledDeltaTime));
                if (!keep)
                {
                    s_Tickers.Remove(tick);
                }
            }
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
