/// <summary>
/// Types for SuppressBossHintPanel.Open: 0 is a notice, 1 a purchase confirmation with a cost.
/// </summary>
public static class SuppressBossType
{
    public const int 通用物品 = 1;
}
