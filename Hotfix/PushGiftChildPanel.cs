/*
 * Shows one scrolling row per push-gift activity held by the activity manager. The LoopGridScroll
 * reuses a small set of row objects, and on each row it asks OnCellValidCallback to fill it. That
 * callback keeps one template wrapper per row object and fills it with the activity at that index
 * and the current uid. Open sets the uid, OnShow wires the scroll and loads it, and RefreshUI
 * reloads it with a new uid.
 */
using cfg;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Generate By MoliTool , Please Do Not Modify !!!
/// </summary>
public class PushGiftChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/pushgiftchildpanel.prefab";

    public ReferenceCollector collector;

    public LoopGridScroll m_GRoll_ScrollView;

    public Com_PushgiftTemplate m_Com_PushgiftTemplate;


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

    /// <summary>
    /// Slot 0 must be the LoopGridScroll and slot 1 the exported template root, in prefab export
    /// order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var tmpObjs = collector.ReferenceMap;
        this.m_GRoll_ScrollView = tmpObjs[0] as LoopGridScroll;
        this.m_Com_PushgiftTemplate = new Com_PushgiftTemplate();
        this.m_Com_PushgiftTemplate.InitGeneralObjects(tmpObjs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_GRoll_ScrollView = null;
        this.m_Com_PushgiftTemplate.ClearGeneralObjects();
        this.m_Com_PushgiftTemplate = null;
    }


    
    /// <summary>
    /// Player uid given to Open or RefreshUI and passed to every row's SetData.
    /// </summary>
    private string m_Uid;
    //定义分页数据
    private Dictionary<int, Com_PushgiftTemplate> m_TempDic;
    //定义Info集合
    private Dictionary<int,Proto_SC_Activity> m_activityData;
    public void Open(UIBase ui, Transform trans,string uid)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_TempDic = new Dictionary<int, Com_PushgiftTemplate>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        // This holds the manager's PushGiftData dictionary itself, so each RefreshUI loads as many
        // rows as that dictionary holds at that moment.
        m_activityData = Manager<ActivityManager>.Instance.PushGiftData;
        RefreshUI(m_Uid);
    }

    /// <summary>
    /// Only wrappers created for scrolled row objects are released; the scroll's GameObjects
    /// themselves are left to the view.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (KeyValuePair<int,Com_PushgiftTemplate> item in m_TempDic)
        {
            item.Value.ClearGeneralObjects();
        }
        
        m_TempDic.Clear();
        m_TempDic = null;
    }


    public void RefreshUI(string uid)
    {
        m_Uid = uid;
        // Load takes only a count; row contents are filled lazily through OnCellValidCallback as
        // rows become visible.
        m_GRoll_ScrollView.Load(m_activityData.Count);
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // Row objects are recycled by the scroll, so the instance ID keys the wrapper, and each
        // GameObject is initialised only once however often it is reused.
        int key = rObj.GetInstanceID();
        if (!m_TempDic.ContainsKey(key))
        {
            Com_PushgiftTemplate item = new Com_PushgiftTemplate();
            item.InitGeneralObjects(rObj);
            
            m_TempDic.Add(key, item);
        }
        // Data is looked up by the row's data index, not by its object, so a recycled row always
        // shows the activity for its current position.
        m_TempDic[key].SetData(GetData(rIndex).ActivityId, m_Uid);
        
    }

    /// <summary>
    /// Returns the value at position rIndex in the dictionary's enumeration order by walking it, or
    /// null when rIndex is negative or not less than the count. For example, rIndex 2 returns the
    /// third value enumerated.
    /// </summary>
    private Proto_SC_Activity GetData(int rIndex)
    {
        int index = 0 ;
        foreach (KeyValuePair<int,Proto_SC_Activity> keyValuePair in m_activityData)
        {
            if (rIndex==index)
            {
                return keyValuePair.Value;
            }

            index += 1;
        }
        return null;
    }
}
