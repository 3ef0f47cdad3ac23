/*
 * Shows queued broadcast messages one at a time until the NotifyManager queue is empty. OnShow
 * subscribes to NotifyManager events, gets the TextMove and LinkImageText components from the
 * message object, and starts the first message. The head of BroadcastMsgs stays queued while
 * TextMove scrolls it, and MoveOverCallBack removes it and starts the next. When the queue is
 * empty the panel clears IsShowBroadcast and closes, and OnDestroy unsubscribes with the saved
 * handle.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using Hotfix.Core;

public class BroadcastPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/broadcastpanel.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public RectTransform m_Tran_Mask;
    public GameObject m_Obj_Message;

    TextMove textMove;
    LinkImageText m_BroadcastTxt;
    MEventHandle m_Mevent;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots are read by position, so the collector must hold the icon at 0, the mask at 1 and
        // the message object at 2; a wrong order leaves a field null after the as cast.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as Image;
        m_Tran_Mask = objs[1] as RectTransform;
        m_Obj_Message = objs[2] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Icon = null;
        m_Tran_Mask = null;
        m_Obj_Message = null;
    }

    public BroadcastPanel() : base(EUILayer.MainUI)
    {

    }

    protected override void OnShow()
    {
        // The returned handle is kept so that OnDestroy can remove exactly this subscription.
        m_Mevent = Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent);
        textMove = m_Obj_Message.GetComponent<TextMove>();
        m_BroadcastTxt = m_Obj_Message.GetComponent<LinkImageText>();
        BroadcastShow();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    protected override void OnDestroy()
    {
        textMove = null;
        m_BroadcastTxt = null;
        Manager<NotifyManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;
    }

    /// <summary>
    /// 事件
    /// </summary>
    private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
    {
        if (type == NOTIFY_TYPE_EVENT.BROADCAST_ADD)
        {
            BroadcastShow();
        }
    }

    /// <summary>
    /// 广播的显示
    /// </summary>
    private void BroadcastShow()
    {
        if (Manager<NotifyManager>.Instance.BroadcastMsgs.Count > 0)
        {
            // Peek leaves the message in the queue while it scrolls. A BROADCAST_ADD that arrives
            // meanwhile re-runs this method and gives the same head to TextMove again.
            BroadcastMsg _msg = Manager<NotifyManager>.Instance.BroadcastMsgs.Peek();
            textMove.InitTextMove(_msg, m_Tran_Mask, MoveOverCallBack, m_BroadcastTxt);
        }
        else
        {
            Manager<NotifyManager>.Instance.IsShowBroadcast = false;
            Close();
        }
    }

    /// <summary>
    /// 移动结束
    /// </summary>
    private void MoveOverCallBack()
    {
        Manager<NotifyManager>.Instance.BroadcastMsgs.Dequeue();
        BroadcastShow();
    }
}
