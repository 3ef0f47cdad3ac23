using UnityEngine;

/// <summary>
/// The task page of the mission sidebar (MissionSidebarPanel), shown while its task tab is on.
/// </summary>
public class Com_Task : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_task.prefab";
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
