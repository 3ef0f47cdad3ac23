/*
 * Drives the security-lock dialog shown before a player enters a room, in one of three modes
 * chosen by SecurityCodeType: set a new lock, verify an existing one, or change it. Open or
 * RefreshData stores the room uid and mode, and SetData then shows the labels, placeholders and
 * single action button that mode needs. Text typed into the two fields is parsed into m_pass and
 * m_pass2 when editing ends or the small keypad closes. The action handlers validate the fields
 * and send a Proto_CS_Lock carrying those parsed numbers through RoleManager. The forget button
 * passes the uid to SecurityMessageCodePanel for an SMS reset.
 */
using cfg;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家进入房间前安全锁验证
/// </summary>
public partial class SecurityCodePanel : UIPanel
{
    /// <summary>
    /// Prefab asset path, returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/securitycode/securitycodepanel.prefab";

    private string m_uid;                   // 房间uid
    private SecurityCodeType m_type;        // 安全锁验证类型
    /// <summary>
    /// These hold the numbers parsed from the fields, not the live text. They change only when
    /// editing ends or the keypad closes, so a handler that runs before then sends the earlier
    /// value.
    /// </summary>
    private int m_pass;                     // 第一个安全锁lock
    private int m_pass2;                    // 第二个安全锁lock

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Places the panel on the Medium UI layer.
    /// </summary>
    public SecurityCodePanel() : base(EUILayer.Medium)
    {
    }

    /// <summary>
    /// The uid and mode are stored before the base Open is called, so anything that call triggers
    /// already sees the new values.
    /// </summary>
    public void Open(string uid, SecurityCodeType type)
    {
        m_uid = uid;
        m_type = type;
        this.Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(OnClickCancel);
        m_Btn_Setting.onClick.AddListener(OnClickSettingCallback);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_Btn_Change.onClick.AddListener(OnClickChangeCallback);
        m_Btn_Forget.onClick.AddListener(OnClickForgetCallback);

        // The blocks below end with both input fields active and both keypad buttons inactive. The
        // keypad buttons keep their click listeners but stay hidden, and input then arrives
        // through onValueChanged and onEndEdit.
        m_Btn_SecurityCode.gameObject.SetActive(true);
        m_ITxt_SecurityCode.gameObject.SetActive(false);
        m_Btn_SecurityCode.onClick.AddListener(OnClickSecurityCodeCallback);

        m_Btn_SecurityCode2.gameObject.SetActive(true);
        m_ITxt_SecurityCode2.gameObject.SetActive(false);
        m_Btn_SecurityCode2.onClick.AddListener(OnClickSecurityCodeCallback2);

        m_Btn_SecurityCode.gameObject.SetActive(false);
        m_ITxt_SecurityCode.gameObject.SetActive(true);
        m_ITxt_SecurityCode.onValueChanged.AddListener(OnInputCode);
        m_ITxt_SecurityCode.onEndEdit.AddListener(OnInputCodeEnd);

        m_Btn_SecurityCode2.gameObject.SetActive(false);
        m_ITxt_SecurityCode2.gameObject.SetActive(true);
        m_ITxt_SecurityCode2.onValueChanged.AddListener(OnInputCode2);
        m_ITxt_SecurityCode2.onEndEdit.AddListener(OnInputCodeEnd2);

        // SetData runs last, so its mode-specific visibility overrides the defaults set above.
        SetData();
    }

    protected override void OnDestroy()
    {
       
    }

    /// <summary>
    /// 数据重载
    /// </summary>
    /// <param name="uid">房间uid</param>
    /// <param name="type">安全锁验证类型</param>
    public void RefreshData(string uid, SecurityCodeType type)
    {
        // Only the layout is redone through SetData. Text already typed and the values in m_pass
        // and m_pass2 are left unchanged.
        m_uid = uid;
        m_type = type;
        SetData();
    }

