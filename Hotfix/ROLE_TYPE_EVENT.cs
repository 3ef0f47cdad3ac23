/// <summary>
/// 角色相关
/// </summary>
public enum ROLE_TYPE_EVENT
{
    /// <summary>
    /// Implicit values from 0 in declaration order; callers only dispatch and switch on names.
    /// </summary>
    HPFP,
    REFRESHMAINPLAYER,
    REFRESHMAINPET,
    PLAYER_BUFF,
    GAME_ENTER,
    BANK_MESSAGE,
    ACCOUNT_BANK,
    SAFECODE,
    OTHER_CODE,
    ONLINEINFO,
    CHANGE_PLAYER,
    CHANGE_JOB,
    APPLY_INFO,
    UPDATE_INJURY,
    SKILL_EXCHANGE,
    SELECT_OBJ,
    PLAYER_SKILLS,
    NEARBY,
    HPMPADD,
    BUY_VIGOR,
    BP_EVENT,
    AUTO_BATTLE,
}
