/*
 * Base wrapper for a map sprite object. It caches the transform, the SpriteRenderer and
 * MapManager, and turns a grid location into a world position. To hide, it moves to a far-off
 * point instead of being deactivated. Subclasses change how the location becomes a 3D position by
 * overriding locationChange.
 */
using UnityEngine;

public class MapObject
{
    public static EMapDatType curMapDatType;
    protected static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);

    public EMapTileType type { get; private set; }

    public int row { get; private set; }

    public int col { get; private set; }

    public int locId { get; private set; }

    public Vector2 position { get; private set; }

    public Transform transform { get; private set; }

    public GameObject gameObject { get; private set; }

    protected SpriteRenderer spRender;
    protected Vector3 position3D;
    protected MapManager mapMgr;
    public bool  isValid { get; protected set; }

    public MapObject(Transform transform, EMapTileType type)
    {
        this.transform = transform;
        this.type = type;
        gameObject = transform.gameObject;

        spRender = gameObject.GetComponent<SpriteRenderer>();
        mapMgr = MonoSingleton<MapManager>.instance;
    }

    public void SetSprite(Sprite sprite)
    {
        spRender.sprite = sprite;

        // Size is pixels times 0.01, which is 100 pixels per unit. Map tiles get one extra pixel
        // of height, so a 128 x 64 tile sprite becomes 1.28 x 0.65.
        if (sprite != null)
        {
            spRender.size = type == EMapTileType.MapTile
                ? (sprite.rect.size + Vector2.up) * 0.01f
                : sprite.rect.size * 0.01f;
        }
    }

    public virtual void SetValid(bool valid)
    {
        isValid = valid;
        // Invalid objects stay active and are parked at invalidPosition.
        transform.localPosition = isValid ? position3D : invalidPosition;

       
    }

    protected virtual void locationChange()
    {
        // The Vector2 converts with z = 0.
        position3D = position;
        transform.localPosition = position3D;
    }

    /// <summary>
    /// 清场
    /// </summary>
    public virtual void CleanState()
    {
        locId = 0;
        row = col = 0;
        SetValid(false);
        SetSprite(null);
    }

    /// <summary>
    /// 设置地图坐标
    /// </summary>
    public void SetLocation(int locId, int col, int row)
    {
        this.locId = locId;
        this.col = col;
        this.row = row;

        position = MapManager.LocationToWorldPos(col, row);
        locationChange();
    }

    public virtual void Destroy()
    {
        // Only references are dropped here and the GameObject itself is left alone. A second call
        // returns at once.
        if (gameObject== null)
        {
            return;
        }
        
        gameObject = null;
        transform = null;

        spRender.sprite = null;
        spRender = null;
        mapMgr = null;
    }
    
}