    /// <summary>
    /// 设置UI
    /// </summary>
    private void SetData()
    {
        // A value outside the three cases leaves the layout as it was. In Submit mode only the
        // second label is hidden, and the second input field stays as OnShow left it.
        switch (m_type) {
            case SecurityCodeType.Setting:
                m_Txt_Message.gameObject.SetActive(true);
                // Assumes the placeholder object has a TextMeshProUGUI; if it does not,
                // GetComponent returns null and this line throws.
                m_ITxt_SecurityCode.placeholder.GetComponent<TMPro.TextMeshProUGUI>().text = "请输入6位数字安全锁";
                m_ITxt_SecurityCode2.placeholder.GetComponent<TMPro.TextMeshProUGUI>().text = "再次输入6位数字安全锁";
                m_Txt_Message2.gameObject.SetActive(true);
                m_Btn_Setting.gameObject.SetActive(true);
                m_Btn_Submit.gameObject.SetActive(false);
                m_Btn_Change.gameObject.SetActive(false);
                m_Btn_Forget.gameObject.SetActive(false);
                m_Txt_Message.text = "安全锁";
                m_Txt_Message2.text = "再次输入";
                m_Txt_SubTitle.text = "设置安全锁";
                break;
            case SecurityCodeType.Submit:
                m_Txt_Message.gameObject.SetActive(true);
                m_Txt_Message2.gameObject.SetActive(false);
                m_Btn_Setting.gameObject.SetActive(false);
                m_Btn_Submit.gameObject.SetActive(true);
                m_Btn_Change.gameObject.SetActive(false);
                m_Btn_Forget.gameObject.SetActive(true);
                m_Txt_Message.text = "安全锁";
                m_Txt_SubTitle.text = "安全锁验证";
                break;
            case SecurityCodeType.Change:
                m_Txt_Message.gameObject.SetActive(true);
                m_Txt_Message2.gameObject.SetActive(true);
                m_ITxt_SecurityCode.placeholder.GetComponent<TMPro.TextMeshProUGUI>().text = "请输入原来安全锁密码";
                m_ITxt_SecurityCode2.placeholder.GetComponent<TMPro.TextMeshProUGUI>().text = "请输入新的6位数字安全锁";
                m_Btn_Setting.gameObject.SetActive(false);
                m_Btn_Submit.gameObject.SetActive(false);
                m_Btn_Change.gameObject.SetActive(true);
                m_Btn_Forget.gameObject.SetActive(false);
                m_Txt_Message.text = "原安全锁";
                m_Txt_Message2.text = "现安全锁";
                m_Txt_SubTitle.text = "安全锁修改";
                break;
        }
    }

