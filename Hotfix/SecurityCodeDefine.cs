/// <summary>
/// The security lock's state that the server reports (Proto_SC_Lock's flag, RoleManager.CurrSecurityCodeFlag).
/// </summary>
public enum SecurityCodeFlag
{
    None = 0,
    NONE = None,
    No = None,
    Setting = 1,
    Submit = 2,
    Lock = 3,
    Exceptional = 4,
}

/// <summary>
/// What SecurityCodePanel asks for: a new lock, the lock to pass, or the old and new lock.
/// </summary>
public enum SecurityCodeType
{
    Setting = 0,
    Submit = 1,
    Change = 2,
}
