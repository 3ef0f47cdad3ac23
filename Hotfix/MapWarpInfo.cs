/// <summary>
/// Links a departure point to an arrival point; valid only when both points are valid.
/// </summary>
public struct MapWarpInfo
{
    public MapPoint from;
    public MapPoint to;

    public bool IsValid()
    {
        return from.IsValid() && to.IsValid();
    }
}
