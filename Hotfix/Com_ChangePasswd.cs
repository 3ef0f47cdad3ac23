/*
 * Binds the change-password form, checks its input on submit and hands the request to
 * LoginManager. Back dispatches the event that returns to the main login view. Binding hides the
 * form, so the login flow has to show it.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The change-password view of LoginPanel: account, old password and the new one twice.
/// </summary>
public class Com_ChangePasswd : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_changepasswd.prefab";

    public ReferenceCollector collector;
    public TMP_InputField m_ITxt_Account;
    public TMP_InputField m_ITxt_Password;
    public TMP_InputField m_ITxt_NewPassword;
    public TMP_InputField m_ITxt_NewPassword2;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Back;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_ITxt_Account = objs[0] as TMP_InputField;
        m_ITxt_Password = objs[1] as TMP_InputField;
        m_ITxt_NewPassword = objs[2] as TMP_InputField;
        m_ITxt_NewPassword2 = objs[3] as TMP_InputField;
        m_Btn_Submit = objs[4] as CustomButton;
        m_Btn_Back = objs[5] as CustomButton;
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_Btn_Back.onClick.AddListener(() => Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN, null));
        // Starts hidden until the login flow switches to this view.
        collector.gameObject.SetActive(false);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_ITxt_Account = null;
        m_ITxt_Password = null;
        m_ITxt_NewPassword = null;
        m_ITxt_NewPassword2 = null;
        m_Btn_Submit = null;
        m_Btn_Back = null;
    }

    private void OnClickSubmit()
    {
        // Account, old password and new password must be non-empty. The repeat field is not
        // checked here, but an empty repeat of a non-empty new password fails the match check
        // below.
        if (string.IsNullOrEmpty(m_ITxt_Account.text) || string.IsNullOrEmpty(m_ITxt_Password.text)
            || string.IsNullOrEmpty(m_ITxt_NewPassword.text))
        {
            Manager<NotifyManager>.Instance.Tip("账号或密码不能为空", false);
            return;
        }
        // Any failed check shows a tip and sends nothing.
        if (m_ITxt_NewPassword.text != m_ITxt_NewPassword2.text)
        {
            Manager<NotifyManager>.Instance.Tip("两次输入的密码不一致", false);
            return;
        }
        // The repeat field is used only for the check; the request carries account, old and new
        // password.
        Manager<LoginManager>.Instance.SendChangePasswd(m_ITxt_Account.text, m_ITxt_Password.text, m_ITxt_NewPassword.text);
    }
}
