/*
 * A second-level list entry with a selected and an unselected name text, a highlight, a state
 * image and a lock marker. InitGeneralObjects binds the ReferenceMap entries, and OnInit picks up
 * the Toggle and Button on the collector's own object. Callers then set the name, selection and
 * lock state directly through the setters. No click handling is wired here.
 */
using Hotfix.Core;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PageSecondBtn : IUIGeneral
{
    public UnityEngine.UI.Toggle m_toggle;
    public UnityEngine.UI.Button m_button;
    private int m_TreeDataIndex = -1;
    /// <summary>
    /// Data index for this entry, -1 until a caller assigns it.
    /// </summary>
    public int m_ChildDataIndex = -1;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_pagesecondbtn.prefab";

    #region 自动生成, 请勿更改

    public ReferenceCollector collector;

    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_State;
    public GameObject m_Obj_Lock;

    #endregion 自动生成, 请勿更改

    /// <summary>
    /// The highlight is null-checked but the texts are not; selected shows Name, unselected shows
    /// UnName.
    /// </summary>
    public void SetItemSelected(bool isSelected)
    {
        if (m_Img_highlight != null)
        {
            m_Img_highlight.gameObject.SetActive(isSelected);
        }

        m_Txt_Name.gameObject.SetActive(isSelected);
        m_Txt_UnName.gameObject.SetActive(!isSelected);
    }

    /// <summary>
    /// Both texts carry the same name, so toggling selection keeps the label.
    /// </summary>
    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }

    public void SetLocked(bool locked)
    {
        m_Obj_Lock.SetActive(locked);
    }

    /// <summary>
    /// GetComponent returns null when the object has no Toggle or Button, so either field can be
    /// null.
    /// </summary>
    private void OnInit()
    {
        this.m_toggle = this.collector.GetComponent<Toggle>();
        this.m_button = this.collector.GetComponent<Button>();
    }

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// ReferenceMap positions 0 to 4 must match the prefab order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var m_Img_highlight_Ref = collector.ReferenceMap[0];
        this.m_Img_highlight = m_Img_highlight_Ref as Image;
        var m_Txt_Name_Ref = collector.ReferenceMap[1];
        this.m_Txt_Name = m_Txt_Name_Ref as TextMeshProUGUI;
        var m_Txt_UnName_Ref = collector.ReferenceMap[2];
        this.m_Txt_UnName = m_Txt_UnName_Ref as TextMeshProUGUI;
        var m_Img_State_Ref = collector.ReferenceMap[3];
        this.m_Img_State = m_Img_State_Ref as Image;
        var m_Obj_Lock_Ref = collector.ReferenceMap[4];
        this.m_Obj_Lock = m_Obj_Lock_Ref as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_State = null;
        this.m_Obj_Lock = null;
    }
}
