/// <summary>
/// Plain value holding a tile's location id, row, column and sprite id.
/// </summary>
public struct TileInfoTmp
{
    public int locId;
    public int row;
    public int col;
    public uint spriteId;

    public TileInfoTmp(int locId, int row, int col, uint spriteId)
    {
        this.locId = locId;
        this.row = row;
        this.col = col;
        this.spriteId = spriteId;
    }
}
