/*
 * Binds a drop-down arrow button view: from the prefab root or its ReferenceCollector it keeps the
 * collector and that object's CustomButton, and ClearGeneralObjects drops both.
 */
using UnityEngine;

/// <summary>
/// A drop-down arrow button (the pet screen's lock button): the button on the view's root.
/// </summary>
public class Btn_DownarrowList : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/btn_downarrowlist.prefab";

    public ReferenceCollector collector;
    public CustomButton Button;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        // Without a ReferenceCollector on the object, nothing is bound and both fields keep their
        // previous values.
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Read from the collector's own GameObject, not from ReferenceMap.
        Button = collector.GetComponent<CustomButton>();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        Button = null;
    }
}
