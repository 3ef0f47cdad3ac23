using System;
using System.Collections.Generic;

/// <summary>
/// Notices to the player. (Smallest form the login screens need: tips.) A tip is kept among the
/// recent ones and announced as a hint message to whatever shows it.
/// </summary>
public class NotifyManager : Manager<NotifyManager>
{
    public const int MaxTipCount = 20;

    public MEvent<NOTIFY_TYPE_EVENT, object> OnEvent;
    public List<string> Tips = new List<string>();

    /// <summary>Set while a broadcast is on screen.</summary>
    public bool IsShowBroadcast;
    /// <summary>Broadcasts waiting to run, the one on screen first.</summary>
    public Queue<BroadcastMsg> BroadcastMsgs = new Queue<BroadcastMsg>();

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<NOTIFY_TYPE_EVENT, object>.Create();
    }

    /// <summary>
    /// Queues a broadcast; BroadcastPanel opens to run it, or, already running, hears of it.
    /// </summary>
    public void AddBroadcast(BroadcastMsg msg)
    {
        BroadcastMsgs.Enqueue(msg);
        if (IsShowBroadcast)
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.BROADCAST_ADD, msg);
            return;
        }
        IsShowBroadcast = true;
        UIManager.GetUIPanel<BroadcastPanel>().Open();
    }

    protected override void OnDisConnect()
    {
        IsShowBroadcast = false;
        BroadcastMsgs.Clear();
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Tips.Clear();
    }

    public void Tip(string content, bool isHint = true)
    {
        Tips.Add(content);
        if (Tips.Count > MaxTipCount)
            Tips.RemoveAt(0);
        OnEvent.Dispatch(NOTIFY_TYPE_EVENT.HINT_MESSAGE, content);
    }

    /// <summary>
    /// Asks for a texted check code of the given kind (messageCodePanel); an open box takes the
    /// new request in its place.
    /// </summary>
    public void ShowVerificationMessage(MessageCode type, string uid, string content, string title,
        string submitText, string cancelText, Action<string> callback)
    {
        var data = new VerificationMessageData(type, uid, content, title, submitText, cancelText, callback);
        if (UIManager.IsPanleOpen<messageCodePanel>())
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.MESSAGE_BOX, data);
        else
            UIManager.GetUIPanel<messageCodePanel>().Open(data);
    }
}
