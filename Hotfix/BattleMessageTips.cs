/*
 * Fills a tips panel from the single Proto_BattleChar passed to Open. The fields are written once
 * in OnShow, and a click on the background closes the panel. AppendElement builds the element
 * line, skipping zero values and separating the rest with spaces.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// What a long press on a battle unit shows: its name, level, HP and MP and its four elements.
/// A click anywhere closes it.
/// </summary>
public class BattleMessageTips : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battlemessagetips.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Hp;
    public TextMeshProUGUI m_Txt_Mp;
    public TextMeshProUGUI m_Txt_Element;

    private Proto_BattleChar m_Char;

    public BattleMessageTips() : base(EUILayer.Tips, EUIRepelType.None)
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
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_Level = objs[2] as TextMeshProUGUI;
        m_Txt_Hp = objs[3] as TextMeshProUGUI;
        m_Txt_Mp = objs[4] as TextMeshProUGUI;
        m_Txt_Element = objs[5] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Txt_Hp = null;
        m_Txt_Mp = null;
        m_Txt_Element = null;
    }

    public void Open(Proto_BattleChar info)
    {
        // Must be set before Open, because OnShow reads it.
        m_Char = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Txt_Name.text = m_Char.Name;
        m_Txt_Level.text = m_Char.Level.ToString();
        // Shown as current over maximum, for example "120/300".
        m_Txt_Hp.text = string.Format("{0}/{1}", m_Char.Hp, m_Char.MaxHp);
        m_Txt_Mp.text = string.Format("{0}/{1}", m_Char.Mp, m_Char.MaxMp);
        // Elements are percentages in the order earth, water, fire, wind; a zero one is left out.
        var builder = new System.Text.StringBuilder();
        AppendElement(builder, "地", m_Char.Earth);
        AppendElement(builder, "水", m_Char.Water);
        AppendElement(builder, "火", m_Char.Fire);
        AppendElement(builder, "风", m_Char.Wind);
        m_Txt_Element.text = builder.ToString();
    }

    private static void AppendElement(System.Text.StringBuilder builder, string name, int value)
    {
        // Zero or negative values are skipped, so a unit with no elements gets empty text.
        if (value <= 0)
        {
            return;
        }
        // A space goes only between entries, so earth 30 and fire 70 give "地30 火70".
        if (builder.Length > 0)
        {
            builder.Append(' ');
        }
        builder.Append(name).Append(value);
    }

    protected override void OnDestroy()
    {
        // Drops the reference so the closed panel holds no unit.
        m_Char = null;
    }
}
