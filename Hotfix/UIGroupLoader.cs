using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Screens that show and hide together, by group name: "Main" is the HUD around the map, shown
/// once the player entered the game and hidden during a battle; "Battle" the battle's screens.
/// The panels are named by class, as UINameToPath names them; a name this build lacks is skipped.
/// </summary>
public static class UIGroupLoader
{
    public static readonly Dictionary<string, string[]> Groups = new Dictionary<string, string[]>
    {
        { "Main", new[] { "MapSidebarPanel", "PlayerSidebarPanel", "MissionSidebarPanel", "MiddleBtnsPanel" } },
        { "Battle", new[] { "BattlePanel" } },
    };

    private static readonly MethodInfo getUIPanel = typeof(UIManager).GetMethod(nameof(UIManager.GetUIPanel));

    /// <summary>Opens the group's panels, or shows them again when they were hidden.</summary>
    public static void ShowGroup(string name)
    {
        foreach (UIPanel panel in panelsOf(name))
        {
            if (!panel.alived)
                panel.Open();
            panel.SetHide(false);
        }
    }

    /// <summary>Hides the group's open panels; they keep their state.</summary>
    public static void HideGroup(string name)
    {
        foreach (UIPanel panel in panelsOf(name))
        {
            if (panel.alived)
                panel.SetHide(true);
        }
    }

    private static IEnumerable<UIPanel> panelsOf(string name)
    {
        if (!Groups.TryGetValue(name, out string[] panelNames))
            yield break;
        foreach (string panelName in panelNames)
        {
            Type type = typeof(UIGroupLoader).Assembly.GetType(panelName);
            if (type != null && typeof(UIPanel).IsAssignableFrom(type))
                yield return (UIPanel)getUIPanel.MakeGenericMethod(type).Invoke(null, null);
        }
    }
}
