/// <summary>
/// The repel settings under the names that panels of another version pass to UIPanel: NONE is no
/// repel, and OtherCustom[group] is what a panel
/// receives by default (its own layer and the custom repels), whatever the group.
/// </summary>
public static class GUIRepelTool
{
    public const EUIRepelType NONE = EUIRepelType.None;
    public static readonly EUIRepelType[] OtherCustom = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(EUIRepelType.Default, 256));
}
