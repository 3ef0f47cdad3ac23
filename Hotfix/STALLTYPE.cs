/// <summary>
/// StallManager's events: what a street/auction-house answer brought.
/// </summary>
public enum STALLTYPE
{
    CHECK_OTHER_STALL,
    /// <summary>The looked-at stall again (StallManager sends CHECK_OTHER_STALL, StallCheckPanel hears CKeck).</summary>
    CKeck = CHECK_OTHER_STALL,
    STALL_LOG,
    STALL_ALL_LOG,
    MANAGE_STALL,
}
