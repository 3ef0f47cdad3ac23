/*
 * Binds the sign-in form and wires its three buttons. Login checks the input and calls
 * LoginManager.SendLogin; register and change-password dispatch login events that switch views.
 * Binding also shows the form with the saved account filled in. Update, called by the owner, keeps
 * the chosen server's name current.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The sign-in view of LoginPanel: account and password, login, and the ways to the register
/// and change-password views. An empty account or password is refused before anything is sent.
/// </summary>
public class Com_Login : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_login.prefab";

    public ReferenceCollector collector;
    public TMP_InputField m_ITxt_Account;
    public TMP_InputField m_ITxt_Password;
    public CustomButton m_Btn_Login;
    public CustomButton m_Btn_Register;
    public CustomButton m_Btn_ChangePasswd;
    public TextMeshProUGUI m_Txt_Server;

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
        m_Btn_Login = objs[2] as CustomButton;
        m_Btn_Register = objs[3] as CustomButton;
        m_Btn_ChangePasswd = objs[4] as CustomButton;
        m_Txt_Server = objs[5] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_ITxt_Account = null;
        m_ITxt_Password = null;
        m_Btn_Login = null;
        m_Btn_Register = null;
        m_Btn_ChangePasswd = null;
        m_Txt_Server = null;
    }

    private void OnInit()
    {
        m_Btn_Login.onClick.AddListener(OnClickLogin);
        m_Btn_Register.onClick.AddListener(() => Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_REGISTER, null));
        m_Btn_ChangePasswd.onClick.AddListener(() => Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_CHANGE_PASSWD, null));
        // Binding shows the form at once with the saved account prefilled.
        OnClickPhoneLogin(true);
    }

    /// <summary>
    /// Shows the account sign-in with the last account filled in.
    /// </summary>
    public void OnClickPhoneLogin(bool isOn)
    {
        collector.gameObject.SetActive(isOn);
        // Fills only when showing and a saved account exists; hiding leaves the typed text as it
        // is.
        if (isOn && !string.IsNullOrEmpty(PlayerDataHolder.account))
            m_ITxt_Account.text = PlayerDataHolder.account;
    }

    /// <summary>Keeps the name of the chosen server shown.</summary>
    public void Update()
    {
        var server = Manager<LoginManager>.Instance.CurServer;
        // With no server chosen, the name is empty.
        m_Txt_Server.text = server != null ? server.name : "";
    }

    private void OnClickLogin()
    {
        // The account is checked before the password, so at most one tip shows per click.
        if (string.IsNullOrEmpty(m_ITxt_Account.text))
        {
            Manager<NotifyManager>.Instance.Tip("账号不能为空", false);
            return;
        }
        if (string.IsNullOrEmpty(m_ITxt_Password.text))
        {
            Manager<NotifyManager>.Instance.Tip("密码不能为空", false);
            return;
        }
        Manager<LoginManager>.Instance.SendLogin(m_ITxt_Account.text, m_ITxt_Password.text);
    }
}
