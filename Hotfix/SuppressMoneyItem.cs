/*
 * A price option widget that binds a buy button, a selection marker and a Com_ExpendItem cost
 * display from a ReferenceCollector by fixed index, and releases them again. SuppressBossPanel
 * uses two of these: it wires m_Btn_Buy to price selection, toggles m_Obj_Select for the chosen
 * option and fills m_Com_ExpendItem with the price.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SuppressMoneyItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/suppressmoneyitem.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Buy;
    public GameObject m_Obj_Select;
    public Com_ExpendItem m_Com_ExpendItem;
    public string GetResPath()
    {
        return RESPATH;
    }
    
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Buy = objs[0] as CustomButton;
        m_Obj_Select = objs[1] as GameObject;
        m_Com_ExpendItem = new Com_ExpendItem();
        m_Com_ExpendItem.InitGeneralObjects(objs[2] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Buy = null;
        m_Obj_Select = null;
        m_Com_ExpendItem.ClearGeneralObjects();
        m_Com_ExpendItem = null;
    }
}
