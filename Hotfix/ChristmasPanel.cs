/*
 * Runs the Christmas wish activity panel. OnShow collects the ten wish slots into a list, wires
 * the buttons and a ChristmasManager event handler, starts a one-second countdown, and draws the
 * slot states and the cost row from the manager's data. Clicking a slot selects it and, if that
 * slot is finished, sends a reward claim. The wish button sends a wish only when a slot is
 * selected and that slot is still in its initial state. REFRESH_VIEW events redraw the slots and
 * costs. OnDestroy stops the timer, removes the handler and resets the selection.
 */
using System.Collections.Generic;
using Cysharp.Text;
using cfg.Activities;
using cfg.Award;
using DG.Tweening;
using Hotfix.Core;
using Elravex.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg.Currency;
using cfg.Item;

public partial class ChristmasPanel : UIPanel
{
	/// <summary>
	/// Returned by GetResPath in the generated half of this class.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/christmaspanel/christmaspanel.prefab";

    private ChristmasManager m_ChristmasManager;
    private List<ChristmasWishItem> m_WishItemLst;
    private List<Com_ExpendItem> m_ExpendItemLst;
    private Timer m_RotateTimer;
    private MEventHandle m_EventHandle;
    /// <summary>
    /// -1 means no slot is selected; otherwise it is a slot index from 0 to 9, which is sent as
    /// index + 1 in requests.
    /// </summary>
    private int m_CurSelectIdx = -1;
    
    public ChristmasPanel() : base(EUILayer.Window, EUIRepelType.Mod, EUIRepelType.Wish, 0)
    {
		customRepelGroupId = 511;
	}

	protected override void OnShow()
	{
	    m_ChristmasManager = Manager<ChristmasManager>.Instance;
	    m_ExpendItemLst = new List<Com_ExpendItem>();
        // List position is the slot index, and RefreshChristmasShow pairs it with the same
        // position in ChristmasManager.ChristmasLst.
        m_WishItemLst = new List<ChristmasWishItem>()
	    {
		    m_ChristmasWishItem1,
		    m_ChristmasWishItem2,
		    m_ChristmasWishItem3,
		    m_ChristmasWishItem4,
		    m_ChristmasWishItem5,
		    m_ChristmasWishItem6,
		    m_ChristmasWishItem7,
		    m_ChristmasWishItem8,
		    m_ChristmasWishItem9,
		    m_ChristmasWishItem10,
        };
        
        // InitEvent reads m_WishItemLst, and RefreshChristmasShow iterates m_ExpendItemLst, so
        // both lists must be built above before these calls.
        InitEvent();
        InitBasisShow();
        RefreshTime();
        RefreshChristmasShow();
        m_Com_Mulit.Init(OnChangeUid);
	}

	private void InitEvent()
	{
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_AwardAll.onClick.AddListener(OnClickLookPanel);
        m_Btn_Wish.onClick.AddListener(OnClickRequestWish);
        for (var i = 0; i < m_WishItemLst.Count; i++)
        {
            // Copies the loop variable so that each closure keeps its own slot. Capturing i
            // directly would make every button report 10, the value i has after the loop.
            var index = i;
            m_WishItemLst[i].m_Btn_Select.onClick.AddListener(()=>
            {
                OnClickWishItem(index);
            });
        }

        // The handle is kept so that OnDestroy can remove this exact handler.
        m_EventHandle = Manager<ChristmasManager>.Instance.OnEvent.Add(OnEvent);
    }

	private void InitBasisShow()
	{
        m_Txt_Desc.text = m_ChristmasManager.GetTipsDesc();
    }

    /// <summary>
    /// Only REFRESH_VIEW is acted on; any other event type is ignored.
    /// </summary>
    private void OnEvent(CHRISTMAS_EVENT type, object obj)
    {
        switch (type)
        {
            case CHRISTMAS_EVENT.REFRESH_VIEW:
                RefreshChristmasShow();
                break;
        }
    }

    private void RefreshTime()
    {
        // Drops any running timer first, so calling this again does not leave two timers ticking.
        StopTimer();

        // Called once right away so the text is filled before the first one-second tick.
        OnTimeCall();
        m_RotateTimer = Timer.Create(OnTimeCall,interval:1f);
        m_RotateTimer.Start();
    }

