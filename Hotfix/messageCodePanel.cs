/*
 * Runs a verification-code dialog. The user enters a phone number, requests a code through
 * NetManager.SendCode, and then submits the typed code to m_SubmitCallback. The resend cooldown is
 * kept through NetManager as an expiry Unix time for each phone and type. A timer calling
 * OnTimeCall recomputes the remaining seconds from that expiry and locks the phone field and the
 * get-code button until the time runs out. OnShow reads the same expiry, so a reopened dialog
 * resumes the countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hotfix.Core;
using Newtonsoft.Json;
using Proto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class messageCodePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/messagecodepanel.prefab";
    #region 变量声明
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_SubTitle;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_Message;
    public TMP_InputField m_ITxt_PhoneNumber;
    public TMP_InputField m_ITxt_CodeNumber;
    public CustomButton m_Btn_Cancel;
    public TextMeshProUGUI m_Txt_CancelText;
    public CustomButton m_Btn_Submit;
    public TextMeshProUGUI m_Txt_SubmitText;
    public CustomButton m_Btn_GetCode;
    #endregion
    #region 外部接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// Binds widgets by position, so indexes 0 to 9 must follow the prefab's ReferenceMap order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var rc = collector;
        UnityEngine.Object[] objs = rc.ReferenceMap;
        this.m_Txt_SubTitle = objs[0] as TextMeshProUGUI;
        this.m_Btn_CloseEx = objs[1] as CustomButton;
        this.m_Txt_Message = objs[2] as TextMeshProUGUI;
        this.m_ITxt_PhoneNumber = objs[3] as TMP_InputField;
        this.m_ITxt_CodeNumber = objs[4] as TMP_InputField;
        this.m_Btn_Cancel = objs[5] as CustomButton;
        this.m_Txt_CancelText = objs[6] as TextMeshProUGUI;
        this.m_Btn_Submit = objs[7] as CustomButton;
        this.m_Txt_SubmitText = objs[8] as TextMeshProUGUI;
        this.m_Btn_GetCode = objs[9] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_SubTitle = null;
        this.m_Btn_CloseEx = null;
        this.m_Txt_Message = null;
        this.m_ITxt_PhoneNumber = null;
        this.m_ITxt_CodeNumber = null;
        this.m_Btn_Cancel = null;
        this.m_Txt_CancelText = null;
        this.m_Btn_Submit = null;
        this.m_Txt_SubmitText = null;
        this.m_Btn_GetCode=null;
    }

    #endregion
    /// <summary>
    /// OnClickHide invokes this at most once and then clears it.
    /// </summary>
    private Action m_CancelCallback;
    /// <summary>
    /// Set in OnShow through OnConfirm from m_messageBoxData._callback. It receives the typed code.
    /// </summary>
    public Action<string> m_SubmitCallback;
    private MEventHandle m_EventHandle;
    private Timer m_Timer;
    private VerificationMessageData m_messageBoxData;

    public messageCodePanel() : base(EUILayer.Top, EUIRepelType.SameLayerAll, EUIRepelType.All)
    {

    }

    /// <summary>
    /// The object must be a VerificationMessageData, otherwise the cast throws.
    /// </summary>
    public void Open(System.Object _obj)
    {
        this.m_messageBoxData = (VerificationMessageData)_obj;
        Open();
    }

    protected override void OnShow()
    {
        this.m_EventHandle = Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent);
        this.m_Timer = Timer.Create(OnTimeCall, 1f, -1, true, 1f);
        string tel = Manager<NetManager>.Instance.GetTel(m_messageBoxData.type);
        long utime = Manager<NetManager>.Instance.GetTelCodeTime(tel, m_messageBoxData.type);
        // Remaining seconds are the expiry minus the current time. For example, an expiry of 100
        // at time 60 gives 40, which shows 40 on the button and locks both controls.
        long ttime = utime - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (ttime > 0)
        {
            m_Btn_GetCode.Title.text = string.Format("重新获取({0})", ttime);
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
        // The timer starts even when there is no cooldown. Its first tick then finds a negative
        // remainder, unlocks the controls and stops it.
        this.m_Timer.Start();

        this.m_Btn_GetCode.onClick.AddListener(OnClickGetCode);
        this.m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        this.m_Btn_Cancel.onClick.AddListener(OnClickHide);

        m_ITxt_CodeNumber.text = "";
        SetType(MessageBoxType.Confirm);
        SetTitle(m_messageBoxData.winTitle);
        SetContent(m_messageBoxData.msgContent);
        SetButtonText(m_messageBoxData.txtBtnSubmit, m_messageBoxData.txtBtnCancel);
        OnConfirm(m_messageBoxData._callback);
        // Runs last, so the account value replaces whatever was in the phone field.
        m_ITxt_PhoneNumber.text = PlayerDataHolder.account;

    }
    /// <summary>
    /// Removes the event handler, makes submit interactable again, and destroys the timer so
    /// OnTimeCall stops firing after the panel is gone.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NotifyManager>.Instance.OnEvent.Remove(this.m_EventHandle);
        this.m_EventHandle = null;
        this.m_Btn_Submit.interactable = true;
        if (this.m_Timer != null)
        {
            this.m_Timer.Destroy();
            this.m_Timer = null;
        }
    }

    #region 各种事件响应
    /// <summary>
    /// An empty code only shows a tip, and the panel stays open.
    /// </summary>
    private void OnClickSubmit()
    {
        if (string.IsNullOrEmpty(this.m_ITxt_CodeNumber.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空");
            return;
        }
        this.m_SubmitCallback?.Invoke(this.m_ITxt_CodeNumber.text);
        this.Close();
    }

    private void OnClickGetCode()
    {
        // A request is sent only for an 11-character number that LoginManager accepts. The button
        // stays disabled until OnTelCodeCallback re-enables it.
        if (this.m_ITxt_PhoneNumber.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(this.m_ITxt_PhoneNumber.text))
        {
            Manager<NetManager>.Instance.SendCode(m_messageBoxData.type, m_ITxt_PhoneNumber.text, m_messageBoxData.m_Uid, OnTelCodeCallback);
            this.m_Btn_GetCode.interactable = false;
            return;
        }
        Manager<NotifyManager>.Instance.Tip("非法的手机号码");
    }

    private void OnClickHide()
    {
        this.m_CancelCallback?.Invoke();
        this.m_CancelCallback = null;
        m_ITxt_PhoneNumber.text = "";
        this.Close();
    }

    /// <summary>
    /// A MESSAGE_BOX event reopens the panel with the new payload, which Open casts to
    /// VerificationMessageData.
    /// </summary>
    private void OnEvent(NOTIFY_TYPE_EVENT type, System.Object _obj)
    {
        switch (type)
        {
            case NOTIFY_TYPE_EVENT.MESSAGE_BOX:
                {
                    this.Open(_obj);
                    break;
                }
        }
    }
    #endregion

    #region 各种信息设置

    void SetType(MessageBoxType type)
    {
        switch (type)
        {
            case MessageBoxType.Confirm:
                this.m_Btn_Cancel.gameObject.SetActive(true);
                break;
            case MessageBoxType.Hint:
                this.m_Btn_Cancel.gameObject.SetActive(false);
                break;
        }
    }

    void SetTitle(string str)
    {
        // Only the exact empty string gets the default title. Any other value, null included, is
        // shown as given.
        if(str=="")
        {
            this.m_Txt_SubTitle.text = "温馨提示";
            return;
        }
        this.m_Txt_SubTitle.text = str;
    }

    void SetContent(string content)
    {
        this.m_Txt_Message.text = content;
    }

    /// <summary>
    /// Labels are written as given, with no default for empty text.
    /// </summary>
    void SetButtonText(string confirmText, string cancelText)
    {
        this.m_Txt_SubmitText.text = confirmText;
        this.m_Txt_CancelText.text = cancelText;
    }

    void OnConfirm(Action<string> callback)
    {
        this.m_SubmitCallback = callback;
    }
    void OnCancel(Action callback)
    {
        this.m_CancelCallback = callback;
    }

    /// <summary>
    /// 获取验证码回调
    /// </summary>
    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is re-enabled first, so a failed request or state "0" lets the user try
        // again.
        this.m_Btn_GetCode.interactable = true;
        if (flg)
        {
            // The reply is read as a string map. State "0" only shows msg. State "1" also stores
            // the phone and an expiry 60 seconds from now, locks the controls and restarts the
            // timer. Other states do nothing beyond re-enabling the button.
            Dictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);

            if (data["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(data["msg"]);
            }
            else if (data["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(data["msg"]);
                Manager<NetManager>.Instance.SetTel(m_messageBoxData.type, m_ITxt_PhoneNumber.text);
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_PhoneNumber.text, m_messageBoxData.type, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
                m_ITxt_PhoneNumber.interactable = false;
                m_Btn_GetCode.interactable = false;
                m_Btn_GetCode.Title.text = "重新获取(60)";
                this.m_Timer.ReStart();
            }
        }
    }
    /// <summary>
    /// One extra second is subtracted before the check. For example, a remainder of 1 displays 0,
    /// and a remainder of 0 becomes -1, which unlocks the controls, restores the get-code label and
    /// stops the timer.
    /// </summary>
    private void OnTimeCall()
    {

        string tel = Manager<NetManager>.Instance.GetTel(m_messageBoxData.type);
        long utime = Manager<NetManager>.Instance.GetTelCodeTime(tel, m_messageBoxData.type);
        long ttime = utime - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        ttime -= 1;
        if (ttime < 0)
        {
            m_ITxt_PhoneNumber.interactable = true;
            m_Btn_GetCode.interactable = true;
            m_Btn_GetCode.Title.text = "获取验证码";
            this.m_Timer.Stop();
        }
        else
        {
            m_Btn_GetCode.Title.text = string.Format("重新获取({0})", ttime);
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }

    }
    #endregion
}
