/*
 * Binds one trade record row. Two nested components, Com_PetAndItem and Com_Money, are built from
 * the ExportUI references in slots 0 and 2, and the texts and button come from the other slots.
 * ClearGeneralObjects clears both children before dropping everything.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// One row of the stall trade record: the item or pet sold, its name, the earnings, the time and
/// the button that collects the earnings. TradeRecordPanel fills it.
/// </summary>
public class Com_TradeItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_tradeitem.prefab";
    public ReferenceCollector collector;
    public Com_PetAndItem m_Com_PetAndItem;
    public TextMeshProUGUI m_Txt_Name;
    public Com_Money m_Com_Money;
    public TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_GetReward;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Time = objs[3] as TextMeshProUGUI;
        // No listener is added to the collect button here; its click is left to the panel that
        // fills the row.
        m_Btn_GetReward = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        // The children are cleared before their references are dropped, so this must run once
        // after each InitGeneralObjects.
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_Name = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Txt_Time = null;
        m_Btn_GetReward = null;
    }
}
