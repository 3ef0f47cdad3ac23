/*
 * Builds per-map lists of places a player can navigate to from the NPC, warp, world-map and
 * map-name config tables: AreaDic holds named areas and warp entrances, and NpcDic holds NPC spawn
 * points. World-map rows are read first and mark which map coordinates are already listed. A warp
 * or NPC standing on such a coordinate is skipped, so that spot is not listed twice. Init must run
 * before either dictionary is read, and Destroy clears and drops both.
 */
using System.Collections.Generic;
using cfg;
using cfg.Map;

/// <summary>
/// One navigation target: a display name, a map point, an NPC name and a Type. Warp and NPC entries
/// get an empty NpcName and Type 0.
/// </summary>
public struct NavigationInfoOfMap
{
    public string Name;

    public MapPoint MapPoint;

    public string NpcName;

    public int Type;
}

public class NavigationManager : Singleton<NavigationManager>
{
    /// <summary>
    /// Map id to its area targets: the world-map rows in table order, then warp entrances that are
    /// not on a world-map point.
    /// </summary>
    public Dictionary<int, List<NavigationInfoOfMap>> AreaDic;

    /// <summary>
    /// Map id to its NPC targets: those with a non-empty name whose spawn point is not a world-map
    /// point.
    /// </summary>
    public Dictionary<int, List<NavigationInfoOfMap>> NpcDic;

    public void Init()
    {
        OnInit();

        AreaDic = new Dictionary<int, List<NavigationInfoOfMap>>();
        NpcDic = new Dictionary<int, List<NavigationInfoOfMap>>();
        List<cfg.Npc.NpcConfig> list = ConfigManager.Instance.GetTbNpcConfig().DataList;
        List<WarpConfig> list2 = ConfigManager.Instance.GetTbWarpConfig().DataList;
        List<WorldMapInfoConfig> list3 = ConfigManager.Instance.GetTbWorldMapInfoConfig().DataList;
        Dictionary<int, MapNameConfig> dicMapName = ConfigManager.Instance.GetTbMapNameConfig().DataMap;
        // A local grouping of world-map rows by map id, used only to test whether a coordinate is
        // already listed.
        Dictionary<int, List<WorldMapInfoConfig>> dic =
            new Dictionary<int, List<WorldMapInfoConfig>>();

        foreach (var item in list3)
        {
            if (dic.ContainsKey(item.MapId))
            {
                dic[item.MapId].Add(item);
            }
            else
            {
                var listMap = new List<WorldMapInfoConfig>();
                listMap.Add(item);
                dic.Add(item.MapId, listMap);
            }

            var data = new NavigationInfoOfMap();
            data.Name = item.Name;
            // Casting to ushort keeps only the low 16 bits, so an id or coordinate outside 0–65535
            // wraps around.
            data.MapPoint = new MapPoint((ushort)item.MapId, (ushort)item.X, (ushort)item.Y);
            data.NpcName = item.NPCName;
            data.Type = item.Type;
            if (AreaDic.ContainsKey(item.MapId))
            {
                AreaDic[item.MapId].Add(data);
            }
            else
            {
                var listMap = new List<NavigationInfoOfMap>();
                listMap.Add(data);
                AreaDic.Add(item.MapId, listMap);
            }
        }

        
        foreach (var item in list2)
        {
            var data = new NavigationInfoOfMap();
            string mapName = string.Empty;
            // A warp is labelled with its destination map's name, or "未知" when that map has no
            // name row.
            if (dicMapName.ContainsKey(item.ToMapId))
            {
                mapName = dicMapName[item.ToMapId].MapName;
            }
            else
            {
                mapName = "未知";
            }
            bool isHad = false;
            if (dic.ContainsKey(item.FromMapId))
            {
                foreach (var threeTemp in dic[item.FromMapId])
                {
                    if (threeTemp.X == item.FromX && threeTemp.Y == item.FromY)
                    {
                        isHad = true;
                        break;
                    }
                }

                // A warp whose entrance lies exactly on a world-map point of its source map is
                // left out of AreaDic.
                if (!isHad)
                {
                    data.Name = mapName;
                    data.MapPoint = new MapPoint((ushort)item.FromMapId, (ushort)item.FromX, (ushort)item.FromY);
                    data.NpcName = string.Empty;
                    data.Type = 0;
                }
            }
            else
            {
                data.Name = mapName;
                data.MapPoint = new MapPoint((ushort)item.FromMapId, (ushort)item.FromX, (ushort)item.FromY);
                data.NpcName = string.Empty;
                data.Type = 0;
            }

            if (!isHad)
            {
                if (AreaDic.ContainsKey(item.FromMapId))
                {
                    AreaDic[item.FromMapId].Add(data);
                }
                else
                {
                    var listMap = new List<NavigationInfoOfMap>();
                    listMap.Add(data);
                    AreaDic.Add(item.FromMapId, listMap);
                }
            }
        }


        foreach (var item in list)
        {
            var data = new NavigationInfoOfMap();
            bool isHad = false;
            string navigationName = string.Empty;
            if (item.NPCFUN == "Warp")
            {
                // For a Warp NPC, the destination map id is the first '|'-separated field of
                // Argument, so "12|30|40" gives "12". The NPC takes that map's name, and stays
                // unnamed if the map has no name row.
                int mapId = item.Argument.Split('|')[0].ToInt(0);
                if (dicMapName.ContainsKey(mapId))
                {
                    navigationName = dicMapName[mapId].MapName;
                }
            }
            else
            {
                // Any other NPC takes its spawn name.
                navigationName = item.NPCCREATENAME;
            }

            if (dic.ContainsKey(item.NPCCREATEFLOORID))
            {
                foreach (var threeTemp in dic[item.NPCCREATEFLOORID])
                {
                    if (threeTemp.X == item.NPCCREATEBORNLEFTUPX && threeTemp.Y == item.NPCCREATEBORNLEFTUPY)
                    {
                        isHad = true;
                        break;
                    }
                }

                if (!isHad)
                {
                    data.Name = navigationName;
                    data.MapPoint = new MapPoint((ushort)item.NPCCREATEFLOORID, (ushort)item.NPCCREATEBORNLEFTUPX,
                        (ushort)item.NPCCREATEBORNLEFTUPY);
                    data.NpcName = string.Empty;
                    data.Type = 0;
                }
            }
            else
            {
                data.Name = navigationName;
                data.MapPoint = new MapPoint((ushort)item.NPCCREATEFLOORID, (ushort)item.NPCCREATEBORNLEFTUPX,
                    (ushort)item.NPCCREATEBORNLEFTUPY);
                data.NpcName = string.Empty;
                data.Type = 0;
            }

            // Unnamed NPCs, such as Warp NPCs whose destination map has no name row, are left out
            // of NpcDic.
            if (!isHad && !string.IsNullOrEmpty(navigationName))
            {
                if (NpcDic.ContainsKey(item.NPCCREATEFLOORID))
                {
                    NpcDic[item.NPCCREATEFLOORID].Add(data);
                }
                else
                {
                    var listMap = new List<NavigationInfoOfMap>();
                    listMap.Add(data);
                    NpcDic.Add(item.NPCCREATEFLOORID, listMap);
                }
            }
        }
    }

    public void Destroy()
    {
        // Clearing throws a null-reference exception if Init never ran, because the dictionaries
        // are created only there.
        AreaDic.Clear();
        AreaDic = null;
        NpcDic.Clear();
        NpcDic = null;

        OnDestroy();
    }
}
