/// <summary>
/// Custom repel groups (UIPanel.customRepelGroupId): a value above 0 puts a panel in that group.
/// </summary>
public enum CustomRepelGroupType
{
    None = 0,
    EndingLine = 1,
}
