/*
 * Controls a tab button whose single text is shown in either a highlighted label or an
 * unhighlighted label, depending on Selected. Setting Text writes both labels and redraws, and
 * setting Selected swaps the visible label and the highlight. Info and Info1 are free slots where
 * callers keep their own data for the tab.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class Com_PetPage2 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/button/com_petpage2.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_highlight;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_UnName;
    public CustomButton Button;
    public string Text
    {
        get
        {
            return m_Name;
        }
        set
        {
            m_Name = value;
            // Both labels always carry the same text, so switching selection changes only which
            // one is visible.
            this.m_Txt_Name.text = m_Name;
            this.m_Txt_UnName.text = m_Name;
            Refresh();
        }
    }
    /// <summary>
    /// Declared after Text but initialised to empty, so reading Text before any assignment returns
    /// an empty string.
    /// </summary>
    private string m_Name = "";
    private bool m_selected = false;
    public bool Selected
    {
        get
        {
            return m_selected;
        }
        set
        {
            m_selected = value;
            Refresh();
        }
    }
    public object Info;
    /// <summary>
    /// Neither slot is read inside this class, and OnClear does not reset them.
    /// </summary>
    public object Info1;

    private void Refresh()
    {
        this.m_Img_highlight.gameObject.SetActive(m_selected);
        this.m_Txt_Name.gameObject.SetActive(m_selected);
        this.m_Txt_UnName.gameObject.SetActive(!m_selected);
    }
    private void OnInit()
    {
        this.Button = this.collector.gameObject.GetComponent<CustomButton>();
        // Shows the unselected state at bind time, before any Text is set.
        this.Refresh();
    }
    private void OnClear()
    {
        // Only the backing fields are reset; labels and highlight keep their last look because
        // Refresh is not called.
        this.m_selected = false;
        this.m_Name = "";
        this.m_selected = false;
    }

    //Region Basic
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        UnityEngine.GameObject _gameObject = collectorObj;

        ReferenceCollector rc = _gameObject.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            this.InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;


        UnityEngine.Object[] bindData = collector.ReferenceMap;
        this.m_Img_highlight = bindData[0] as UnityEngine.UI.Image;
        this.m_Txt_Name = bindData[1] as TMPro.TextMeshProUGUI;
        this.m_Txt_UnName = bindData[2] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
    }
}
