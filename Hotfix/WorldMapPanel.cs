using System.Collections.Generic;
using cfg.Map;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world map that the HUD's map button opens (MapSidebarPanel): the current floor drawn large
/// (MiniMapGenerator, MAP_MIN_TYPE.LARGE: one pixel a tile, row 0 at the top) with an icon
/// (Com_WorldMapIconBtn) at the tile of each of the floor's WorldMapInfoConfig rows
/// (MiniMapManager.MapInfoDic). Pressing one walks the player there, as an item source's walk does,
/// and closes the map; the close button closes it too.
/// </summary>
public class WorldMapPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/worldmappanel/worldmappanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_MapName;
    public RawImage m_RImg_Map;
    public readonly List<Com_WorldMapIconBtn> m_Icons = new List<Com_WorldMapIconBtn>();

    public WorldMapPanel() : base(EUILayer.Normal, EUIRepelType.None)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        m_Btn_Close = collector.ReferenceMap[0] as CustomButton;
        m_Txt_MapName = collector.ReferenceMap[1] as TextMeshProUGUI;
        m_RImg_Map = collector.ReferenceMap[2] as RawImage;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_MapName = null;
        m_RImg_Map = null;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        MapManager map = MonoSingleton<MapManager>.instance;
        m_Txt_MapName.text = map.currentFloorName;
        MiniMapGenerator generator = Manager<MiniMapManager>.Instance.MiniMapGenerator;
        generator.DrawMiniMap(MAP_MIN_TYPE.LARGE);
        m_RImg_Map.texture = generator.miniMapTextureToDraw;
        if (!Manager<MiniMapManager>.Instance.MapInfoDic.TryGetValue(map.currentFloor, out var rows))
        {
            return;
        }
        var prefab = ResourceManager.Instance.LoadAsset(Com_WorldMapIconBtn.RESPATH, typeof(GameObject)) as GameObject;
        Rect rect = m_RImg_Map.rectTransform.rect;
        foreach (WorldMapInfoConfig row in rows)
        {
            var icon = new Com_WorldMapIconBtn();
            icon.InitGeneralObjects(Object.Instantiate(prefab, m_RImg_Map.transform));
            icon.SetData(row, OnClickIcon);
            ((RectTransform)icon.collector.transform).anchoredPosition = new Vector2(
                rect.width * ((row.X + 0.5f) / map.currentMapData.width - 0.5f), rect.height * (0.5f - (row.Y + 0.5f) / map.currentMapData.height));
            m_Icons.Add(icon);
        }
    }

    private void OnClickIcon(WorldMapInfoConfig row)
    {
        Manager<PlayerManager>.Instance.playerEntity.GeneralPointMoveTo(new MapPoint((ushort)row.MapId, (ushort)row.X, (ushort)row.Y));
        Close();
    }

    protected override void OnDestroy()
    {
        foreach (var icon in m_Icons)
        {
            icon.ClearGeneralObjects();
        }
        m_Icons.Clear();
    }
}
