using TMPro;
using UnityEngine;

/// <summary>
/// One attribute row of a store's item details: the attribute's name, its value (or its config
/// min~max range) and the mark of a perfect roll. A nonzero modify flag means the value is a
/// percentage based at 100, as on the item info screen.
/// </summary>
public class Com_AttrInStore : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_attrinstore.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_attrName;
    public TextMeshProUGUI m_Txt_attrNum;
    public GameObject m_Obj_Perfect;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Txt_attrName = objects[0] as TextMeshProUGUI;
        m_Txt_attrNum = objects[1] as TextMeshProUGUI;
        m_Obj_Perfect = objects[2] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_attrName = null;
        m_Txt_attrNum = null;
        m_Obj_Perfect = null;
    }

    /// <summary>A rolled value: 115 with modify set reads "+15%".</summary>
    public void SetData(string name, int value, int modify)
    {
        m_Txt_attrName.text = name;
        m_Txt_attrNum.text = modify == 0 ? Signed(value) : Signed(value - 100) + "%";
    }

    /// <summary>A config range: (-3, 5) reads "-3~+5" and (4, 4) reads "+4".</summary>
    public void SetData(string name, int min, int max, int modify)
    {
        m_Txt_attrName.text = name;
        string suffix = modify == 0 ? "" : "%";
        if (modify != 0)
        {
            min -= 100;
            max -= 100;
        }
        m_Txt_attrNum.text = min == max ? Signed(min) + suffix : Signed(min) + suffix + "~" + Signed(max) + suffix;
    }

    private static string Signed(int value)
    {
        return value > 0 ? "+" + value : value.ToString();
    }
}
