/*
 * Binds the parts of one wish entry in the Christmas panel prefab to typed fields, builds a nested
 * pet-and-item component from a referenced export, and releases them all on clear.
 * InitGeneralObjects must run before ClearGeneralObjects, because only initialization creates the
 * nested component that clearing tears down.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using cfg;
using System;
using DG.Tweening;
public class ChristmasWishItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/christmaspanel/christmaswishitem.prefab";

    public ReferenceCollector collector;

    public GameObject m_Obj_WishIcon;

    public GameObject m_Obj_ItemRoot;

    public Com_PetAndItem m_Com_PetAndItem;

    public TextMeshProUGUI m_Txt_Name;

    public GameObject m_Obj_Select;

    public CustomButton m_Btn_Select;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        // Without a ReferenceCollector on the object nothing is bound, and the fields keep their
        // previous values.
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;

        // Positions in ReferenceMap must match the collector's order in the prefab. An `as` cast
        // to the wrong type leaves the field null rather than throwing.
        m_Obj_WishIcon = objects[0] as GameObject;
        m_Obj_ItemRoot = objects[1] as GameObject;
        // Each initialization creates a new nested wrapper and feeds it slot 2 as its export.
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objects[2] as ExportUI);
        m_Txt_Name = objects[3] as TextMeshProUGUI;
        m_Obj_Select = objects[4] as GameObject;
        m_Btn_Select = objects[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_WishIcon = null;
        m_Obj_ItemRoot = null;
        // The nested component releases its own references before it is dropped.
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_Name = null;
        m_Obj_Select = null;
        m_Btn_Select = null;
    }
}
