using UnityEngine;

/// <summary>
/// What SkillPanel shows for one skill, and where: its anchors and pivot default to the screen's
/// centre.
/// </summary>
public class SkillData
{
    public string name;
    public int level;
    public string memo;
    public int icon;
    public int mp;
    public Vector2 anchoredPosition;
    public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
    public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    public Vector2 Pivot = new Vector2(0.5f, 0.5f);
}