    /// <summary>
    /// 设置点击触发
    /// </summary>
    private void OnClickSettingCallback()
    {
        // Rejects only when both the typed field and the keypad text differ from six characters.
        // For example, typed "12345" with empty keypad text fails (5 and 0), while typed "123456"
        // passes. Only the length is checked here, not the digits.
        if (m_ITxt_SecurityCode.text.Length != 6 && m_Txt_SecurityCode.text.Length != 6)
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位正确格式安全锁", false);
            return;
        }
        // Compares the raw text of both fields, even though the value sent is m_pass rather than
        // this text.
        if (m_ITxt_SecurityCode.text != m_ITxt_SecurityCode2.text)
        {
            Manager<NotifyManager>.Instance.Tip("请输入相同安全锁", false);
            return;
        }
        // The weak-password list comes from the common config table and is matched exactly against
        // the first field's text.
        List<string> weakPws = Manager<ConfigManager>.Instance.GetTbCommonConfig().WeakPassword;
        for (int i = 0; i < weakPws.Count; i++)
        {
            if (m_ITxt_SecurityCode.text == weakPws[i])
            {
                Manager<NotifyManager>.Instance.Tip("您的密码过于简单", false);
                return;
            }
        }
        // Type is the action tag for the request. PassWd carries m_pass, the number parsed when
        // editing ended, not the field's current text.
        Proto_CS_Lock csLock = new Proto_CS_Lock();
        csLock.Type = "设置密码";
        csLock.PassWd = m_pass;
        csLock.KUid = m_uid;
        Manager<RoleManager>.Instance.SendSecurityInfo(csLock);
    }

    /// <summary>
    /// 安全锁确定点击触发
    /// </summary>
    private void OnClickSubmit()
    {
        // Verify mode applies only the length rule, with no match check and no weak-password
        // check.
        if (m_ITxt_SecurityCode.text.Length != 6 && m_Txt_SecurityCode.text.Length != 6)
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位正确格式安全锁", false);
            return;
        }
        Proto_CS_Lock csLock = new Proto_CS_Lock();
        csLock.Type = "验证密码";
        csLock.PassWd = m_pass;
        csLock.KUid = m_uid;
        Manager<RoleManager>.Instance.SendSecurityInfo(csLock);
    }

    /// <summary>
    /// 安全锁修改点击触发
    /// </summary>
    private void OnClickChangeCallback()
    {
        if (m_ITxt_SecurityCode.text.Length != 6 && m_Txt_SecurityCode.text.Length != 6)
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位正确格式安全锁", false);
            return;
        }
        // The new lock in the second field gets the same either-field length rule as the old one.
        if (m_ITxt_SecurityCode2.text.Length != 6 && m_Txt_SecurityCode2.text.Length != 6)
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位正确格式安全锁", false);
            return;
        }
        // Only the new lock is checked against the weak-password list.
        List<string> weakPws = Manager<ConfigManager>.Instance.GetTbCommonConfig().WeakPassword;
        for (int i = 0; i < weakPws.Count; i++)
        {
            if (m_ITxt_SecurityCode2.text == weakPws[i])
            {
                Manager<NotifyManager>.Instance.Tip("您的密码过于简单", false);
                return;
            }
        }
        // For a change request, PassWd carries the new lock (m_pass2) and Code carries the old
        // lock (m_pass) as a decimal string.
        Proto_CS_Lock csLock = new Proto_CS_Lock();
        csLock.Type = "更改密码";
        csLock.PassWd = m_pass2;
        csLock.KUid = m_uid;
        csLock.Code = m_pass.ToString();
        Manager<RoleManager>.Instance.SendSecurityInfo(csLock);
    }

    /// <summary>
    /// 安全锁忘记点击触发
    /// </summary>
    private void OnClickForgetCallback()
    {
        // Opens the SMS reset panel for the same room; this panel stays open underneath it.
        UIManager.GetUIPanel<SecurityMessageCodePanel>().Open(m_uid);
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    private void OnClickCancel()
    {
        this.Close();
    }

    /// <summary>
    /// 输入变化监听
    /// </summary>
    private void OnInputCode(string Str)
    {
    }

    /// <summary>
    /// 输入停止监听
    /// </summary>
    private void OnInputCodeEnd(string Str)
    {
        m_pass = Str.ToInt();
    }

    /// <summary>
    /// 点击小键盘数字触发
    /// </summary>
    private void OnClickNum(int num)
    {
        // Keypad input is capped at six characters, and further digits are ignored.
        if (m_Txt_SecurityCode.text.Length < 6)
        {
            string SecurityCode = m_Txt_SecurityCode.text + num.ToString();
            m_Txt_SecurityCode.text = SecurityCode;
        }
    }

    /// <summary>
    /// 点击小键盘删除触发
    /// </summary>
    private void OnClickDel()
    {
        string SecurityCode = m_Txt_SecurityCode.text;
        // With empty text there is nothing to remove, so the guard prevents Substring(0, -1) from
        // throwing.
        if (SecurityCode.Length > 0)
        {
            m_Txt_SecurityCode.text = SecurityCode.Substring(0, SecurityCode.Length - 1);
        }
    }

    /// <summary>
    /// 关闭小键盘触发
    /// </summary>
    private void OnCloseKeyBord()
    {
        // Closing the keypad commits the keypad text into m_pass, overwriting any value taken from
        // the typed input field.
        m_pass = m_Txt_SecurityCode.text.ToInt();
    }

    /// <summary>
    /// 点击输入框面板弹出小键盘面板
    /// </summary>
    private void OnClickSecurityCodeCallback()
    {
        // Opens the shared SmallKeybordPanel with digit, delete and close callbacks bound to the
        // first field. The second argument is null, and the panel is given a position offset of
        // (366, 0).
        UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum, null, OnClickDel, OnCloseKeyBord, new Vector2(366, 0));
    }

    /// <summary>
    /// 第二个输入小键盘弹出
    /// </summary>
    private void OnClickSecurityCodeCallback2()
    {
        // Same keypad, but its callbacks write to the second field and to m_pass2.
        UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum2, null, OnClickDel2, OnCloseKeyBord2, new Vector2(366, 0));
    }

    /// <summary>
    /// 第二个输入变化监听
    /// </summary>
    private void OnInputCode2(string Str)
    {
    }

    /// <summary>
    /// 第二个输入停止监听
    /// </summary>
    private void OnInputCodeEnd2(string Str)
    {
        // Updates the new or confirm value from the second field when editing ends.
        m_pass2 = Str.ToInt();
    }

    /// <summary>
    /// 第二个输入点击小键盘数字触发
    /// </summary>
    private void OnClickNum2(int num)
    {
        // The second field's keypad input is capped at six characters, like the first.
        if (m_Txt_SecurityCode2.text.Length < 6)
        {
            string SecurityCode = m_Txt_SecurityCode2.text + num.ToString();
            m_Txt_SecurityCode2.text = SecurityCode;
        }
    }

    /// <summary>
    /// 第二个输入点击小键盘删除触发
    /// </summary>
    private void OnClickDel2()
    {
        string SecurityCode = m_Txt_SecurityCode2.text;
        if (SecurityCode.Length > 0)
        {
            m_Txt_SecurityCode2.text = SecurityCode.Substring(0, SecurityCode.Length - 1);
        }
    }

    /// <summary>
    /// 第二个输入关闭小键盘触发
    /// </summary>
    private void OnCloseKeyBord2()
    {
        // Commits the second field's keypad text into m_pass2 when the keypad closes.
        m_pass2 = m_Txt_SecurityCode2.text.ToInt();
    }
}
