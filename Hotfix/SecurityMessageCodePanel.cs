/*
 * Resets a room's security lock with an SMS code when the old lock is forgotten. OnShow wires the
 * buttons, creates a repeating one-second timer, and reads the stored send deadline for the
 * remembered phone number, so a cooldown carries over when the panel is reopened. Requesting a
 * code validates an 11-digit number and asks NetManager to send it. On success the callback
 * records a 60-second deadline and restarts the timer, which counts down on the button and
 * re-enables the inputs once time runs out. Submit validates the code and the new lock, sends a
 * Proto_CS_Lock, then closes the panel.
 */
using System;
using System.Collections.Generic;
using cfg;
using Newtonsoft.Json;

/// <summary>
/// 忘记安全锁时通过短信验证码重置
/// </summary>
public partial class SecurityMessageCodePanel : UIPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/securitycode/securitymessagecodepanel.prefab";

    private string m_Uid;
    /// <summary>
    /// A new timer is created in each OnShow and destroyed in OnDestroy.
    /// </summary>
    private Timer m_Timer;
    private MessageCode m_Type;

    public string GetResPath()
    {
        return RESPATH;
    }

    public SecurityMessageCodePanel() : base(EUILayer.Medium)
    {
    }

    public void Open(string uid)
    {
        m_Uid = uid;
        this.Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_GetCode.onClick.AddListener(OnClickGetCode);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_Type = MessageCode.EJMJ;
        m_Timer = Timer.Create(OnTimeCall, 1, -1, true);
        string telStr = Manager<NetManager>.Instance.GetTel(m_Type);
        // endTime is the number of seconds left until the stored deadline. For example, a deadline
        // of 1000 with now at 970 gives 30, so the button shows 30 and the inputs are locked.
        long endTime = Manager<NetManager>.Instance.GetTelCodeTime(telStr, m_Type) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (endTime > 0)
        {
            m_Btn_GetCode.Title.text = string.Format("重新获取({0})", endTime);
            m_ITxt_PhoneNumber.interactable = false;
            m_ITxt_Password.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
        m_Timer.Start();
        m_ITxt_CodeNumber.text = "";
        // The phone field is prefilled with the player's account, and the code field is cleared on
        // every show.
        m_ITxt_PhoneNumber.text = PlayerDataHolder.account;
    }

    protected override void OnDestroy()
    {
        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
    }

    /// <summary>
    /// 点击提交
    /// </summary>
    private void OnClickSubmit()
    {
        // Checks run in order (code, then new lock, then weak list), and the first failure shows a
        // tip and stops.
        if (string.IsNullOrEmpty(m_ITxt_CodeNumber.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空", false);
            return;
        }
        if (string.IsNullOrEmpty(m_ITxt_Password.text))
        {
            Manager<NotifyManager>.Instance.Tip("新安全锁不能为空", false);
            return;
        }
        List<string> weakPws = Manager<ConfigManager>.Instance.GetTbCommonConfig().WeakPassword;
        for (int i = 0; i < weakPws.Count; i++)
        {
            if (m_ITxt_Password.text == weakPws[i])
            {
                Manager<NotifyManager>.Instance.Tip("您的密码过于简单", false);
                return;
            }
        }
        Proto_CS_Lock csLock = new Proto_CS_Lock();
        csLock.Type = "忘记密码";
        // Unlike SecurityCodePanel, the new lock is parsed straight from the field at submit time,
        // with no six-character check. The panel closes right after sending, without waiting for a
        // reply.
        csLock.PassWd = m_ITxt_Password.text.ToInt();
        csLock.Code = m_ITxt_CodeNumber.text;
        csLock.KUid = m_Uid;
        Manager<RoleManager>.Instance.SendSecurityInfo(csLock);
        Close();
    }

    /// <summary>
    /// 获取验证码
    /// </summary>
    private void OnClickGetCode()
    {
        // The number must be exactly 11 characters and also pass LoginManager's validation. The
        // button stays disabled until OnTelCodeCallback runs.
        if (m_ITxt_PhoneNumber.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(m_ITxt_PhoneNumber.text))
        {
            Manager<NetManager>.Instance.SendCode(m_Type, m_ITxt_PhoneNumber.text, m_Uid, OnTelCodeCallback);
            m_Btn_GetCode.interactable = false;
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("非法的手机号码", false);
        }
    }

    /// <summary>
    /// 验证码回调
    /// </summary>
    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is re-enabled on every reply, including failures, and is locked again only on
        // state "1".
        m_Btn_GetCode.interactable = true;
        if (flg)
        {
            // Expects a JSON object of strings with "state" and "msg" keys; a missing key throws
            // KeyNotFoundException. State "0" only shows the message, while "1" also records the
            // phone number and a deadline 60 seconds from now.
            Dictionary<string, string> val = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (val["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(val["msg"], false);
            }
            else if (val["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(val["msg"], false);
                Manager<NetManager>.Instance.SetTel(m_Type, m_ITxt_PhoneNumber.text);
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_PhoneNumber.text, m_Type, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
                m_ITxt_PhoneNumber.interactable = false;
                m_ITxt_Password.interactable = false;
                m_Btn_GetCode.interactable = false;
                m_Btn_GetCode.Title.text = "重新获取(60)";
                m_Timer.ReStart();
            }
        }
    }

    private void OnTimeCall()
    {
        string telStr = Manager<NetManager>.Instance.GetTel(m_Type);
        long endTime = Manager<NetManager>.Instance.GetTelCodeTime(telStr, m_Type) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The extra second means the button shows one less than the time actually left. For
        // example, 10 seconds left shows 9, and the countdown stops once the time left reaches 0,
        // which gives -1 here.
        endTime -= 1;
        if (endTime < 0)
        {
            m_ITxt_PhoneNumber.interactable = true;
            m_ITxt_Password.interactable = true;
            m_Btn_GetCode.interactable = true;
            m_Btn_GetCode.Title.text = "获取验证码";
            m_Timer.Stop();
        }
        else
        {
            m_Btn_GetCode.Title.text = string.Format("重新获取({0})", endTime);
            m_ITxt_PhoneNumber.interactable = false;
            m_ITxt_Password.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
    }
}
