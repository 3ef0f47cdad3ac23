/*
 * Binds one boss tab entry's UI elements (select button, name text, selection marker and
 * selected-state name text) from a ReferenceCollector by fixed index. InitGeneralObjects fills the
 * fields and ClearGeneralObjects drops them again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;
using cfg.BigSix;
using cfg.Exped;
using cfg.Npc;
using cfg.Pet;
using cfg;
using cfg.Style;
using cfg.Stage;
using cfg.Draw;
using cfg.Recollection;
using cfg.Worm;

public class BossPageItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/landbosspanel/bosspageitem.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Select;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_SelectName;

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so the fields stay at their previous
    /// values.
    /// </summary>
    public void InitGeneralObjects(GameObject _collectorObj)
    {
        ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        // The indexes must match the order of the prefab's ReferenceMap; an entry of the wrong
        // type becomes null through the as cast rather than throwing.
        var _RefObjs = _collector.ReferenceMap;

        m_Btn_Select = _RefObjs[0] as CustomButton;
        m_Txt_Name = _RefObjs[1] as TextMeshProUGUI;
        m_Obj_Select = _RefObjs[2] as GameObject;
        m_Txt_SelectName = _RefObjs[3] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Select = null;
        m_Txt_Name = null;
        m_Obj_Select = null;
        m_Txt_SelectName = null;
    }

    #endregion
}
