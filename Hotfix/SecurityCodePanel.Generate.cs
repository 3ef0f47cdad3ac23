/*
 * Binds the panel's prefab widgets to typed fields by their fixed position in a
 * ReferenceCollector's ReferenceMap, and drops them again on teardown. The GameObject overload
 * looks up the collector and forwards to the collector overload. ClearGeneralObjects nulls the
 * collector and every widget field, so the panel holds no scene references afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这是一个通过工具自动生成的脚本
/// 作用:绑定Prefab上的UI组件
/// 请不要手动修改该脚本,以方便自动生成工具更新
/// </summary>
public partial class SecurityCodePanel : IUIGeneral
{
    /// <summary>
    /// Set by InitGeneralObjects and set back to null by ClearGeneralObjects, together with every
    /// widget field below.
    /// </summary>
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_SubTitle;
    public CustomButton m_Btn_CloseEx;
    public TMPro.TextMeshProUGUI m_Txt_Message;
    public TMPro.TMP_InputField m_ITxt_SecurityCode;
    public Button m_Btn_SecurityCode;
    public TMPro.TextMeshProUGUI m_Txt_SecurityCode;
    public TMPro.TextMeshProUGUI m_Txt_Message2;
    public TMPro.TMP_InputField m_ITxt_SecurityCode2;
    public Button m_Btn_SecurityCode2;
    public TMPro.TextMeshProUGUI m_Txt_SecurityCode2;
    public CustomButton m_Btn_Setting;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Change;
    public CustomButton m_Btn_Forget;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        // When the object carries no ReferenceCollector, nothing is bound and each field keeps
        // whatever value it already had (null on first use).
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Each field reads a fixed index, so the map order on the prefab must match this list,
        // from index 0 (subtitle) to 13 (forget button). An entry of another type becomes null
        // through the `as` cast rather than throwing. A map shorter than 14 entries throws
        // IndexOutOfRangeException.
        UnityEngine.Object[] refs = collector.ReferenceMap;
        m_Txt_SubTitle = refs[0] as TMPro.TextMeshProUGUI;
        m_Btn_CloseEx = refs[1] as CustomButton;
        m_Txt_Message = refs[2] as TMPro.TextMeshProUGUI;
        m_ITxt_SecurityCode = refs[3] as TMPro.TMP_InputField;
        m_Btn_SecurityCode = refs[4] as Button;
        m_Txt_SecurityCode = refs[5] as TMPro.TextMeshProUGUI;
        m_Txt_Message2 = refs[6] as TMPro.TextMeshProUGUI;
        m_ITxt_SecurityCode2 = refs[7] as TMPro.TMP_InputField;
        m_Btn_SecurityCode2 = refs[8] as Button;
        m_Txt_SecurityCode2 = refs[9] as TMPro.TextMeshProUGUI;
        m_Btn_Setting = refs[10] as CustomButton;
        m_Btn_Submit = refs[11] as CustomButton;
        m_Btn_Change = refs[12] as CustomButton;
        m_Btn_Forget = refs[13] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_SubTitle = null;
        m_Btn_CloseEx = null;
        m_Txt_Message = null;
        m_ITxt_SecurityCode = null;
        m_Btn_SecurityCode = null;
        m_Txt_SecurityCode = null;
        m_Txt_Message2 = null;
        m_ITxt_SecurityCode2 = null;
        m_Btn_SecurityCode2 = null;
        m_Txt_SecurityCode2 = null;
        m_Btn_Setting = null;
        m_Btn_Submit = null;
        m_Btn_Change = null;
        m_Btn_Forget = null;
    }
}
