/*
 * Wraps one Com_PetAndItem cell: InitGeneralObjects builds it from the first collector reference,
 * and ClearGeneralObjects clears it before dropping the reference.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward or cost slot: a pet-or-item cell that its owner fills.
/// </summary>
public class Com_TaskAwardItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_taskawarditem.prefab";
    public ReferenceCollector collector;
    public Com_PetAndItem m_Com_PetAndItem;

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
        m_Com_PetAndItem = new Com_PetAndItem();
        // The first ReferenceMap slot must be the cell's ExportUI. The wrapper adds no widgets of
        // its own, so all display goes through m_Com_PetAndItem.
        m_Com_PetAndItem.InitGeneralObjects(objs[0] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
    }

}
