/*
 * Holds the data behind the minimap and map screens: world-map points grouped by map id, teleport
 * destinations grouped by category, and a MiniMapGenerator whose drawing runs as a coroutine on
 * the launcher. The map points are built in OnInit, while the teleport table is built the first
 * time UniversalWarp is read. GenerateMinMap keeps at most one drawing coroutine alive by stopping
 * the previous one first. OnDestroy cancels drawing and stops any coroutine that is still running.
 */
using System.Collections;
using System.Collections.Generic;
using cfg;
using cfg.Map;
using UnityEngine;

public class MiniMapManager : Manager<MiniMapManager>
{
    /// <summary>
    /// Every WorldMapInfoConfig row, listed under its MapId in table order.
    /// </summary>
    public Dictionary<int, List<WorldMapInfoConfig>> MapInfoDic;

    public MEvent<MINI_MAP_TYPE_EVENT, object> OnEvent;

    public MiniMapGenerator MiniMapGenerator;
    public bool CanDrawMinimap { get; set; }
    /// <summary>
    /// The teleport destinations by category (UniversalWarpConfig.Type), categories in ascending order.
    /// </summary>
    public SortedDictionary<int, List<cfg.Other.UniversalWarpConfig>> UniversalWarp
    {
        get
        {
            // Built on the first read and then cached for as long as the manager lives; rows keep
            // table order within their category.
            if (m_UniversalWarp == null)
            {
                m_UniversalWarp = new SortedDictionary<int, List<cfg.Other.UniversalWarpConfig>>();
                foreach (var row in ConfigManager.Instance.GetTbUniversalWarpConfig().DataList)
                {
                    if (!m_UniversalWarp.TryGetValue(row.Type, out var list))
                    {
                        m_UniversalWarp[row.Type] = list = new List<cfg.Other.UniversalWarpConfig>();
                    }
                    list.Add(row);
                }
            }
            return m_UniversalWarp;
        }
    }
    private SortedDictionary<int, List<cfg.Other.UniversalWarpConfig>> m_UniversalWarp;
    private Coroutine m_MiniMapCoroutine;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<MINI_MAP_TYPE_EVENT, object>.Create();
        MiniMapGenerator = new MiniMapGenerator();
        InitMapConfig();
    }

    /// <summary>
    /// Asks the server to teleport to a destination (its id); costIndex picks the price tier, 0 for
    /// a plain map teleport.
    /// </summary>
    public void SendMapTransfer(string type, int id, int costIndex)
    {
        // KUid is always the main player's uid, whatever player is currently selected.
        var info = new Proto_CS_Area { Type = type, Id = id, Num = costIndex, KUid = PlayerDataHolder.MainPlayerUid };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AREA_FUNC, info);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        MiniMapGenerator.CancelDrawing();
        MiniMapGenerator = null;

        foreach (var item in MapInfoDic)
        {
            item.Value.Clear();
        }

        MapInfoDic.Clear();
        MapInfoDic = null;
        OnEvent.Destroy();
        OnEvent = null;
        // Only a run that has not finished is stopped here, because _GenerateMinMap sets the
        // handle to null when it ends.
        if (m_MiniMapCoroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_MiniMapCoroutine);
        }

        m_MiniMapCoroutine = null;
    }

    private void InitMapConfig()
    {
        MapInfoDic = new Dictionary<int, List<WorldMapInfoConfig>>();
        List<WorldMapInfoConfig> list = ConfigManager.Instance.GetTbWorldMapInfoConfig().DataList;
        for (int i = 0; i < list.Count; i++)
        {
            if (!MapInfoDic.ContainsKey(list[i].MapId))
            {
                MapInfoDic.Add(list[i].MapId, new List<WorldMapInfoConfig>());
            }

            MapInfoDic[list[i].MapId].Add(list[i]);
        }
    }

    public void GenerateMinMap(MAP_MIN_TYPE type)
    {
        // Stopping the previous run first means a quick second call replaces the first drawing
        // instead of running beside it.
        if (m_MiniMapCoroutine != null)
        {
            GameManager.Launcher.StopCoroutine(m_MiniMapCoroutine);
        }

        m_MiniMapCoroutine = GameManager.Launcher.StartCoroutine(_GenerateMinMap(type));
    }

    private IEnumerator _GenerateMinMap(MAP_MIN_TYPE type)
    {
        yield return MiniMapGenerator.GenerateMiniMap(type);
        // Clearing the handle lets GenerateMinMap and OnDestroy tell a finished run from a live
        // one.
        m_MiniMapCoroutine = null;
    }
}
