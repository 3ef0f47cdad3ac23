using System;

/// <summary>
/// What a client-side message box shows (MessageBoxPanel in client mode, TwoChoiceBoxPanel): text,
/// title, button names and the callbacks of its two buttons.
/// </summary>
public class MessageBoxData
{
    public string msg;
    public string title;
    public string submitname;
    public string cancelname;
    public MessageBoxType type = MessageBoxType.Confirm;
    /// <summary>-1 keeps the view's font size.</summary>
    public float fontSize = -1f;
    public Action _callback;
    public Action _cancelcallback;
}
