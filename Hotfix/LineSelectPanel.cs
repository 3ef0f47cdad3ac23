/*
 * Builds one clickable row per server line from RoleManager's OnLineInfo by cloning a hidden text
 * template into the scroll view's content. Each row's click sends a switch request for its line
 * for the selected player and closes the panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The server lines (from the HUD's line button, when there is more than one): each line of the
/// last online info, the one the player is on marked; a row picked asks the server for its line.
/// </summary>
public class LineSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/lineselectpanel/lineselectpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_Lines;
    public TextMeshProUGUI m_Txt_Line;

    private readonly List<GameObject> m_Rows = new List<GameObject>();

    public LineSelectPanel() : base(EUILayer.Normal, EUIRepelType.None)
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
        m_Btn_Close = objs[0] as CustomButton;
        m_URollv_Lines = objs[1] as ScrollRect;
        m_Txt_Line = objs[2] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_URollv_Lines = null;
        m_Txt_Line = null;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // The template itself stays hidden, and only its clones are shown.
        m_Txt_Line.gameObject.SetActive(false);
        var info = Manager<RoleManager>.Instance.OnLineInfo;
        foreach (var line in info.LineInfos)
        {
            var row = Object.Instantiate(m_Txt_Line.gameObject, m_URollv_Lines.content);
            row.SetActive(true);
            row.GetComponent<TextMeshProUGUI>().text = line.LineId + "线" + (line.LineId == info.LineId ? "（当前）" : "");
            // Copied into a local so that each click handler sends its own line id.
            var lineId = line.LineId;
            // The row template must carry a CustomButton beside its text.
            row.GetComponent<CustomButton>().onClick.AddListener(() =>
            {
                Manager<RoleManager>.Instance.SendSwitchServer(PlayerDataHolder.SelectPlayerUid, lineId);
                Close();
            });
            m_Rows.Add(row);
        }
    }

    protected override void OnDestroy()
    {
        // Only the list of rows is cleared here; this method does not destroy the row objects.
        m_Rows.Clear();
    }
}
