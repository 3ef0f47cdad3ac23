/*
 * Shows a small tip for one currency at a position the caller chooses. Open stores the currency,
 * position, pivot and centring flag. OnShow places the main rect, fills the name and icon from the
 * currency table and the held amount from RoleManager, and makes the background close the panel.
 * The values are read once, so the tip doesn't follow later changes.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// The tip of one currency: its name and icon from the currency table and how much the selected character holds, placed at pos with pivot poinv (a centred anchor when centre is set, else the bottom-left corner).
/// </summary>
public class MoneyTipsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/moneytipspanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public RectTransform m_Rect_Main;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Num;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Rect_Main = objs[1] as RectTransform;
        m_Img_Icon = objs[2] as Image;
        m_Txt_Name = objs[3] as TextMeshProUGUI;
        m_Txt_Num = objs[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Rect_Main = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Num = null;
    }

    private PROTO_CURRENCY m_Type;
    private Vector2 m_Pos;
    private Vector2 m_Pivot;
    private bool m_Centre;

    public MoneyTipsPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(PROTO_CURRENCY type, Vector2 pos, Vector2 poinv, bool centre = false)
    {
        m_Type = type;
        m_Pos = pos;
        m_Pivot = poinv;
        m_Centre = centre;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        // Both anchors take the same point, so anchoredPosition is an offset from the centre, or
        // from the bottom-left corner when centre is false. For example, pos (0, 0) with pivot
        // (0.5, 0.5) centres the tip on that point.
        Vector2 anchor = m_Centre ? new Vector2(0.5f, 0.5f) : Vector2.zero;
        m_Rect_Main.anchorMin = anchor;
        m_Rect_Main.anchorMax = anchor;
        m_Rect_Main.pivot = m_Pivot;
        m_Rect_Main.anchoredPosition = m_Pos;
        // The enum is looked up by its integer value. For a currency the table lacks, the name
        // falls back to the enum name and the icon keeps the prefab's image.
        var config = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault((int)m_Type);
        m_Txt_Name.text = config != null ? config.Name : m_Type.ToString();
        if (config != null && !string.IsNullOrEmpty(config.Image))
        {
            m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/" + config.Image + ".png");
        }
        // N0 formats with group separators and no decimals, so 1234567 shows as 1,234,567 under an
        // English culture.
        m_Txt_Num.text = RoleManager.Instance.GetCurrenyNum(PlayerDataHolder.SelectPlayerUid, m_Type).ToString("N0");
    }

    protected override void OnDestroy()
    {
    }
}
