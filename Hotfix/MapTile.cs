/*
 * A map tile whose depth comes from its tile id and whose x and y snap to hundredths of a unit. It
 * loads its sprite through MapManager and cancels any pending load before a new request or on
 * Destroy.
 */
using UnityEngine;

public class MapTile : MapObject
{
    public Vector2Int tileId;

    private int loadHandle;

    public MapTile(Transform transform, Vector2Int tileId) : base(transform, EMapTileType.MapTile)
    {
        this.tileId = tileId;
        position3D = Vector3.zero;
        // Depth grows with the tile id: tileId (3, 4) gives z = 0.07, and locationChange keeps
        // this z.
        position3D.z = tileId.x * 0.01f + tileId.y * 0.01f;
    }

    protected override void locationChange()
    {
        // Rounds to hundredths, so x = 1.2349 becomes 123 and then 1.23.
        int x = Mathf.RoundToInt(position.x * 100);
        int y = Mathf.RoundToInt(position.y * 100);

        position3D.x = x * 0.01f;
        position3D.y = y * 0.01f;
        transform.localPosition = position3D;
    }

    public void SetSpriteId(uint spriteId)
    {
        if (loadHandle != 0)
        {
            mapMgr.RemoveTileLoadHandle(loadHandle);
            loadHandle = 0;
        }
        
        SetSprite(null);
        loadHandle = mapMgr.LoadTileSprite(spriteId, onSpriteLoaded);
    }

    private void onSpriteLoaded(Sprite sprite)
    {
        loadHandle = 0;
        SetSprite(sprite);
    }

    public override void Destroy()
    {
        if (loadHandle != 0)
        {
            mapMgr.RemoveTileLoadHandle(loadHandle);
            loadHandle = 0;
        }
        
        base.Destroy();
    }
}
