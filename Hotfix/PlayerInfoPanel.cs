/*
 * Shows another player's name, level, job and family from the PlayerInfoData passed to Open. That
 * data is kept in Data while the panel is open and cleared on destroy. Widgets are read by fixed
 * index from the prefab's ReferenceCollector, so the prefab's reference order must match the
 * indexes here.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Another player's card, opened from a rank line or a list of players with the player's info
/// (PlayerInfoData): name, level, job and family.
/// </summary>
public class PlayerInfoPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/playerinfopanel/playerinfopanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Job;
    public TextMeshProUGUI m_Txt_Family;

    /// <summary>
    /// Other code can read this while the panel is shown; it is null after OnDestroy.
    /// </summary>
    public PlayerInfoData Data { get; private set; }

    public PlayerInfoPanel() : base(EUILayer.Popup, EUIRepelType.NullRepel, EUIRepelType.NullRepel)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Close = objects[0] as CustomButton;
        m_Txt_Name = objects[1] as TextMeshProUGUI;
        m_Txt_Level = objects[2] as TextMeshProUGUI;
        m_Txt_Job = objects[3] as TextMeshProUGUI;
        m_Txt_Family = objects[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Txt_Job = null;
        m_Txt_Family = null;
    }

    /// <summary>
    /// uid is the viewing role's, empty for the selected one.
    /// </summary>
    public void Open(PlayerInfoData data, string uid = "")
    {
        Data = data;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // Data and its info are used without null checks, so Open must be given data with info
        // filled.
        var info = Data.info;
        m_Txt_Name.text = info.Name;
        // A level of 35, for example, shows as "Lv.35".
        m_Txt_Level.text = $"Lv.{info.Level}";
        m_Txt_Job.text = info.JobName;
        // A null or empty family name shows "无" instead of leaving the field blank.
        m_Txt_Family.text = string.IsNullOrEmpty(info.FamilyName) ? "无" : info.FamilyName;
    }

    protected override void OnDestroy()
    {
        Data = null;
    }
}
