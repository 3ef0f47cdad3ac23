using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Notices to the player: short tips that float over the screens for a while (the recent ones
/// kept), and the notice events that screens listen to.
/// </summary>
public partial class NotifyManager : Manager<NotifyManager>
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
        RegisterBoxes();
    }

    /// <summary>The player's answer to a server message box: button 0 confirms, 1 cancels.</summary>
    public void SendMessageBox(string uid, string type, int button, int index)
    {
        var msg = new Proto_CS_MessageBox { Type = type ?? string.Empty, Button = button, Index = index, KUid = uid ?? string.Empty };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, msg);
    }

    /// <summary>The rename box: callback gets the name entered.</summary>
    public void ShowChangeName(string content, string title, string defaultName, System.Action<string> callback,
        ChangeNameData.ChangeNameType type)
    {
        var data = new ChangeNameData { content = content, title = title, defaultName = defaultName, callback = callback, type = type };
        UIManager.GetUIPanel<ChangeNamePanel>().Open(data);
    }

    /// <summary>The player of uid lacks num of the currency: says which currency is short.</summary>
    public void NotCurrencyTip(PROTO_CURRENCY type, int num, string uid)
    {
        var table = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig();
        string name = table.DataMap.TryGetValue((int)type, out var config) ? config.Name : type.ToString();
        Tip($"您身上的{name}不足{num}", false);
    }

    /// <summary>A reward tip (experience, level up, item, currency) shown as its line of text.</summary>
    public void Tip(Proto_SC_ToolTip tip)
    {
        Tip(ToolTipText(tip));
    }

    public static string ToolTipText(Proto_SC_ToolTip tip)
    {
        string who(PROTO_EXP_TYPE type) => type == PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET ? "宠物" : type == PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL ? "技能" : "人物";
        switch (tip.Type)
        {
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP:
                return tip.Exp.Ex > 0 ? $"{who(tip.Exp.Type)}获得经验{tip.Exp.Total}(额外{tip.Exp.Ex})" : $"{who(tip.Exp.Type)}获得经验{tip.Exp.Total}";
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP:
                return $"{who(tip.Levelup.Type)}等级提升到{tip.Levelup.Level}";
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_ITEM:
                return $"获得{tip.Item.Name}x{tip.Item.Num}";
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_CURRENCY:
                var table = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig();
                string name = table != null && table.DataMap.TryGetValue((int)tip.Currency.Ctype, out var config) ? config.Name : tip.Currency.Ctype.ToString();
                return $"获得{name}{tip.Currency.Num}";
        }
        return string.Empty;
    }

    /// <summary>
    /// Shows the tip in the top layer for GlobalDefine.HideTime seconds and keeps it among the
    /// recent ones. With isHint it is also sent to the screens as a HINT_MESSAGE event (the
    /// login screens pass false).
    /// </summary>
    public void Tip(string content, bool isHint = true)
    {
        Tips.Add(content);
        if (Tips.Count > MaxTipCount)
        {
            Tips.RemoveAt(0);
        }
        UILayer layer = UIManager.UIRoot != null ? UIBaseConfiger.GetUILayer(EUILayer.Top) : null;
        GameObject prefab = ResourceManager.Instance.LoadAsset(Com_Tips.RESPATH, typeof(GameObject)) as GameObject;
        if (layer != null && prefab != null)
        {
            GameObject tipObj = Object.Instantiate(prefab, layer.transform);
            Com_Tips tips = new Com_Tips();
            tips.InitGeneralObjects(tipObj);
            tips.m_Txt_Message.text = content;
            Timer.AddTimeInvoke(GlobalDefine.HideTime, () => Object.Destroy(tipObj));
        }
        ResourceManager.Instance.DisposeAsset(prefab);
        if (isHint)
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.HINT_MESSAGE, content);
        }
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

    /// <summary>Registers the handlers of the boxes the server opens (NotifyManagerBoxes.cs).</summary>
    partial void RegisterBoxes();

    protected override void OnDisConnect()
    {
        // The banner running goes with the broadcasts it would show.
        if (IsShowBroadcast) UIManager.GetUIPanel<BroadcastPanel>().Close();
        IsShowBroadcast = false;
        BroadcastMsgs.Clear();
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        Tips.Clear();
    }

    /// <summary>
    /// Asks for a texted check code of the given kind (messageCodePanel); an open box takes the
    /// new request in its place.
    /// </summary>
    public void ShowVerificationMessage(MessageCode type, string uid, string content, string title,
        string submitText, string cancelText, System.Action<string> callback)
    {
        var data = new VerificationMessageData(type, uid, content, title, submitText, cancelText, callback);
        if (UIManager.IsPanleOpen<messageCodePanel>())
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.MESSAGE_BOX, data);
        else
            UIManager.GetUIPanel<messageCodePanel>().Open(data);
    }

    /// <summary>
    /// A box with two choices: the left button (leftName) runs leftCallback, the right one
    /// (rightName) rightCallback; either closes the box.
    /// </summary>
    public void ShowTowChoicePanel(string leftName, string rightName, string msg, System.Action leftCallback, System.Action rightCallback)
    {
        MessageBoxData data = new MessageBoxData
        {
            msg = msg,
            title = string.Empty,
            cancelname = leftName,
            submitname = rightName,
            _cancelcallback = leftCallback,
            _callback = rightCallback,
        };
        UIManager.GetUIPanel<TwoChoiceBoxPanel>().Open(data);
    }
}
