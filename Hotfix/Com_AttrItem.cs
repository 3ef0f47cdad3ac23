/*
 * Binds a two-label attribute row, with a name label and a value label, from a ReferenceCollector
 * and releases it again. Com_PetSkinPanel keeps one of these as a template and clones its
 * collector once for each attribute row.
 */
using System;
using UnityEngine;

public class Com_AttrItem : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petskinpanel/com_attritem.prefab";

    #region ExportFields
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_AttrName; // txtattrname
    public TMPro.TextMeshProUGUI m_Txt_AttrValue; // txtattrvalue
    #endregion
        
    #region UIBase
    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] tmpObjectArray = collector.ReferenceMap;
        // The ReferenceMap order is fixed: slot 0 must be the name label and slot 1 the value
        // label. A slot of the wrong type yields null here rather than an exception.
        m_Txt_AttrName = tmpObjectArray[0] as TMPro.TextMeshProUGUI;
        m_Txt_AttrValue = tmpObjectArray[1] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects() {
        collector = null;
        m_Txt_AttrName = null;
        m_Txt_AttrValue = null;
    }
    #endregion
}
