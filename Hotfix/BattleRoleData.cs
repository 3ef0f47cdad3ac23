/// <summary>
/// One battle unit's data: the server's character snapshot plus the values read from it.
/// SetAttr must run after Char is set or changed.
/// </summary>
public class BattleRoleData
{
    public Proto_BattleChar Char;

    public BC_FLAG status;

    /// <summary>
    /// Set on low-level enemies in PvE so the battle UI can taunt with them.
    /// </summary>
    public bool LevelOneFlag;

    public bool IsPlayer => status.HasFlag(BC_FLAG.PLAYER);

    public bool IsAbnormal =>
        (status & (BC_FLAG.ABNORMAL_POISON | BC_FLAG.ABNORMAL_SLEEP | BC_FLAG.ABNORMAL_STONE |
                   BC_FLAG.ABNORMAL_INEBRIETY | BC_FLAG.ABNORMAL_CONFUSION | BC_FLAG.ABNORMAL_FORGET)) != 0;

    /// <summary>
    /// Ride colour from the ride skin table; 0 when not riding or the skin is unknown.
    /// </summary>
    public int RideSkinGrano
    {
        get
        {
            var skin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig().GetOrDefault(Char.RideSkinId);
            return skin != null ? skin.Grano : 0;
        }
    }

    /// <summary>
    /// Max-crest effect shown on the unit; 0 when none.
    /// </summary>
    public int EffectID
    {
        get
        {
            var effect = Manager<cfg.ConfigManager>.Instance.GetTbPetMaxCrestEffectConfig().GetOrDefault(Char.MaxCrestUseId);
            return effect != null ? effect.Effect : 0;
        }
    }

    public void SetAttr()
    {
        // bcflag is sent as a signed int; the sign bit is MAGIC_INVALID, which BC_FLAG spreads over the high bits.
        status = (BC_FLAG)(long)Char.Bcflag;
    }
}
