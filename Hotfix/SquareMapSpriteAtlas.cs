/*
 * Holds the tile and building sprite atlases of one map at a time, each through its own
 * MapAtlasLoader whose path is formed from the map id. Loading another id releases the previous
 * map's atlases first. Sprite requests return handles that must be cancelled through the matching
 * Remove method of the loader that issued them.
 */
using System;
using UnityEngine;

/// <summary>
/// 正方形地图的图集
/// </summary>
public class SquareMapSpriteAtlas
{
    public int mapId { get; private set; }
    public string path { get; private set; }

    private const string mapTileAtlasPathF = "assets/res/atlas/map/{0}/tile.spriteatlas";
    private const string mapBuildingAtlasPathF = "assets/res/atlas/map/{0}/building.spriteatlas";

    private MapAtlasLoader tileLoader;
    private MapAtlasLoader buildingLoader;

    public SquareMapSpriteAtlas()
    {
        tileLoader = new MapAtlasLoader();
        buildingLoader = new MapAtlasLoader();
    }

    public void Load(int mapId)
    {
        // Id 0 means no map and is ignored, as is a request for the map already loaded.
        if (mapId == 0 || this.mapId == mapId)
        {
            return;
        }

        // Clear releases the previous map's atlases (mapId still names it), then the new id is set.
        Clear();
        this.mapId = mapId;
        tileLoader.Load(string.Format(mapTileAtlasPathF, mapId));
        buildingLoader.Load(string.Format(mapBuildingAtlasPathF, mapId));
    }

    public void Clear()
    {
        // mapId 0 means nothing is loaded, so there is nothing to release.
        if (mapId == 0)
        {
            return;
        }
        
        tileLoader.Clear();
        buildingLoader.Clear();
        mapId = 0;
    }

    public int LoadBuildingSprite(uint spriteId, Action<Sprite> callBack)
    {
        return buildingLoader.LoadSprite(spriteId, callBack);
    }

    public void RemoveBuildingLoadHandle(int handle)
    {
        buildingLoader.RemoveLoadHandle(handle);
    }
    
    public int LoadTileSprite(uint spriteId, Action<Sprite> callBack)
    {
        return tileLoader.LoadSprite(spriteId, callBack);
    }

    public void RemoveTileLoadHandle(int handle)
    {
        tileLoader.RemoveLoadHandle(handle);
    }

    public void Destroy()
    {
        // Both loaders are released together, so checking one guards both and a second call does
        // nothing.
        if (tileLoader != null)
        {
            tileLoader.Destroy();
            tileLoader = null;

            buildingLoader.Destroy();
            buildingLoader = null;
        }
    }
}
