namespace cfg
{
/// <summary>
/// Skill functions (TechConfig.SkillFunc).
/// </summary>
public enum SKILLFUNC_CONFIG
{
}
}
