/*
 * Lists HP and MP recovery log entries from a Proto_SC_HpFp message. Open(info) stores the message
 * before showing the panel. OnShow subscribes to RoleManager events, creates the row pool and
 * fills it, and each HPFP event replaces the stored message and fills the rows again. Rows are
 * Com_HpMpLog clones of a template, kept in a list and reused by index. OnDestroy unsubscribes and
 * clears the pooled rows.
 */
using System.Collections.Generic;
using TMPro;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Hotfix;
using Hotfix.Core;
using Proto;
using UnityEngine;
using UnityEngine.UI;

public class HpMpNoticePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmpnoticepanel.prefab";
    
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Notice;
    public ScrollRect m_URollv_Notice;
    public Com_HpMpNotice m_Com_HpMpNotice;
    public GameObject m_Obj_Log;
    public ScrollRect m_URollv_Log;
    public Com_HpMpLog m_Com_HpMpLog;
    public CustomToggle m_Tog_Persent;
    public CustomToggle m_Tog_Log;
    
    /// <summary>
    /// Pooled log rows, reused by position. They are created in OnShow and released in OnDestroy.
    /// </summary>
    private List<Com_HpMpLog> m_LogList;
    private Dictionary<int, Com_HpMpNotice> noticeItem;
    private MEventHandle m_EventHandle;
    private Proto_SC_HpFp m_Info;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by position in ReferenceMap, so the order must follow the prefab's collector.
    /// The notice and log templates at slots 5 and 8 get their own wrappers.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Obj_Notice = objs[3] as GameObject;
        m_URollv_Notice = objs[4] as ScrollRect;
        m_Com_HpMpNotice = new Com_HpMpNotice();
        m_Com_HpMpNotice.InitGeneralObjects(objs[5] as ExportUI);
        m_Obj_Log = objs[6] as GameObject;
        m_URollv_Log = objs[7] as ScrollRect;
        m_Com_HpMpLog = new Com_HpMpLog();
        m_Com_HpMpLog.InitGeneralObjects(objs[8] as ExportUI);
        m_Tog_Persent = objs[9] as CustomToggle;
        m_Tog_Log = objs[10] as CustomToggle;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_Notice = null;
        m_URollv_Notice = null;
        m_Com_HpMpNotice.ClearGeneralObjects();
        m_Com_HpMpNotice = null;
        m_Obj_Log = null;
        m_URollv_Log = null;
        m_Com_HpMpLog.ClearGeneralObjects();
        m_Com_HpMpLog = null;
        m_Tog_Persent = null;
        m_Tog_Log = null;
    }

    /// <summary>
    /// Passes its UI layer and repel flags to the UIPanel base.
    /// </summary>
    public HpMpNoticePanel() : base(EUILayer.Hotfix,EUIRepelType.None,EUIRepelType.OnlyCanOpenPanel|EUIRepelType.ChangingScene|EUIRepelType.Worker|EUIRepelType.Npc,0)
    {
    }

    /// <summary>
    /// m_Info must be set before Open, because OnShow calls RefreshLog, which reads m_Info.Logs.
    /// </summary>
    public void Open(Proto_SC_HpFp info)
    {
        m_Info = info;
        Open();
    }
    
    /// <summary>
    /// The pools are created fresh on each show, and both the background and close buttons close
    /// the panel.
    /// </summary>
    protected override void OnShow()
    {
        m_EventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        m_LogList = new List<Com_HpMpLog>();
        noticeItem = new Dictionary<int, Com_HpMpNotice>();
        
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        
        RefreshLog();
    }

    /// <summary>
    /// Unsubscribes first, so no event reaches RefreshLog while the pools are being cleared.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<RoleManager>.Instance.OnEvent.Remove(m_EventHandle);
        foreach (var log in m_LogList)
        {
            log.ClearGeneralObjects();
        }
        m_LogList.Clear();
        m_LogList = null;
        foreach (var notice in noticeItem)
        {
            notice.Value.ClearGeneralObjects();
        }
        noticeItem.Clear();
        noticeItem = null;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.HPFP)
        {
            m_Info = _obj as Proto_SC_HpFp;
            RefreshLog();
        }
    }

    /// <summary>
    /// Rebuilds the rows from m_Info. Every pooled row is hidden, then one row per log is shown,
    /// reusing row i or cloning the template when the pool is too short; surplus rows stay hidden.
    /// </summary>
    private void RefreshLog()
    { 
        List<Proto_HpFpLog> logInfo = new List<Proto_HpFpLog>();
        foreach (var log in m_Info.Logs)
        {
            // Each entry is serialized and parsed again as Proto_HpFpLog, which gives a separate
            // Proto_HpFpLog object for every entry.
            var temp = log.ToByteArray();
            Proto_HpFpLog info = Proto_HpFpLog.Parser.ParseFrom(temp);
            logInfo.Add(info);
        }
        
        foreach (var log in m_LogList)
        {
            log.collector.gameObject.SetActive(false);
        }
        // Reversed so the last entry in Logs fills the first row: logs A, B, C are shown as C, B,
        // A.
        logInfo.Reverse();
        for (int i = 0; i < logInfo.Count; i++)
        {
            Com_HpMpLog item = null;
            if (m_LogList.Count > i)
            {
                item = m_LogList[i];
            }
            else
            {
                item = new Com_HpMpLog();
                var go = Object.Instantiate(m_Com_HpMpLog.collector.gameObject, m_URollv_Log.content);
                item.InitGeneralObjects(go);
                m_LogList.Add(item);
            }
            item.collector.gameObject.SetActive(true);
            var info = logInfo[i];
            item.m_Txt_Time.text = TimeFormat.GetDateTime(info.Time.ToString()).ToString("yyyy-MM-dd HH:mm");
            // Each resource is shown as Hp over CurHp, and Fp over CurFp, in that order.
            item.m_Txt_HP.text = string.Format("{0}/{1}", info.Hp, info.CurHp);
            item.m_Txt_MP.text = string.Format("{0}/{1}", info.Fp, info.CurFp);
            // A positive ItemId shows the item's table name and count; zero or less shows the
            // fixed post-battle text.
            if (info.ItemId > 0)
            {
                var config = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[info.ItemId];
                item.m_Txt_Detail.text = string.Format("{0}×{1}", config.Secretname, info.Count);
            }
            else
            {
                item.m_Txt_Detail.text = "战后恢复";
            }
        }
        // Ends with the log view visible and the notice view hidden.
        m_Obj_Notice.SetActive(false);
        m_Obj_Log.SetActive(true);
    }

    private void RefreshNotice()
    {
        
    }
}
