using UnityEngine;
using Framework;

/// <summary>
/// The element block (earth, water, fire, wind) of the pet screens; its owners bind and release it.
/// </summary>
public class Com_AttrFLWW : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/com_attrflww.prefab";
public ReferenceCollector collector;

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
    }
    public void ClearGeneralObjects()
    {
        collector = null;
    }
}
