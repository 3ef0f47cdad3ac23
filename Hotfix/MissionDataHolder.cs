using System.Collections.Generic;

/// <summary>
/// The main player's missions: each mission with an end condition (MissionCondition, by mission
/// id) is checked again whenever the player's data changes, and once met it counts as ended.
/// </summary>
public static class MissionDataHolder
{
    /// <summary>The conditions of the missions under way, by mission id.</summary>
    public static Dictionary<int, MissionCondition> Conditions = new Dictionary<int, MissionCondition>();
    /// <summary>The missions the main player has ended.</summary>
    public static HashSet<int> EndMissions = new HashSet<int>();

    /// <summary>A player's data changed: the main player's missions whose end is met are ended.</summary>
    public static void RefreshData(string uid)
    {
        if (uid != PlayerDataHolder.MainPlayerUid)
            return;
        var ended = new List<int>();
        foreach (var item in Conditions)
        {
            if (item.Value.EvaluateEndCondition())
                ended.Add(item.Key);
        }
        foreach (int id in ended)
        {
            Conditions.Remove(id);
            EndMissions.Add(id);
        }
    }

    public static bool IsEnd(int missionId)
    {
        return EndMissions.Contains(missionId);
    }
}
