namespace cfg
{
/// <summary>
/// Skill action kinds (TechConfig.Action).
/// </summary>
public enum SKILLACTION_CONFIG
{
    ASSASS = 0,
}
}
