/*
 * Renders a setup row and reports its clicks. SetData uses the list length to decide whether the
 * row is a saved setup or the empty slot, stores the scheme id and index, and rebinds the button.
 * ShowSelected is left to the owner.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the saved job setups: a saved setup shows its name and hands its scheme id and row to the click callback; the row after the last saved one is the empty slot, whose scheme id is -1.
/// </summary>
public class Com_SwitchJob : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_switchjob.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Selected;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_Empty;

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
        m_Btn_Selected = objs[0] as CustomButton;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Obj_Select = objs[2] as GameObject;
        m_Obj_Empty = objs[3] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Selected = null;
        m_Txt_Name = null;
        m_Obj_Select = null;
        m_Obj_Empty = null;
    }

    public int m_SchemeId = -1;
    public int m_Index;
    private Action<int, int> m_Callback;

    public void SetData(string uid, int index, List<Proto_SwitchJob> jobList, int schemeId, Action<int, int> callback)
    {
        m_Index = index;
        m_Callback = callback;
        // Example: with two saved setups whose ids are 7 and 9, and schemeId 9, index 0 shows the
        // first name and index 1 shows the second name with the current-setup suffix. Index 2 gets
        // scheme id -1, blank text and the empty marker.
        bool saved = jobList != null && index < jobList.Count;
        m_SchemeId = saved ? jobList[index].Id : -1;
        m_Txt_Name.text = saved ? (jobList[index].Id == schemeId ? jobList[index].Name + "(当前)" : jobList[index].Name) : "";
        m_Obj_Empty.SetActive(!saved);
        // Listeners are cleared before adding, so a reused row never fires an earlier binding. A
        // null callback makes clicks do nothing.
        m_Btn_Selected.onClick.RemoveAllListeners();
        m_Btn_Selected.onClick.AddListener(() => m_Callback?.Invoke(m_SchemeId, m_Index));
    }

    public void ShowSelected(bool selected)
    {
        m_Obj_Select.SetActive(selected);
    }
}
