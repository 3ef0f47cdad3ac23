using UnityEngine;

/// <summary>
/// The notice row template of HpMpNoticePanel (its notice page is not filled by the panel).
/// </summary>
public class Com_HpMpNotice : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/com_hpmpnotice.prefab";
    public ReferenceCollector collector;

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
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }
}
