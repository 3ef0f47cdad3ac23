/// <summary>
/// Pairs a map point with an NPC type; validity depends only on the point.
/// </summary>
public struct MapNpcInfo
{
    public MapPoint mapPoint;
    public MapNpcType npcType;

    public bool IsValid()
    {
        return mapPoint.IsValid();
    }
}
