using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The AOT side's frame and quit events and delayed calls; MoliEntry drives it from the Launcher's frames.
/// </summary>
public static class Events
{
    private class TimeInvoke
    {
        public int handle;
        public float time;
        public Action action;
    }

    /// <summary> Raised once when the application quits. </summary>
    public static event Action ApplicationQuitEvent;

    /// <summary> Raised every frame. </summary>
    public static event Action UpdateEvent;

    private static readonly List<TimeInvoke> invokes = new List<TimeInvoke>();
    private static int lastHandle;

    /// <summary> Calls the action once after the given seconds; returns a handle for KillInvoke (never 0). </summary>
    public static int AddTimeInvoke(float seconds, Action action)
    {
        var item = new TimeInvoke { handle = ++lastHandle, time = seconds, action = action };
        invokes.Add(item);
        return item.handle;
    }

    public static void KillInvoke(int handle)
    {
        invokes.RemoveAll(item => item.handle == handle);
    }

    /// <summary> One frame: delayed calls that are due, frame listeners, posts from threads. </summary>
    public static void Update(float deltaTime)
    {
        for (int i = 0; i < invokes.Count; i++)
        {
            var item = invokes[i];
            item.time -= deltaTime;
            if (item.time > 0)
                continue;
            invokes.RemoveAt(i--);
            item.action?.Invoke();
        }
        UpdateEvents.Update();
        SynchToMainThread.Instance.Update();
        UpdateEvent?.Invoke();
    }

    public static void ApplicationQuit()
    {
        ApplicationQuitEvent?.Invoke();
    }
}
