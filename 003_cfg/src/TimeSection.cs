/// <summary>
/// Section of the in-game day (GameInnerTime.GetGameTimeSection). GameInnerTime names the
/// morning section Midnight.
/// </summary>
public enum TimeSection
{
    Morning,
    Noon,
    Evening,
    Night,
    Midnight = Morning,
}
