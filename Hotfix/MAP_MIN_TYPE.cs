/// <summary>
/// Two map sizes; MINI, valued 0, is the enum's default value.
/// </summary>
public enum MAP_MIN_TYPE
{
    MINI,
    LARGE,
}
