/// <summary>
/// A point of the world: map index and tile coordinates. The parameterless form (map 0) is the
/// "no point" value; points compare by value, so they key the navigation graph's dictionaries.
/// </summary>
public class MapPoint
{
    public ushort mapIndex;
    public ushort x;
    public ushort y;

    public MapPoint()
    {
    }

    public MapPoint(ushort mapIndex, ushort x, ushort y)
    {
        this.mapIndex = mapIndex;
        this.x = x;
        this.y = y;
    }


    public override bool Equals(object obj)
    {
        return obj is MapPoint p && p.mapIndex == mapIndex && p.x == x && p.y == y;
    }

    public override int GetHashCode()
    {
        return (mapIndex << 16) ^ (x << 8) ^ y;
    }

    public override string ToString()
    {
        return $"{mapIndex}({x},{y})";
    }
}

public static class MapPointExtension
{
    /// <summary>
    /// A point is valid when it names a map; a missing point (null) is not.
    /// </summary>
    public static bool IsValid(this MapPoint point)
    {
        return point != null && point.mapIndex != 0;
    }
}
