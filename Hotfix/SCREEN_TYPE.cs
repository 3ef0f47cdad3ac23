/// <summary>
/// Whether the screen transition covers (HIDE) or uncovers (SHOW) the scene.
/// </summary>
public enum SCREEN_TYPE
{
    SHOW,
    HIDE,
}

/// <summary>
/// The screen effects around a battle: entering and leaving, behind and in front of the scene.
/// </summary>
public enum SCREEN_EFFECT_TYPE
{
    BATTLE_ENTER_BACK,
    BATTLE_ENTER_FRONT,
    BATTLE_OUT_BACK,
    BATTLE_OUT_FRONT,
}
