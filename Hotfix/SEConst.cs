/// <summary>
/// Ids of sound effects (cfg.Actor.SeConfig) that the code plays by name.
/// </summary>
public static class SEConst
{
    public const int SE71_JoinedTeam = 71;
    public const int SE72_LeaveTeam = 72;
}

/// <summary>
/// What kind of sound an animation frame asks for.
/// </summary>
public enum SoundIDType
{
    None,
    Sound,
    DamageEffect,
    ContinueAttack,
}
