/*
 * Holds the widgets of a personal score row: InitGeneralObjects binds name text, number text and a
 * button from ReferenceMap positions 0 to 2, and ClearGeneralObjects drops them; the class sets no
 * text and attaches no listener itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 个人积分排行
/// </summary>
public class Com_RubyRankSelf : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/rubytrialpanel/com_rubyrankself.prefab";
    #region ExportFields
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    public CustomButton m_Btn_Get;
    #endregion
    #region Template method
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    /// <summary>
    /// Only this overload binds; the GameObject overload forwards here when it finds a
    /// ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        this.m_Txt_Num = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Btn_Get = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Name = null;
        this.m_Txt_Num = null;
        this.m_Btn_Get = null;
    }
    #endregion
}
