using UnityEngine;

/// <summary>
/// The flurry PK ranking page of the mission sidebar (MissionSidebarPanel), shown on the flurry PK map.
/// </summary>
public class Com_FlurryPKRank : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/flurrypkpanel/com_flurrypkrank.prefab";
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
