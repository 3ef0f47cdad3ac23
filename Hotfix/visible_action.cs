/// <summary>
/// Visible action ids that CharacterEntity.ChangeAction switches on. Numbered in the order the
/// switch lists them; 3 is skipped because the switch handles it as a bare case of its own.
/// </summary>
public static class visible_action
{
    public const int ACTION_NONE = 0;
    public const int ACTION_STAND = 1;
    public const int ACTION_BACK_STAND = 2;
    public const int ACTION_WALK_STAND = 4;
    public const int ACTION_DYING = 5;
    public const int ACTION_WALK = 6;
    public const int ACTION_RUN = 7;
    public const int ACTION_PHYSICAL = 8;
    public const int ACTION_MAGIC = 9;
    public const int ACTION_MONSTERATTACK = 10;
    public const int ACTION_ATTACKSTAND = 11;
    public const int ACTION_MDEFENCE = 12;
    public const int ACTION_DEFENSE = 13;
    public const int ACTION_MINJURED = 14;
    public const int ACTION_INJURED = 15;
    public const int ACTION_MAGICSHIELD = 16;
    public const int ACTION_PARRY = 17;
    public const int ACTION_RARMPARRY = 18;
    public const int ACTION_SACRIFICE = 19;
    public const int ACTION_END = 20;
    public const int ACTION_MMIRRORED = 21;
    public const int ACTION_MIRRORED = 22;
    public const int ACTION_JUMP = 23;
    public const int ACTION_BATTLE = 24;
    public const int ACTION_LEADER = 25;
    public const int ACTION_WATCH = 26;
    public const int ACTION_DUAL = 27;
    public const int ACTION_Injury = 28;
    public const int ACTION_RIDE = 29;
    public const int ACTION_EFFECT = 30;
    public const int ACTION_FAMILYBATTLE = 31;
    public const int ACTION_BADGE = 32;
    public const int ACTION_CAMP = 33;
    public const int ACTION_RIDE_RUNSPEED = 34;
}
