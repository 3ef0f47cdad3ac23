/*
 * Wraps one row of an adventure level reward: a level label, two reward slots, and markers for
 * selection, a separator line and a lock. It only binds and releases widgets. Com_AdventurerTemp
 * fills it: that class hides the second slot and the line when a level has a single reward, and
 * uses the lock on the explorer row.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AdventurerItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/com_adventureritem.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_AdventurerLevel;
    public Com_PetAndItem m_Com_PetAndItem1;
    public Com_PetAndItem m_Com_PetAndItem2;
    public GameObject m_Obj_Line;
    public GameObject m_Obj_Lock;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// The index order must match the prefab's reference list. Entries 2 and 3 are nested ExportUI
    /// objects that get their own Com_PetAndItem wrappers, and ClearGeneralObjects clears those
    /// wrappers before releasing them.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
        m_Obj_Select = _objs[0] as GameObject;
        m_Txt_AdventurerLevel = _objs[1] as TextMeshProUGUI;
        m_Com_PetAndItem1 = new Com_PetAndItem();
        m_Com_PetAndItem1.InitGeneralObjects(_objs[2] as ExportUI);
        m_Com_PetAndItem2 = new Com_PetAndItem();
        m_Com_PetAndItem2.InitGeneralObjects(_objs[3] as ExportUI);
        m_Obj_Line = _objs[4] as GameObject;
        m_Obj_Lock = _objs[5] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Select = null;
        m_Txt_AdventurerLevel = null;
        m_Com_PetAndItem1.ClearGeneralObjects();
        m_Com_PetAndItem1 = null;
        m_Com_PetAndItem2.ClearGeneralObjects();
        m_Com_PetAndItem2 = null;
        m_Obj_Line = null;
        m_Obj_Lock = null;
    }
}
