using UnityEngine;
using Framework;

/// <summary>
/// One star of a pet's star row: the full star and the half star, shown by the row's owner.
/// </summary>
public class Com_PetStar : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petinfopanel/com_petstar.prefab";
public ReferenceCollector collector;
public GameObject m_Obj_Full;
public GameObject m_Obj_Half;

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
        var referenceMap = collector.ReferenceMap;
        m_Obj_Full = referenceMap[0] as GameObject;
        m_Obj_Half = referenceMap[1] as GameObject;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Full = null;
        m_Obj_Half = null;
    }
}
