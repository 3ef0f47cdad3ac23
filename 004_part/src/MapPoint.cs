/// <summary>
/// A point of the world: map id and tile coordinates.
/// </summary>
public class MapPoint
{
    public ushort mapId;
    public ushort x;
    public ushort y;

    public MapPoint(ushort mapId, ushort x, ushort y)
    {
        this.mapId = mapId;
        this.x = x;
        this.y = y;
    }
}
