using System.IO;
using System.Linq;
using cfg;
using UnityEngine;

/// <summary>
/// The map the player stands on: its floor, tile data and A* grid, and the tile/world conversions
/// (isometric tiles, TileHalfWidth by TileHalfHeight world units; depth grows with the row sum).
/// </summary>
public partial class MapManager : MonoSingleton<MapManager>
{
    /// <summary>
    /// The world point type under the name the entity code uses.
    /// </summary>
    public class MapPoint : global::MapPoint
    {
    }

    public const float TileHalfWidth = 0.32f;
    public const float TileHalfHeight = 0.16f;
    public const float DepthPerTile = 0.001f;

    public static MapManager singleton => instance;

    /// <summary>
    /// True while a floor is being loaded.
    /// </summary>
    public static bool MapLoading;

    public ushort currentFloor;
    public int currentMapID;
    public string currentFloorName = "";
    public MapData currentMapData = new MapData();
    public FastAStar AStar = new FastAStar();
    private readonly SquareMapSpriteAtlas spriteAtlas = new SquareMapSpriteAtlas();
    private MapNavigates navigates;

    private PathFinder m_PathFinder;
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<cfg.Other.GeneralPointPathConfig>> m_GeneralPointData;

    /// <summary>
    /// Routes between floors over the warp graph in map/graph.bytes of the client resources.
    /// </summary>
    public PathFinder pathFinder
    {
        get
        {
            if (m_PathFinder == null)
            {
                m_PathFinder = new PathFinder();
                m_PathFinder.graphDataPath = Path.Combine(GlobalDefine.ClientResourcePath, "map", "graph.bytes");
            }
            return m_PathFinder;
        }
    }

    /// <summary>
    /// Answers whether a route leads from one point to the other, handing back the caller's state.
    /// </summary>
    public void CanReachTo(global::MapPoint from, global::MapPoint to, object state, System.Action<bool, object> callBack)
    {
        callBack?.Invoke(pathFinder.CanReach(from, to), state);
    }

    /// <summary>
    /// The way points of each floor (GeneralPointPathConfig rows by their point's floor).
    /// </summary>
    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<cfg.Other.GeneralPointPathConfig>> GeneralPointData
    {
        get
        {
            if (m_GeneralPointData == null)
            {
                m_GeneralPointData = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<cfg.Other.GeneralPointPathConfig>>();
                foreach (var row in ConfigManager.Instance.GetTbGeneralPointPathConfig().DataList)
                {
                    if (!m_GeneralPointData.TryGetValue(row.GeneralPoint.Id, out var list))
                    {
                        m_GeneralPointData[row.GeneralPoint.Id] = list = new System.Collections.Generic.List<cfg.Other.GeneralPointPathConfig>();
                    }
                    list.Add(row);
                }
            }
            return m_GeneralPointData;
        }
    }

    /// <summary>Set while the player walks to an NPC to face it.</summary>
    public bool IsNpcLookFlag;
    /// <summary>Set when the last walk target came from clicking an NPC.</summary>
    public bool m_ClickFromNpc;
    public bool isJoystickMoving;
    /// <summary>True while ShineBack tints the battle background.</summary>
    public bool backShining;
    public int currentMapBGMID;
    /// <summary>The marker on the tile the player was sent to.</summary>
    public GameObject clickFlagGameObject { get; private set; }
    public Transform clickFlagTransform => clickFlagGameObject.transform;
    /// <summary>
    /// Centres the view on the tile; force redraws even when it is the tile drawn last.
    /// </summary>
    public void DrawMapAtLocation(Vector2Int location, bool force = false)
    {
        if (!force && location == drawnLocation)
        {
            return;
        }
        drawnLocation = location;
        CameraManager.instance.SetCameraPos(LocationToWorldPos(location));
    }
    private Vector2Int drawnLocation = new Vector2Int(-1, -1);

    /// <summary>
    /// Puts the marker on the tile and shows it.
    /// </summary>
    public void SetClickFlagLocation(Vector2Int location)
    {
        clickFlagTransform.position = GetPositionWithDepth(LocationToWorldPos(location));
        clickFlagGameObject.SetActive(true);
    }

    public void LoadBattleMapByIndex(int index)
    {
    }

    public void ClearBattleMap()
    {
        backShining = false;
    }

    public void SetBattleAttr(uint spiritCloudIndex)
    {
    }

    public void SetBattleAttrVisible(bool visible)
    {
    }

    /// <summary>
    /// Tints the battle background with the colour for the seconds given.
    /// </summary>
    public void ShineBack(Color color, float duration)
    {
        backShining = true;
        StartCoroutine(endShine(duration));
    }

    private System.Collections.IEnumerator endShine(float duration)
    {
        yield return new WaitForSeconds(duration);
        backShining = false;
    }

    /// <summary>
    /// The route arrows: copies of a blank path node (parked off the map, as the recycled arrows are) under "PathNodes".
    /// </summary>
    private void Awake()
    {
        var template = new GameObject("PathNode");
        template.AddComponent<RenderOcclusionShowEffect>();
        template.transform.localPosition = new Vector3(-999999, -999999, -999999);
        template.transform.SetParent(transform, false);
        var parent = new GameObject("PathNodes").transform;
        parent.SetParent(transform, false);
        navigates = new MapNavigates(this, template, parent);
        clickFlagGameObject = new GameObject("ClickFlag");
        clickFlagGameObject.transform.SetParent(transform, false);
        clickFlagGameObject.SetActive(false);
        Manager<InputManager>.Instance.OnClickDown += onClickMap;
    }

