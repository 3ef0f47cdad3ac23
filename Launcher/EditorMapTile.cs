/*
 * Groups a tile's block, map and area sprite renderers with its area id.
 */
using UnityEngine;
public class EditorMapTile
{
    public SpriteRenderer blockTileSpRender;
    public ushort areaId;
    public SpriteRenderer mapTileSpRender;
    public SpriteRenderer areaTileSpRender;
}
