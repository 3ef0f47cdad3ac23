/*
 * Controls a two-state tab that shows either a highlighted label or an unhighlighted label. The
 * caller gives it a tribe index, a main name and possibly a sub name. Setting Selected redraws the
 * highlight and swaps which label is visible. SetSubName selects the tab only when its index
 * matches the stored tribe, so SetTribe has to be called before it.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class Com_PetPage1 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/button/com_petpage1.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_highlight;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_UnName;
    private string m_MainName = "";
    private string m_SubName = "";
    /// <summary>
    /// -1 marks no tribe; for example, after SetTribe(3), SetSubName with index 2 does nothing and
    /// index 3 selects the tab.
    /// </summary>
    private int m_Tribe = -1;
    public CustomButton Button;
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
            // Every assignment redraws, even when the value does not change.
            Refresh();
        }
    }
    public object Info;
    public int GetTribe()
    {
        return m_Tribe;
    }
    public void SetTribe(int index)
    {
        m_Tribe = index;
        Manager<PetManager>.Instance.GetTribeIconName(index);
    }
    public void SetMainName(string name)
    {
        this.m_MainName = name;
        // The selected label is blanked and the sub name cleared, so a tab shows only the
        // unselected main name until a matching SetSubName arrives.
        this.m_Txt_Name.text = "";
        this.m_Txt_UnName.text = name;
        this.m_SubName = "";
    }
    public void SetSubName(string name, int index)
    {
        if (index == this.m_Tribe)
        {
            this.m_SubName = name;
            // The selected label gets the main name, or an empty string if it is null; the sub
            // name argument is only stored.
            this.m_Txt_Name.text = this.m_MainName ?? "";
            this.Selected = true;
        }
    }
    private void Refresh()
    {
        this.m_Img_highlight.gameObject.SetActive(m_selected);
        this.m_Txt_Name.gameObject.SetActive(m_selected);
        this.m_Txt_UnName.gameObject.SetActive(!m_selected);
    }
    private void OnInit()
    {
        this.Button = this.collector.gameObject.GetComponent<CustomButton>();
        // Applies the default unselected state right after binding, so the tab starts with the
        // highlight hidden.
        this.Refresh();
    }
    private void OnClear()
    {
        // Resets state without calling Refresh, so the visible labels stay as they were until the
        // next Selected assignment or OnInit.
        this.m_Tribe = -1;
        this.m_MainName = "";
        this.m_SubName = "";
        this.m_selected = false;
        this.Info = null;
        this.Button = null;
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
