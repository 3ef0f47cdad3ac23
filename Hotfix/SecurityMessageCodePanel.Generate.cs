/*
 * Binds the SMS-reset panel's prefab widgets to typed fields by their fixed position in a
 * ReferenceCollector's ReferenceMap, and nulls them all again on clear. The GameObject overload
 * finds the collector and defers to the collector overload, and does nothing when the object has
 * none.
 */
using UnityEngine;

/// <summary>
/// 这是一个通过工具自动生成的脚本
/// 作用:绑定Prefab上的UI组件
/// 请不要手动修改该脚本,以方便自动生成工具更新
/// </summary>
public partial class SecurityMessageCodePanel : IUIGeneral
{
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_SubTitle;
    public CustomButton m_Btn_CloseEx;
    public TMPro.TextMeshProUGUI m_Txt_Message;
    public TMPro.TMP_InputField m_ITxt_Password;
    public TMPro.TMP_InputField m_ITxt_PhoneNumber;
    public TMPro.TMP_InputField m_ITxt_CodeNumber;
    public CustomButton m_Btn_Cancel;
    public TMPro.TextMeshProUGUI m_Txt_CancelText;
    public CustomButton m_Btn_Submit;
    public TMPro.TextMeshProUGUI m_Txt_SubmitText;
    public CustomButton m_Btn_GetCode;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices 0 to 10 must match the prefab's map order. An entry of another type yields a
        // null field, and a shorter array throws IndexOutOfRangeException.
        UnityEngine.Object[] refs = collector.ReferenceMap;
        m_Txt_SubTitle = refs[0] as TMPro.TextMeshProUGUI;
        m_Btn_CloseEx = refs[1] as CustomButton;
        m_Txt_Message = refs[2] as TMPro.TextMeshProUGUI;
        m_ITxt_Password = refs[3] as TMPro.TMP_InputField;
        m_ITxt_PhoneNumber = refs[4] as TMPro.TMP_InputField;
        m_ITxt_CodeNumber = refs[5] as TMPro.TMP_InputField;
        m_Btn_Cancel = refs[6] as CustomButton;
        m_Txt_CancelText = refs[7] as TMPro.TextMeshProUGUI;
        m_Btn_Submit = refs[8] as CustomButton;
        m_Txt_SubmitText = refs[9] as TMPro.TextMeshProUGUI;
        m_Btn_GetCode = refs[10] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        // After this call, any handler that still touches these fields throws
        // NullReferenceException, so clearing has to come after the panel stops receiving events.
        collector = null;
        m_Txt_SubTitle = null;
        m_Btn_CloseEx = null;
        m_Txt_Message = null;
        m_ITxt_Password = null;
        m_ITxt_PhoneNumber = null;
        m_ITxt_CodeNumber = null;
        m_Btn_Cancel = null;
        m_Txt_CancelText = null;
        m_Btn_Submit = null;
        m_Txt_SubmitText = null;
        m_Btn_GetCode = null;
    }
}
