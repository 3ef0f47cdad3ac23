using System;
using System.Collections.Generic;

/// <summary>
/// Per-frame callbacks of the update flow's tasks (run on the main thread by Events.Update).
/// </summary>
public static class UpdateEvents
{
    private static readonly List<Action> actions = new List<Action>();

    public static void Register(Action action)
    {
        if (!actions.Contains(action))
            actions.Add(action);
    }

    public static void UnRegister(Action action)
    {
        actions.Remove(action);
    }

    internal static void Update()
    {
        var current = actions.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            if (actions.Contains(current[i]))
                current[i]();
        }
    }
}