    private void RefreshChristmasShow()
    {
        var list = m_ChristmasManager.ChristmasLst;
        for (var i = 0; i < m_WishItemLst.Count; i++)
        {
            // Reads the data list by slot position, so ChristmasLst needs at least one entry per
            // slot.
            var data = list[i];
            var wishItem = m_WishItemLst[i];
            // The wish icon shows for WISH and any state above it. The reward area and the reward
            // data are shown only at FINISH.
            wishItem.m_Obj_WishIcon.SetActive(data.State >= (int) CHRISTMAS_STATE.WISH);
            wishItem.m_Obj_ItemRoot.SetActive(data.State == (int)CHRISTMAS_STATE.FINISH);
            if (data.State == (int) CHRISTMAS_STATE.FINISH)
            {
                var item = data.Proto_ChristmasWish;
                wishItem.m_Com_PetAndItem.SetData(item.Type,item.Id,item.Count);
                // The name text is written only for item and currency awards; any other type keeps
                // whatever text the slot had before.
                if (item.Type == (int)AWARD_TYPE.ITEM)
                {
                    var itemCfg = Manager<ItemManager>.Instance.ItemDic[item.Id];
                    wishItem.m_Txt_Name.text = itemCfg.Secretname;
                }
                else if (item.Type == (int)AWARD_TYPE.CURRENCY)
                {
                    var currencyCfg = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[item.Id];
                    wishItem.m_Txt_Name.text = currencyCfg.Name;
                }
            }
        }

        // Hides every pooled cost widget first, so widgets left over from a longer earlier list
        // stay hidden.
        foreach (var exItem in m_ExpendItemLst)
        {
            exItem.collector.gameObject.SetActive(false);
        }

        // cost counts the widgets used so far. Example: 3 entries with 2 pooled widgets reuse
        // widgets 0 and 1, then clone and pool a third.
        var cost = 0;
        var costAwardLst = m_ChristmasManager.GetConsume();
        if (costAwardLst == null)
        {
            // With no consume list, every cost widget stays hidden.
            return;
        }

        foreach (var item in costAwardLst)
        {
            Com_ExpendItem exItem;
            if (m_ExpendItemLst.Count > cost)
            {
                exItem = m_ExpendItemLst[cost];
            }
            else
            {
                exItem = new Com_ExpendItem();
                // Clones the template widget from the prefab under the item root. The template
                // itself is never filled with data.
                var collector = Object.Instantiate(m_Com_ExpendItem.collector, m_Obj_ItemRoot.transform);
                exItem.InitGeneralObjects(collector);
                m_ExpendItemLst.Add(exItem);
            }
            
            exItem.collector.gameObject.SetActive(true);
            exItem.SetData(item);

            cost++;
        }
    }

    private void StopTimer()
    {
        if (m_RotateTimer == null)
            return;

        // Stops and destroys the timer, then drops the reference so the null check above stays
        // accurate.
        m_RotateTimer.Stop();
        m_RotateTimer.Destroy();
        m_RotateTimer = null;
    }

    private void OnChangeUid(string uid)
    {
        m_Currency.SetUid(uid);
        // Shows the currency for the chosen uid and requests the activity's info for that uid.
        Manager<ActivityManager>.Instance.SendActivity("活动信息", uid, (int)ACT_ID.CHRISTMAS, 0, "", 0);
    }

    private void OnTimeCall()
    {
        var christmasTime = m_ChristmasManager.GetChristmasTime();
        
        m_Obj_TimeDesc1.SetActive(christmasTime.Type == (int)ENUM_CHRISTMAS_STATE.COMING);
        m_Obj_TimeDesc2.SetActive(christmasTime.Type == (int)ENUM_CHRISTMAS_STATE.WISH);
        m_Obj_TimeDesc3.SetActive(christmasTime.Type == (int)ENUM_CHRISTMAS_STATE.AWARD);
        
        // Example: with 3725 seconds remaining the text reads 01时02分05秒. TimeSpan.Hours is only
        // the hour part within a day, so any whole days are not shown.
        if (christmasTime.EndTime >= TimeManager.GetServerTime())
        {
            var timeSpan = System.TimeSpan.FromSeconds(christmasTime.EndTime - TimeManager.GetServerTime());
            m_Txt_Time.text = $"<color=#FFD73E>{timeSpan.Hours:D2}时{timeSpan.Minutes:D2}分{timeSpan.Seconds:D2}秒</color>";
        }
        else
        {
            m_Txt_Time.text = "<color=#FFD73E>已结束</color>";
            // Stops ticking once the end has passed. The timer is destroyed only in StopTimer.
            m_RotateTimer?.Stop();
        }
    }

    private void OnClickWishItem(int index)
    {
	    m_CurSelectIdx = index;
        for (var i = 0; i < m_WishItemLst.Count; i++)
        {
            // Exactly one slot shows the selection mark: the one clicked.
            m_WishItemLst[i].m_Obj_Select.SetActive(i == index);
        }

        // Clicking a finished slot sends the claim at once, with the slot number index + 1.
        if (m_ChristmasManager.ChristmasLst[index].State == (int)CHRISTMAS_STATE.FINISH)
        {
            Manager<ActivityManager>.Instance.SendActivity("领取许愿奖励", PlayerDataHolder.SelectPlayerUid, 0, (int)ACT_ID.CHRISTMAS, "", index + 1);
        }
    }

    private void OnClickLookPanel()
    {
        var panel = UIManager.GetChildPanel<ChristmasPreviewPanel>();
        panel.Open(this, this.transform);
    }

    private void OnClickRequestWish()
    {
	    if (m_CurSelectIdx == -1)
	    {
		    Manager<NotifyManager>.Instance.Tip("请选择要许愿的袜子！");
		    return;
	    }

	    // Only a slot still in INIT can take a wish; a slot in any other state gets a tip instead.
	    if (m_ChristmasManager.ChristmasLst[m_CurSelectIdx].State != (int)CHRISTMAS_STATE.INIT)
	    {
		    Manager<NotifyManager>.Instance.Tip("这只袜子已经许愿，请选择其他袜子！");
		    return;
	    }
	    
        Manager<ActivityManager>.Instance.SendActivity("许愿", PlayerDataHolder.SelectPlayerUid, 0, (int)ACT_ID.CHRISTMAS, "", m_CurSelectIdx + 1);
    }

    protected override void OnDestroy()
	{
        StopTimer();
        m_CurSelectIdx = -1;
        m_WishItemLst = null;
        m_ExpendItemLst = null;
        // Removes the handler with the saved handle, so a closed panel no longer redraws on
        // manager events.
        Manager<ChristmasManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        // Opened on the activity list's page in ActivityPanel's place: the next list opens its page again.
        Manager<ActivityManager>.Instance.activeListInfo = null;
    }
}
