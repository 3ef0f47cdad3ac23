using UnityEngine;
using Framework;

/// <summary>
/// The "nothing here" notice of a list or page: its owner shows or hides it and may set its message.
/// </summary>
public class Com_Empty : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/common/com_empty.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Msg;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        m_Txt_Msg = collector.ReferenceMap[0] as TMPro.TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Msg = null;
    }
}
