/*
 * Binds a red packet recipient row's two labels, name and amount received, from a
 * ReferenceCollector. RedPacketPanel clones this row's object once per recipient and fills the
 * labels.
 */
using UnityEngine;
using TMPro;

public class Com_Member : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/redpacketpanel/com_member.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_GetNum;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and both labels stay null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // ReferenceMap order is fixed by the prefab: slot 0 must be the name label and slot 1 the
        // amount label.
        m_Txt_Name = objs[0] as TextMeshProUGUI;
        m_Txt_GetNum = objs[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Txt_Name = null;
        m_Txt_GetNum = null;
    }
}