    /// <summary>
    /// Shows arrows along a walk (tiles); null clears them.
    /// </summary>
    public void SetPathNavigate(System.Collections.Generic.List<Vector2Int> pathNodes)
    {
        navigates.SetPathNatigate(pathNodes);
    }

    public void ClearAllPathNavigate()
    {
        navigates.ClearAllPathNavigate();
    }

    /// <summary>
    /// A floor's tile file: map/{floor}.dat of the client resources, which the package ships and
    /// downloads update (serverNumber and type are kept for callers; every server shares the files).
    /// </summary>
    public static string GetMapFileNameByFloor(int type, int serverNumber, int floor)
    {
        return Path.Combine(GlobalDefine.ClientResourcePath, "map", floor + ".dat");
    }

    /// <summary>
    /// Loads a floor's tiles and grid, announcing it through EventCenter Begin/EndLoadMap and to the
    /// mini map's hearers (its name, the map change). The old
    /// floor's figures go, as they go when the battle's map comes (the server sends the new floor's).
    /// </summary>
    public void LoadFloor(int floor, int mapId = 0)
    {
        MapLoading = true;
        currentMapID = mapId;
        EventCenter.Instance.BeginLoadMap.Dispatch(floor);
        EntityContainer.Clear();
        currentFloor = (ushort)floor;
        currentFloorName = ConfigManager.Instance.GetTbMapNameConfig()?.DataMap.TryGetValue(floor, out var name) == true ? name.MapName : "";
        currentMapData = new MapData();
        currentMapData.LoadFromFile(false, GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, floor), 0, 0, floor);
        currentMapData.LoadFullWalkableData();
        AStar = new FastAStar();
        AStar.InitializePathfinder(currentMapData.width, currentMapData.height, currentMapData.hitData, currentMapData.eventData);
        spriteAtlas.Load(floor);
        MapLoading = false;
        EventCenter.Instance.EndLoadMap.Dispatch(floor);
        Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.UPDATE, floor);
        Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.MAP_CHANGE, floor);
    }

    /// <summary>
    /// The warp tiles of this floor (WarpConfig rows from it) become walkable or blocked.
    /// </summary>
    public void SetCurrentWarpPointsWalkable(bool walkable)
    {
        var warps = ConfigManager.Instance.GetTbWarpConfig()?.DataList;
        if (warps == null)
            return;
        foreach (var warp in warps.Where(w => w.FromMapId == currentFloor))
        {
            currentMapData.SetWalkable(warp.FromX, warp.FromY, walkable);
        }
    }

    /// <summary>
    /// Whether a WarpConfig row leaves this floor from the tile.
    /// </summary>
    public bool IsWarpPoint(int col, int row)
    {
        var warps = ConfigManager.Instance.GetTbWarpConfig()?.DataList;
        return warps != null && warps.Any(w => w.FromMapId == currentFloor && w.FromX == col && w.FromY == row);
    }

    /// <summary>
    /// A tile's sprite from the floor's tile atlas; the handle cancels a waiting request.
    /// </summary>
    public int LoadTileSprite(uint spriteId, System.Action<Sprite> onLoaded)
    {
        return spriteAtlas.LoadTileSprite(spriteId, onLoaded);
    }

    public void RemoveTileLoadHandle(int handle)
    {
        spriteAtlas.RemoveTileLoadHandle(handle);
    }

    /// <summary>
    /// A tile's id on this floor (row first).
    /// </summary>
    public int GetLocId(int row, int col)
    {
        return row * currentMapData.width + col;
    }

    /// <summary>
    /// The world rectangle that the main (orthographic) camera sees.
    /// </summary>
    public Rect curCameraRect
    {
        get
        {
            Camera camera = CameraManager.instance.MainCamera;
            float halfHeight = camera.orthographicSize;
            float halfWidth = halfHeight * camera.aspect;
            Vector3 center = camera.transform.position;
            return new Rect(center.x - halfWidth, center.y - halfHeight, halfWidth * 2, halfHeight * 2);
        }
    }

    public static Vector2 LocationToWorldPos(int col, int row)
    {
        return new Vector2((col - row) * TileHalfWidth, -(col + row) * TileHalfHeight);
    }

    public static Vector2 LocationToWorldPos(Vector2Int location)
    {
        return LocationToWorldPos(location.x, location.y);
    }

    public static Vector2Int WorldPosToLocation(Vector3 worldPos, bool round)
    {
        float col = (worldPos.x / TileHalfWidth - worldPos.y / TileHalfHeight) / 2f;
        float row = (-worldPos.x / TileHalfWidth - worldPos.y / TileHalfHeight) / 2f;
        return round ? new Vector2Int(Mathf.RoundToInt(col), Mathf.RoundToInt(row)) : new Vector2Int((int)col, (int)row);
    }

    public static Vector3 FloatLocationToWorldPosWithDepth(Vector2 location, float zOffset)
    {
        var pos = new Vector2((location.x - location.y) * TileHalfWidth, -(location.x + location.y) * TileHalfHeight);
        return GetPlayerPostionWithDepth(pos, zOffset);
    }

    /// <summary>
    /// Lower on screen is nearer: z falls as y falls.
    /// </summary>
    public static Vector3 GetPlayerPostionWithDepth(Vector3 pos, float zOffset)
    {
        return new Vector3(pos.x, pos.y, pos.y / TileHalfHeight * DepthPerTile + zOffset);
    }

    public static Vector3 GetPositionWithDepth(Vector3 pos)
    {
        return GetPlayerPostionWithDepth(pos, 0f);
    }
}
