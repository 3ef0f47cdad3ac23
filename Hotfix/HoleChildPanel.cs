using System.Collections.Generic;

/// <summary>
/// The halos the character owns (roleHalo) with their levels, the one at haloUseIndex marked; clicking another sends "使用角色光环" with its index.
/// </summary>
public class HoleChildPanel : FrameListChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/holechildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }

    protected override string UseRequest => "使用角色光环";

    protected override List<(string text, int value, bool inUse)> Rows()
    {
        var rows = new List<(string text, int value, bool inUse)>();
        var halos = m_Info.RoleHalo;
        for (int i = 0; i < halos.Count; i++)
        {
            rows.Add((string.Format("{0} Lv.{1}", halos[i].Id, halos[i].Level), i, i == m_Info.HaloUseIndex));
        }
        return rows;
    }
}
