/*
 * Shows a paged history of stall trades for one uid, with a tab for the stall log and a tab for
 * the full log, per-entry reward claiming and a claim-all button. Page data comes from
 * StallManager: the panel sends page requests, and the manager answers through OnEvent, which sets
 * nowPage and redraws through SetPageData then ShowLog. The panel tracks the current page, the
 * active tab, the page where a reward was last claimed and whether the empty-state check is due.
 * OnDestroy unsubscribes and clears both cached log sets so the next opening starts from page 1.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Proto.Protocol.Conn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TradeRecordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/tradepanel/traderecordpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Background;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Content;
    public Com_TradeItem m_Com_TradeItem0;
    public Com_TradeItem m_Com_TradeItem1;
    public Com_TradeItem m_Com_TradeItem2;
    public Com_TradeItem m_Com_TradeItem3;
    public Com_TradeItem m_Com_TradeItem4;
    public Com_TradeItem m_Com_TradeItem5;
    public Com_TradeItem m_Com_TradeItem6;
    public Com_TradeItem m_Com_TradeItem7;
    public TMPro.TextMeshProUGUI m_Txt_ViewNum;
    public CustomButton m_Btn_Previous;
    public CustomButton m_Btn_Next;
    public CustomButton m_Btn_AllReward;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public GameObject m_Obj_LogEmpty;
    public CustomButton m_Btn_Close;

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
    /// Binds fields by position in ReferenceMap, so the indices must match the prefab's collector
    /// order; an `as` cast of the wrong type leaves the field null. Each trade item view wraps its
    /// own exported sub-collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Background = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Obj_Content = objs[2] as GameObject;
        m_Com_TradeItem0 = new Com_TradeItem();
        m_Com_TradeItem0.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_TradeItem1 = new Com_TradeItem();
        m_Com_TradeItem1.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_TradeItem2 = new Com_TradeItem();
        m_Com_TradeItem2.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_TradeItem3 = new Com_TradeItem();
        m_Com_TradeItem3.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_TradeItem4 = new Com_TradeItem();
        m_Com_TradeItem4.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_TradeItem5 = new Com_TradeItem();
        m_Com_TradeItem5.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_TradeItem6 = new Com_TradeItem();
        m_Com_TradeItem6.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_TradeItem7 = new Com_TradeItem();
        m_Com_TradeItem7.InitGeneralObjects(objs[10] as ExportUI);
        m_Txt_ViewNum = objs[11] as TMPro.TextMeshProUGUI;
        m_Btn_Previous = objs[12] as CustomButton;
        m_Btn_Next = objs[13] as CustomButton;
        m_Btn_AllReward = objs[14] as CustomButton;
        m_Tog_Tab_1 = objs[15] as CustomToggle;
        m_Tog_Tab_2 = objs[16] as CustomToggle;
        m_Obj_LogEmpty = objs[17] as GameObject;
        m_Btn_Close = objs[18] as CustomButton;
    }

    /// <summary>
    /// Must follow InitGeneralObjects, because each trade item is cleared through its instance
    /// before the reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Txt_Title = null;
        m_Obj_Content = null;
        m_Com_TradeItem0.ClearGeneralObjects();
        m_Com_TradeItem0 = null;
        m_Com_TradeItem1.ClearGeneralObjects();
        m_Com_TradeItem1 = null;
        m_Com_TradeItem2.ClearGeneralObjects();
        m_Com_TradeItem2 = null;
        m_Com_TradeItem3.ClearGeneralObjects();
        m_Com_TradeItem3 = null;
        m_Com_TradeItem4.ClearGeneralObjects();
        m_Com_TradeItem4 = null;
        m_Com_TradeItem5.ClearGeneralObjects();
        m_Com_TradeItem5 = null;
        m_Com_TradeItem6.ClearGeneralObjects();
        m_Com_TradeItem6 = null;
        m_Com_TradeItem7.ClearGeneralObjects();
        m_Com_TradeItem7 = null;
        m_Txt_ViewNum = null;
        m_Btn_Previous = null;
        m_Btn_Next = null;
        m_Btn_AllReward = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Obj_LogEmpty = null;
        m_Btn_Close = null;
    }



    /// <summary>
    /// Stall owner id, passed to every StallManager request and to the money display.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Slot views reused for each page; ShowLog fills as many as there are entries and hides the
    /// rest.
    /// </summary>
    private Com_TradeItem[] stallSellLogDic;
    /// <summary>
    /// Subscription handle kept so OnDestroy can remove exactly this listener.
    /// </summary>
    private MEventHandle m_Event;
    private bool nowTypeIsAll = false;
    private int nowPage = 1;
    /// <summary>
    /// Page on which a single reward was last claimed, or -1 when none; reset whenever the log is
    /// reloaded from page 1.
    /// </summary>
    private int getRewardInPage = -1;
    /// <summary>
    /// When true, the next SetPageData call chooses between the content and the empty view, then
    /// clears the flag, so the check runs only after a tab switch or reload.
    /// </summary>
    private bool changeType = true;

    /// <summary>
    /// 511 puts the panel in a custom repel group alongside CloseOthers.
    /// </summary>
    public TradeRecordPanel() : base(EUILayer.Floor, EUIRepelType.CloseOthers)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Stores the uid before opening, since OnShow and every request read it.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        this.Open();
    }

    protected override void OnDestroy()
    {
        stallSellLogDic = null;
        m_Uid = null;

        Manager<StallManager>.Instance.OnEvent.Remove(m_Event);
        nowPage = 1;
        getRewardInPage = -1;
        changeType = true;
        nowTypeIsAll = false;
        Manager<StallManager>.Instance.CleanStallLogData(true);
        Manager<StallManager>.Instance.CleanStallLogData(false);
    }

    /// <summary>
    /// Shows the stall-log tab's page 1 from whatever is cached; newer data arrives later through
    /// OnEvent.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = $"摊位记录";
        m_Event = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);
        stallSellLogDic = new Com_TradeItem[] { m_Com_TradeItem0, m_Com_TradeItem1,m_Com_TradeItem2,m_Com_TradeItem3,m_Com_TradeItem4,m_Com_TradeItem5 };
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_AllReward.onClick.AddListener(SendGetAllStllLog);
        m_Tog_Tab_1.onValueChanged.AddListener((bool ison) => { OnClickChangeLogType(ison, false); });
        m_Tog_Tab_2.onValueChanged.AddListener((bool ison) => { OnClickChangeLogType(ison, true); });
        m_Btn_Previous.onClick.AddListener(() => { OnClickChangePage(false); });
        m_Btn_Next.onClick.AddListener(() => { OnClickChangePage(true); });
        SetPageData(false);
        ShowLog(nowPage, false);
    }

    /// <summary>
    /// Fills the slots from the cached page; a null page counts as empty, so every slot is hidden
    /// rather than failing.
    /// </summary>
    private void ShowLog(int page, bool all)
    {
        var logList = Manager<StallManager>.Instance.GetLog(page, all);
        if(logList == null)
        {
            logList = new List<Proto_LogInfo>();
        }
        
        for (var i = 0; i < stallSellLogDic.Length; i++)
        {
            var go = stallSellLogDic[i];
            if (i < logList.Count)
            {
                var data = logList[i];
                // A price type of 0 is replaced by 6 before being cast to the currency enum.
                var type = (PROTO_CURRENCY)(data.PricType == 0 ? 6 : data.PricType);
                go.m_Com_Money.SetData(m_Uid, type, data.Pric);
                // Flg 0 means the entry can still be claimed, so the reward button is shown and
                // enabled only in that case.
                go.m_Btn_GetReward.interactable = data.Flg == 0;
                go.m_Txt_Time.text = $"{ TimeFormat.GetDateTime(data.Time.ToString()).ToString("MM-dd HH:mm") }";
                if(data.Flg == 0)
                {
                    go.m_Btn_GetReward.gameObject.SetActive(true);
                }
                else
                {
                    go.m_Btn_GetReward.gameObject.SetActive(false);
                }
                // Slots are reused across pages, so old click handlers are removed before new ones
                // are bound to this entry's data.
                go.m_Com_PetAndItem.button.onClick.RemoveAllListeners();
                if (data.ItemType == (int)ENUM_TYPE.Item)
                {
                    go.m_Com_PetAndItem.SetData(data.Item);
                    go.m_Txt_Name.text = data.Item.Name;

                    go.m_Com_PetAndItem.button.onClick.AddListener(() =>
                    {
                        Manager<ItemManager>.Instance.ShowItem(data.Item, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f),
                               ITEM_INFO_PANEL_TYPE.NONE);
                    });
                }
                else
                {
                    go.m_Com_PetAndItem.SetData(data.Pet);
                    go.m_Txt_Name.text = data.Pet.Name;

                    go.m_Com_PetAndItem.button.onClick.AddListener(() =>
                    {
                        Manager<PetManager>.Instance.ShowPet(data.Pet);
                    });
                }
                go.m_Btn_GetReward.onClick.RemoveAllListeners();
                // The claim sends the entry id and current page, picking the request string from
                // the active tab, and records the page so a later Next can ask the server for
                // fresh data.
                go.m_Btn_GetReward.onClick.AddListener(() =>
                {
                    var log = "领取日志";
                    if (nowTypeIsAll)
                    {
                        log = "领取全量";
                    }
                    Manager<StallManager>.Instance.GetStallLogCurr(log, data.Id, m_Uid, nowPage);
                    getRewardInPage = nowPage;
                });
                go.collector.gameObject.SetActive(true);
            }
            else
            {
                go.collector.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Claims everything, drops the cached pages of the active tab and asks again for page 1 of
    /// that tab; the redraw follows when the reply raises OnEvent.
    /// </summary>
    private void SendGetAllStllLog()
    {
        Manager<StallManager>.Instance.GetAllStallLog(m_Uid);
        Manager<StallManager>.Instance.CleanStallLogData(nowTypeIsAll);
        getRewardInPage = -1;
        if(!nowTypeIsAll)
        {
            // 领取的时候如果不是全量，要发到点击切换到摊位记录的这个action，再领取内存中最后一页
            changeType = true;
            Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位日志", "", 1);
            return;
        }
        Manager<StallManager>.Instance.SendStallMessage(m_Uid, "全量日志", "", 1);
    }

    /// <summary>
    /// The event type, not nowTypeIsAll, chooses which log set is drawn; the payload is the page
    /// number the server returned.
    /// </summary>
    private void OnEvent(STALLTYPE type, object obj)
    {
        if(type == STALLTYPE.STALL_LOG)
        {
            nowPage = (int)obj;
            SetPageData(false);
            ShowLog(nowPage, false);
        }
        else if(type == STALLTYPE.STALL_ALL_LOG)
        {
            nowPage = (int)obj;
            SetPageData(true);
            ShowLog(nowPage, true);
        }
    }

    /// <summary>
    /// Writes "current/max" and, only when changeType is set, shows the empty marker for zero
    /// pages; for example, an empty log reads "1/0" with the content hidden.
    /// </summary>
    private void SetPageData(bool all)
    {
        var maxPage = Manager<StallManager>.Instance.GetLogPageByUid(m_Uid, all);
        m_Txt_ViewNum.text = $"{nowPage}/{maxPage}";
        if(changeType)
        {
            changeType = false;
            if(maxPage == 0)
            {
                m_Obj_Content.SetActive(false);
                m_Obj_LogEmpty.SetActive(true);
            }
            else
            {
                m_Obj_Content.SetActive(true);
                m_Obj_LogEmpty.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Acts only when a toggle turns on, so the tab turning off does nothing; it requests page 1 of
    /// the chosen log and leaves drawing to OnEvent.
    /// </summary>
    private void OnClickChangeLogType(bool ison, bool all)
    {
        if (ison)
        {
            changeType = true;
            nowTypeIsAll = all;
            getRewardInPage = -1;
            if (!all)
            {
                Manager<StallManager>.Instance.SendStallMessage(this.m_Uid, "摊位日志", "", 1);
            }
            else
            {
                Manager<StallManager>.Instance.SendStallMessage(this.m_Uid, "全量日志", "", 1);
            }
        }
    }

    /// <summary>
    /// Previous uses cached data and stops at page 1; Next stops at the manager's page count.
    /// </summary>
    private void OnClickChangePage(bool nextPage)
    {
        if (!nextPage && nowPage > 1)
        {
            nowPage--;
            SetPageData(nowTypeIsAll);
            ShowLog(nowPage, nowTypeIsAll);
        }
        else if(nextPage)
        {
            var page = Manager<StallManager>.Instance.GetLogPageByUid(m_Uid, nowTypeIsAll);
            if (nowPage < page)
            {
                // After a claim on this page in the stall-log tab, the next page is always fetched
                // from the server and nowPage stays unchanged until the reply. For example, a
                // claim on page 2 of 3 sends a request for page 3 and moves getRewardInPage to 3.
                if (!nowTypeIsAll && getRewardInPage != -1 && getRewardInPage == nowPage)
                {
                    // 服务端要先删除这页再拿下一页
                    getRewardInPage++;
                    var log = "摊位日志";
                    if (nowTypeIsAll)
                    {
                        log = "全量日志";
                    }
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, log, "", nowPage + 1);
                }
                else
                {
                    // A cached next page is shown at once; otherwise it is requested and shown
                    // when OnEvent arrives.
                    var nextData = Manager<StallManager>.Instance.GetLog(nowPage + 1, nowTypeIsAll);
                    if (nextData != null)
                    {
                        nowPage++;
                        SetPageData(nowTypeIsAll);
                        ShowLog(nowPage, nowTypeIsAll);
                    }
                    else
                    {
                        var log = "摊位日志";
                        if (nowTypeIsAll)
                        {
                            log = "全量日志";
                        }
                        Manager<StallManager>.Instance.SendStallMessage(m_Uid, log, "", nowPage + 1);
                    }
                }
            }
        }
    }
}
