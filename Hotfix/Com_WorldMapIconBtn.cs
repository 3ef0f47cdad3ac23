using System;
using cfg.Map;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An entry of the world map (a WorldMapInfoConfig row) at its tile: its type's icon, its name and
/// its NPC's; a click hands the row back.
/// </summary>
public class Com_WorldMapIconBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/worldmappanel/com_worldmapiconbtn.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_NpcName;

    private CustomButton m_Button;
    private WorldMapInfoConfig m_Config;
    private Action<WorldMapInfoConfig> m_Callback;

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
        var references = collector.ReferenceMap;
        m_Img_Icon = references[0] as Image;
        m_Txt_Name = references[1] as TextMeshProUGUI;
        m_Txt_NpcName = references[2] as TextMeshProUGUI;
        m_Button = collector.gameObject.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtn);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_NpcName = null;
        m_Button = null;
        m_Callback = null;
    }

    /// <summary>
    /// The icon is the type's "m{Type}" sprite of the worldmap atlas, as the floor list's rows take it (Com_MapName).
    /// </summary>
    public void SetData(WorldMapInfoConfig config, Action<WorldMapInfoConfig> callback)
    {
        m_Config = config;
        m_Callback = callback;
        m_Img_Icon.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/worldmap/m{0}.png", config.Type));
        m_Txt_Name.text = config.Name;
        m_Txt_NpcName.text = config.NPCName;
    }

    private void OnClickBtn()
    {
        m_Callback?.Invoke(m_Config);
    }
}
