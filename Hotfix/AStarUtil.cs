/*
 * Keeps pathfinding grids for up to three maps so a route whose start and end lie on different
 * maps can be checked without reloading each time. AstarDataItem pairs a map id with its MapData
 * and FastAStar solver, and reloads both when asked for a different map. AStarUtil re-points slot
 * 0 at MapManager's current floor on every call and reuses slots 1 and 2 for other maps;
 * TryGetAStar picks or loads the slots for a start map and an end map.
 */
using UnityEngine;

public class AstarDataItem
{
    /// <summary>
    /// Starts at -1, so a fresh slot counts as free until LoadMap or SetMap gives it a map.
    /// </summary>
    public int mapid = -1;//当前数据对应的mapId

    private FastAStar _aStar;
    public FastAStar aStar
    {
        get
        {
            return _aStar;
        }
    }

    private MapData _mapData;
    public MapData mapData
    {
        get
        {
            return _mapData;
        }
    }

    public AstarDataItem()
    {
        _aStar = new FastAStar();
        _mapData = new MapData();
    }

    /// <summary>
    /// Takes the solver and data objects as given rather than building its own; AStarUtil uses this
    /// to point slot 0 at MapManager's live instances.
    /// </summary>
    public void SetMap(int mapid , FastAStar aStar , MapData mapData)
    {
        this.mapid = mapid;
        this._aStar = aStar;
        this._mapData = mapData;
    }

    /// <summary>
    /// 加载新的地图数据
    /// </summary>
    /// <param name="mapid"></param>
    public void LoadMap(int mapid)
    {
        // Reloading is skipped when the slot already holds this map, so repeated requests cost
        // nothing.
        if (mapid == this.mapid)
            return;
        this.mapid = mapid;
        // The file name is built from floor 0, the player's server number and the map id. The data
        // must be loaded before InitializePathfinder, which reads its width, height, hit data and
        // event data.
        string sceneFileName = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, mapid);
        mapData.LoadFromFile(false , sceneFileName , 0 , 0 , 0);
        mapData.LoadFullWalkableData();

        aStar.InitializePathfinder(mapData.width, mapData.height, mapData.hitData , mapData.eventData);
    }
}

/// <summary>
/// 寻路管理类
/// </summary>
public class AStarUtil
{
    /// <summary>
    /// 当前地图信息（我们默认认为开始点的地图和当前地图的信息是一样的，可以缓存起来，直接访问）
    /// </summary>
    AstarDataItem[] astars;

    public AStarUtil()
    {
        astars = new AstarDataItem[3];
        astars[0] = new AstarDataItem();
        astars[1] = new AstarDataItem();
        astars[2] = new AstarDataItem();
    }

    public bool TryGetAStar(int startMapFloor, int endMapFloor, out AstarDataItem startStarData, out AstarDataItem endStarData)
    {
        startStarData = null;
        endStarData = null;

        // Refreshing slot 0 first means a start or end on the current map is served without
        // loading anything.
        astars[0].SetMap(MonoSingleton<MapManager>.instance.currentFloor, MonoSingleton<MapManager>.instance.AStar, MonoSingleton<MapManager>.instance.currentMapData);
        AstarDataItem emptyAstar = null;
        AstarDataItem emptyAstar1 = null;
        for (int i = 0; i < astars.Length; i++)
        {
            AstarDataItem tempAstar = astars[i];
            // notFoundCount reaches 2 only when this slot matches neither map. Such slots,
            // excluding slot 0, become load targets: the first is kept in emptyAstar and a later
            // one in emptyAstar1.
            int notFoundCount = 0;
            if (tempAstar.mapid == startMapFloor)
            {
                startStarData = tempAstar;
            }
            else
            {
                notFoundCount++;
            }

            if (tempAstar.mapid == endMapFloor)
            {
                endStarData = tempAstar;
            }
            else
            {
                notFoundCount++;
            }

            if (i != 0 && notFoundCount == 2)
            {
                if (emptyAstar == null)
                {
                    emptyAstar = tempAstar;
                }
                else
                {
                    emptyAstar1 = tempAstar;
                }
            }
        }

        if (startStarData == null)
        {
            // A start map without a data file fails the lookup before any slot is overwritten.
            if (!System.IO.File.Exists(MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, startMapFloor)))
            {
                return false;
            }

            emptyAstar.LoadMap(startMapFloor);
            startStarData = emptyAstar;
            // Clearing emptyAstar sends a different end map to emptyAstar1, so it does not
            // overwrite the start map just loaded.
            emptyAstar = null;
        }

        if (endStarData == null)
        {
            // Start and end on the same unloaded map share the slot just loaded instead of loading
            // it twice.
            if (endMapFloor == startMapFloor)
            {
                endStarData = startStarData;
            }
            else
            {
                if (!System.IO.File.Exists(MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, endMapFloor)))
                {
                    return false;
                }

                AstarDataItem tempAstar;
                if (emptyAstar == null)
                {
                    tempAstar = emptyAstar1;
                }
                else
                {
                    tempAstar = emptyAstar;
                }
                tempAstar.LoadMap(endMapFloor);
                endStarData = tempAstar;
            }
        }

        return true;
    }
}
