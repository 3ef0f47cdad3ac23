using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Notices to the player: short tips that float over the screens for a while, and the notice
/// events that screens listen to.
/// </summary>
public class NotifyManager : Manager<NotifyManager>
{
    public const int MaxTipCount = 20;

    public MEvent<NOTIFY_TYPE_EVENT, object> OnEvent { get; private set; }

    /// <summary>Set while a broadcast is on screen.</summary>
    public bool IsShowBroadcast;

    /// <summary>The recent tips, the last one last.</summary>
    public List<string> Tips = new List<string>();

    /// <summary>The last tip shown.</summary>
    public string LastTip { get; private set; }

    protected override void OnInit()
    {
        OnEvent = MEvent<NOTIFY_TYPE_EVENT, object>.Create();
    }

    /// <summary>
    /// Shows msg in the top layer for GlobalDefine.HideTime seconds. With toGame the tip is also
    /// sent to the screens as a HINT_MESSAGE event (the login screens pass false).
    /// </summary>
    public void Tip(string msg, bool toGame = true)
    {
        LastTip = msg;
        Tips.Add(msg);
        if (Tips.Count > MaxTipCount)
            Tips.RemoveAt(0);
        Debug.Log("Tip: " + msg);
        UILayer layer = UIManager.UIRoot != null ? UIBaseConfiger.GetUILayer(EUILayer.Top) : null;
        GameObject prefab = ResourceManager.Instance.LoadAsset(Com_Tips.RESPATH, typeof(GameObject)) as GameObject;
        if (layer != null && prefab != null)
        {
            GameObject tipObj = Object.Instantiate(prefab, layer.transform);
            Com_Tips tips = new Com_Tips();
            tips.InitGeneralObjects(tipObj);
            tips.m_Txt_Message.text = msg;
            Timer.AddTimeInvoke(GlobalDefine.HideTime, () => Object.Destroy(tipObj));
        }
        ResourceManager.Instance.DisposeAsset(prefab);
        if (toGame)
        {
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.HINT_MESSAGE, msg);
        }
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

    protected override void OnDisConnect()
    {
        IsShowBroadcast = false;
    }

    protected override void OnDestroy()
    {
        OnEvent.Clean();
        Tips.Clear();
    }
}
