/// <summary>
/// The part of the game day (GameInnerTime.GetGameTimeSection).
/// </summary>
public enum TimeSection
{
    Morning,
    Noon,
    Evening,
    Night,
    Midnight,
}
