/*
 * Com_Line1 and Com_Line2 each bind a left and a right object from their prefab's
 * ReferenceCollector, at indices 0 and 1. They differ only in prefab path, and their OnInit and
 * OnClear hooks do nothing.
 */
using Framework;
using UnityEngine;

public class Com_Line1 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_line1.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_left;
    public GameObject m_Obj_Right;

    private void OnInit()
    {

    }

    private void OnClear()
    {

    }

    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector proxy = collectorObj.GetComponent<ReferenceCollector>();
        if (proxy != null)
        {
            InitGeneralObjects(proxy);
        }
    }

    /// <summary>
    /// ReferenceMap must hold the left object at index 0 and the right one at 1; a non-GameObject
    /// entry becomes null.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_left = objs[0] as GameObject;
        m_Obj_Right = objs[1] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_left = null;
        m_Obj_Right = null;
    }
}

/// <summary>
/// Same binding as Com_Line1, for the second line prefab.
/// </summary>
public class Com_Line2 : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/common/com_line2.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_left;
    public GameObject m_Obj_Right;

    private void OnInit() {

    }

    private void OnClear() {

    }

    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector proxy = collectorObj.GetComponent<ReferenceCollector>();
        if (proxy != null) {
            InitGeneralObjects(proxy);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_left = objs[0] as GameObject;
        m_Obj_Right = objs[1] as GameObject;
        OnInit();
    }

    /// <summary>
    /// Runs the empty hook first, then drops every reference so the prefab objects are no longer
    /// held.
    /// </summary>
    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_Obj_left = null;
        m_Obj_Right = null;
    }
}
