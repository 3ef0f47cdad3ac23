/// <summary>
/// The part of the game day (GameInnerTime.GetGameTimeSection). GameInnerTime names the morning
/// section Midnight, the screens that show it Morning: one value.
/// </summary>
public enum TimeSection
{
    Morning,
    Noon,
    Evening,
    Night,
    Midnight = Morning,
}
