/*
 * Binds one reward-slot prefab to typed fields. InitGeneralObjects reads the ReferenceCollector's
 * ReferenceMap by position: slot 0 becomes a nested Com_Item and slot 1 a text label.
 * ClearGeneralObjects releases them in the same order.
 */
using cfg;
using UnityEngine;
using UnityEngine.UI;

public class Com_LuckCrystalItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/luckcrystalpanel/com_luckcrystalitem.prefab";

    public ReferenceCollector collector;

    public Com_Item m_Com_Item;
    public TMPro.TextMeshProUGUI m_Txt_Name;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // GetComponent returns null when the object has no ReferenceCollector; then nothing is
        // bound and the fields keep their previous values.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        this.m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);

        this.m_Txt_Name = (objs[1] as TMPro.TextMeshProUGUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        // Assumes InitGeneralObjects already ran, because m_Com_Item is dereferenced without a
        // null check.
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;

        m_Txt_Name = null;
    }
}
