/// <summary>
/// State of a decompress task or item.
/// </summary>
public enum EDeCompressState
{
    Idle,
    DeCompressing,
    Complete,
}
