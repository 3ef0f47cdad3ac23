/*
 * Wraps one total-attribute row. It binds a name text and a value text by slot position from the
 * prefab's ReferenceCollector and drops both on clear.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class EffectTotalAttributeItem : IUIGeneral
{
    #region UI相关
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectcultivate/effecttotalattributeitem.prefab";

    //ReferenceCollector脚本界面
    public ReferenceCollector collector;

    //光环总属性
    public TextMeshProUGUI m_Txt_CurAttributeName;
    public TextMeshProUGUI m_Txt_CurAttribute;

    /// <summary>
    /// Does nothing if the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slot 0 must hold the name text and slot 1 the value text, matching the prefab's
        // reference order.
        Object[] objArr = collector.ReferenceMap;
        m_Txt_CurAttributeName = objArr[0] as TextMeshProUGUI;
        m_Txt_CurAttribute = objArr[1] as TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_CurAttributeName = null;
        m_Txt_CurAttribute = null;
    }
    #endregion
    public string GetResPath()
    {
        return RESPATH;
    }
}
