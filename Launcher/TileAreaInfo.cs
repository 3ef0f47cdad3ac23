/*
 * A tile grid node used for area assignment. SetArea gives an unassigned tile an area, removes it
 * from dicMapTileLib, and queues each unassigned child in dicWaitLib, keyed by id.
 */
using System.Collections.Generic;

public class TileAreaInfo
{
    public int id;
    public List<TileAreaInfo> children;
    public int row;
    public int col;

    public ushort areaId;

    public TileAreaInfo(int row, int col)
    {
        this.row = row;
        this.col = col;
    }

    public void SetArea(ushort areaId, Dictionary<int, TileAreaInfo> dicMapTileLib, Dictionary<int, TileAreaInfo> dicWaitLib)
    {
        // An areaId of 0 means unassigned, so a tile keeps the first area it is given.
        if (this.areaId != 0)
            return;
        this.areaId = areaId;
        dicMapTileLib.Remove(id);

        for (int i = 0, iMax = children.Count; i < iMax; i++)
        {
            var child = children[i];
            if (child.areaId != 0)
                continue;
            // The indexer overwrites by id, so a child reached from two parents is queued once.
            dicWaitLib[child.id] = child;
        }
    }
}
