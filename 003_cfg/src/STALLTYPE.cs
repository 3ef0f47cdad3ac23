/// <summary>
/// StallManager's events: what a street/auction-house answer brought.
/// </summary>
public enum STALLTYPE
{
    CHECK_OTHER_STALL,
    CKeck,
    STALL_LOG,
    STALL_ALL_LOG,
    MANAGE_STALL,
}
