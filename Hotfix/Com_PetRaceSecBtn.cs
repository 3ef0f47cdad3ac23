/*
 * Drives a secondary entry in a tree list bound to a TreePageData. OnInit looks for a CustomToggle
 * and a CustomButton on the prefab root. A button click passes the stored data to the handler set
 * by SetClickCallBack. Name text goes through the toggle's own labels when a toggle is present,
 * and otherwise through child objects found by the names "Name" and "UnName". Selection always
 * uses those child lookups.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class Com_PetRaceSecBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_petracesecbtn.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_highlight;
    public GameObject m_Obj_Dot;
    public CustomToggle m_Toggle;
    private Action<TreePageData> m_ClickHandler;
    private int m_Index = -1;
    /// <summary>
    /// Set by SetData and not cleared by OnClear, so a click after clearing would still send the
    /// old data if a handler were set again.
    /// </summary>
    public TreePageData m_Data;
    private CustomButton m_Button;
    public void SetClickCallBack(Action<TreePageData> clickHandler)
    {
        m_ClickHandler = clickHandler;
    }
    public void SetName(string name)
    {
        // The toggle path and the child-lookup path target different labels only if the toggle's
        // labels are not those same "Name" and "UnName" children.
        if (this.m_Toggle != null)
        {
            this.m_Toggle.Txt_Name.text = name;
            this.m_Toggle.Txt_UnName.text = name;
        }
        else
        {
            // Transform.Find returns null for a missing child, so a prefab without these exact
            // child names throws here.
            this.collector.transform.Find("Name").GetComponent<TMPro.TextMeshProUGUI>().text = name;
            this.collector.transform.Find("UnName").GetComponent<TMPro.TextMeshProUGUI>().text = name;
        }
    }
    public void SetData(TreePageData data)
    {
        m_Data = data;
        // data must not be null, because its name is read straight away.
        SetName(data.name);
    }

    public void SetSelect(bool selected)
    {
        m_Obj_highlight.SetActive(selected);
        // Always uses the child lookups, even when a toggle is present, so those children must
        // exist for selection to work.
        this.collector.transform.Find("Name").gameObject.SetActive(selected);
        this.collector.transform.Find("UnName").gameObject.SetActive(!selected);
    }
    private void OnClickBtnCallback()
    {
        m_ClickHandler?.Invoke(m_Data);
    }
    private void OnInit()
    {
        m_Toggle = this.collector.GetComponent<CustomToggle>();
        m_Button = this.collector.GetComponent<CustomButton>();
        // A root without a CustomButton gets no click wiring, and the handler is never called.
        if (m_Button != null)
        {
            m_Button.onClick.AddListener(OnClickBtnCallback);
        }
    }
    private void OnClear()
    {
        this.m_ClickHandler = null;
        this.m_Index = -1;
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
        // Only two slots are bound, the highlight and the dot; the name labels come from the
        // toggle or from child lookups instead.
        this.m_Obj_highlight = bindData[0] as UnityEngine.GameObject;
        this.m_Obj_Dot = bindData[1] as UnityEngine.GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_highlight = null;
        this.m_Obj_Dot = null;
    }
}
