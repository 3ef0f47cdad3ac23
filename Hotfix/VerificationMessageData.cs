using System;

/// <summary>
/// What messageCodePanel shows and does: the code kind and role it is asked for, the texts, and
/// what the entered code is handed to.
/// </summary>
public class VerificationMessageData
{
    public MessageCode type;
    public string m_Uid;
    public string msgContent;
    public string winTitle;
    public string txtBtnSubmit;
    public string txtBtnCancel;
    public Action<string> _callback;

    public VerificationMessageData(MessageCode type, string uid, string msgContent, string winTitle,
        string txtBtnSubmit, string txtBtnCancel, Action<string> callback)
    {
        this.type = type;
        m_Uid = uid;
        this.msgContent = msgContent;
        this.winTitle = winTitle;
        this.txtBtnSubmit = txtBtnSubmit;
        this.txtBtnCancel = txtBtnCancel;
        _callback = callback;
    }
}
