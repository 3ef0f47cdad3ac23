namespace cfg
{
/// <summary>
/// Effects shown before a skill (TechConfig.PrevEffect).
/// </summary>
public enum PREVEFFECT_CONFIG
{
}
}
