/*
 * Binds the view references of a selectable entry from its prefab's ReferenceCollector by fixed
 * index, wrapping the expense sub-view in a Com_ExpendItem. ClearGeneralObjects releases them
 * again, and the class holds no data or behaviour of its own.
 */
using cfg.Award;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SuppressBossItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/suppressbossitem.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_Root1;
    public GameObject m_Obj_Root2;
    public Image m_Img_Head;
    public GameObject m_Obj_Level;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Time;
    public Com_ExpendItem m_Com_ExpendItem;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, leaving every field null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 9 must follow the prefab's reference order. A mismatched type yields null
    /// through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as CustomButton;
        m_Obj_Select = objects[1] as GameObject;
        m_Obj_Root1 = objects[2] as GameObject;
        m_Obj_Root2 = objects[3] as GameObject;
        m_Img_Head = objects[4] as Image;
        m_Obj_Level = objects[5] as GameObject;
        m_Txt_Level = objects[6] as TextMeshProUGUI;
        m_Txt_Name = objects[7] as TextMeshProUGUI;
        m_Txt_Time = objects[8] as TextMeshProUGUI;
        m_Com_ExpendItem = new Com_ExpendItem();
        m_Com_ExpendItem.InitGeneralObjects(objects[9] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Select = null;
        m_Obj_Root1 = null;
        m_Obj_Root2 = null;
        m_Img_Head = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Txt_Name = null;
        m_Txt_Time = null;
        // The sub-view is cleared before its reference is dropped, so its own references are
        // released too.
        m_Com_ExpendItem.ClearGeneralObjects();
        m_Com_ExpendItem = null;
    }
}
