using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the action that plays a skill kind (TechConfig.Action), one per kind, kept on one
/// hidden GameObject until Clear. A plain attack (no skill) gets the base action.
/// </summary>
public static class ActionFactory
{
    private static GameObject s_Root;
    private static readonly Dictionary<int, BaseAction> s_Actions = new Dictionary<int, BaseAction>();

    public static BaseAction GetAction(cfg.Skill.TechConfig tech)
    {
        int key = tech == null ? -1 : (int)tech.Action;
        if (s_Actions.TryGetValue(key, out var action) && action)
        {
            return action;
        }
        if (!s_Root)
        {
            s_Root = new GameObject("BattleActions");
            Object.DontDestroyOnLoad(s_Root);
        }
        if (tech != null && tech.Action == cfg.SKILLACTION_CONFIG.ASSASS)
        {
            action = s_Root.AddComponent<AssassinateAction>();
        }
        else
        {
            action = s_Root.AddComponent<BaseAction>();
        }
        if (tech != null)
        {
            action.SetAttackMode(tech.Action);
        }
        s_Actions[key] = action;
        return action;
    }

    public static void Clear()
    {
        s_Actions.Clear();
        if (s_Root)
        {
            Object.Destroy(s_Root);
        }
        s_Root = null;
    }
}
