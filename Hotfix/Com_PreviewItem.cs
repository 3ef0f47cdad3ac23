/*
 * Binds a preview entry of the Christmas panel prefab, made of a nested pet-and-item component and
 * a name label, to fields and clears them again. Clearing assumes initialization has already
 * created the nested component.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;

public class Com_PreviewItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/christmaspanel/com_previewitem.prefab";

    public ReferenceCollector collector;

    public Com_PetAndItem m_Com_PetAndItem;

    public TMPro.TextMeshProUGUI m_Txt_Name;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector on the object nothing is bound, and the fields keep their
        // previous values.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;
        m_Com_PetAndItem = new Com_PetAndItem();
        // Slot 0 must hold the nested component's export and slot 1 the name text, matching the
        // collector's order.
        m_Com_PetAndItem.InitGeneralObjects(objects[0] as ExportUI);
        m_Txt_Name = objects[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_Name = null;
    }
}
