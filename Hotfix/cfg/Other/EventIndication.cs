namespace cfg.Other
{
/// <summary>
/// Event indication kinds.
/// </summary>
public enum EventIndication
{
}
}
