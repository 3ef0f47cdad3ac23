/*
 * Shows one purchasable gift pack of an activity, with its price, reward grid, remaining purchase
 * count and a countdown. InitGeneralObjects binds the prefab references by index and then wires
 * the scroll and buy callbacks. SetData must run before the grid draws cells or the buy button is
 * used, because both read the recharge config it selects. SetData works out leftBuyTime from the
 * config limit and the per-uid purchase record in RechargeManager, and OnClickBuyCallback reads
 * that value to either block or send a purchase. Each grid cell gets a cached Com_Item wrapper,
 * which ClearGeneralObjects releases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;
using cfg;
using cfg.Activity;
using cfg.Other;

public class Com_PushgiftTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_pushgifttemplate.prefab";

    #region ExportUI
    /// <summary>
    /// 脚本工具生成的代码
    /// </summary>
    public ReferenceCollector collector = null;

    /// <summary>
    /// 标题
    /// </summary>
    public TextMeshProUGUI m_Txt_Title = null;
    /// <summary>
    /// 时间
    /// </summary>
    public TextMeshProUGUI m_Txt_Time = null;
    /// <summary>
    /// 道具组跳转
    /// </summary>
    public LoopGridScroll m_GRoll_ItemScrollView = null;
    public Com_Item m_Com_Item = null;
    public TextMeshProUGUI m_Txt_Count = null;
    /// <summary>
    /// 购买
    /// </summary>
    public CustomButton m_Btn_Buy = null;
    #endregion

    #region Mamber
    /// <summary>
    /// Recharge row picked in SetData as the first one whose ActivityId equals the requested
    /// activity; it supplies the price, the rewards and the limits.
    /// </summary>
    cfg.Other.RechargeConfig m_Config = null;
    ActivityConfig m_ActivityData = null;
    /// <summary>
    /// Com_Item wrappers keyed by the cell GameObject's instance id, so a recycled scroll cell
    /// reuses its wrapper instead of binding a new one each time it becomes visible.
    /// </summary>
    Dictionary<int, Com_Item> m_ItemDic = null;
    string m_Uid;
    /// <summary>
    /// Purchases still allowed; it stays at 9999 when the config sets no positive limit, which in
    /// practice never blocks buying.
    /// </summary>
    int leftBuyTime;
    #endregion

    void OnInit()
    {
        m_ItemDic = new Dictionary<int, Com_Item>();
        // Cells are filled lazily: the scroll calls back with a reward index and the cell object
        // it is showing.
        m_GRoll_ItemScrollView.OnCellValid = OnCellValidCallback;
        m_Btn_Buy.onClick.AddListener(OnClickBuyCallback);
    }
    /// <summary>
    /// Clears every cached cell wrapper and drops the dictionary, so InitGeneralObjects must run
    /// again (OnInit recreates it) before this view is reused.
    /// </summary>
    void OnClear()
    {
        m_Config = null;
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        leftBuyTime = 0;
    }

    #region Override

    public string GetResPath()
    {
        return RESPATH;
    }

    #endregion
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing when the object has no ReferenceCollector, which leaves every field null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // ReferenceMap slots are positional: indices 0 to 5 must follow the collector order in the
        // prefab, and a slot of the wrong type yields null through the as casts.
        var mReferenceMap = collector.ReferenceMap;
        #region ReferenceCollectMode
        m_Txt_Title = mReferenceMap[0] as TextMeshProUGUI;
        m_Txt_Time = mReferenceMap[1] as TextMeshProUGUI;
        m_GRoll_ItemScrollView = mReferenceMap[2] as LoopGridScroll;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(mReferenceMap[3] as ExportUI);
        m_Txt_Count = mReferenceMap[4] as TextMeshProUGUI;
        m_Btn_Buy = mReferenceMap[5] as CustomButton;
        #endregion

        // Runs after binding because it subscribes to the button and scroll that were just
        // assigned.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first, while m_Com_Item and the cell wrappers are still reachable.
        OnClear();

        this.collector = null;

        #region ReferenceCollectMode
        m_Txt_Title = null;
        m_Txt_Time = null;
        m_GRoll_ItemScrollView = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Count = null;
        m_Btn_Buy = null;
        #endregion
    }

    public void SetData(int activityId, string uid)
    {

        // Linear search; if several rows share the activity id, the first match wins.
        foreach (var item in Manager<ConfigManager>.Instance.GetTbRechargeConfig().DataList)
        {
            if (item.ActivityId== activityId)
            {
                m_Config = item;
                break;
            }
        }
        m_Uid = uid;
        m_ActivityData = Manager<ConfigManager>.Instance.GetTbActivityConfig().DataMap[activityId];
        m_Txt_Title.text = m_ActivityData.Name;
        // The button caption shows the configured Rmb price after a currency sign.
        m_Btn_Buy.Title.text = $"￥ {m_Config.Rmb}";
        // Sizes the grid to the reward count; visible cells are then filled through
        // OnCellValidCallback.
        m_GRoll_ItemScrollView.Load(m_Config.Reward.Count);

        // Default for when no limit applies; every limited branch below overwrites it.
        leftBuyTime = 9999;
        bool hasCfg = false;
        // A purchase record exists for this uid and gift, so the remaining count subtracts BuyCnt
        // unless the record's LimitDate has passed. Example: LimitNum 3 and BuyCnt 2 with
        // LimitDate still ahead gives 1; with LimitDate already past it gives 3.
        if (Manager<RechargeManager>.Instance.LimitDic.TryGetValue(m_Uid, out var _limits) && _limits.TryGetValue(m_Config.Id, out var limmit))
        {
            if (m_Config.LimitNum > 0)
            {
                if (limmit.LimitDate > 0)
                {
                    if (limmit.LimitDate> TimeManager.GetServerTime())
                    {
                        // LimitType 1 selects the per-day wording for the label; other types use
                        // the overall wording with the same arithmetic.
                        if (m_Config.LimitType == 1)
                        {
                            leftBuyTime = m_Config.LimitNum - limmit.BuyCnt;
                            m_Txt_Count.text = $"本日剩余次数:<color=#447A83>{leftBuyTime}</color>";
                        }
                        else
                        {
                        leftBuyTime = m_Config.LimitNum - limmit.BuyCnt;

                            m_Txt_Count.text = $"剩余次数:<color=#447A83>{leftBuyTime}</color>";
                        }
                    }
                    else
                    {
                        if (m_Config.LimitType == 1)
                        {
                            leftBuyTime = m_Config.LimitNum;
                            m_Txt_Count.text = $"本日剩余次数:<color=#447A83>{leftBuyTime}</color>";
                        }
                        else
                        {
                            leftBuyTime = m_Config.LimitNum;

                            m_Txt_Count.text = $"剩余次数:<color=#447A83>{leftBuyTime}</color>";
                        }
                    }
                }
                else
                {
                    // A non-positive LimitDate means the record has no expiry, so BuyCnt is always
                    // subtracted.
                    if (m_Config.LimitType == 1)
                    {
                        leftBuyTime = m_Config.LimitNum - limmit.BuyCnt;
                        m_Txt_Count.text = $"本日剩余次数:<color=#447A83>{leftBuyTime}</color>";
                    }
                    else
                    {
                        leftBuyTime = m_Config.LimitNum - limmit.BuyCnt;

                        m_Txt_Count.text = $"剩余次数:<color=#447A83>{leftBuyTime}</color>";
                    }
                }
            }
            else
            {
                m_Txt_Count.text = string.Empty;
            }
            hasCfg = true;
        }
        
        // No purchase record yet, so the full LimitNum is available.
        if (!hasCfg)
        {
            if (m_Config.LimitNum > 0)
            {
                if (m_Config.LimitType == 1)
                {
                    leftBuyTime = m_Config.LimitNum;
                    m_Txt_Count.text = $"本日剩余次数:<color=#447A83>{leftBuyTime}</color>";
                }
                else
                {
                    leftBuyTime = m_Config.LimitNum;

                    m_Txt_Count.text = $"剩余次数:<color=#447A83>{leftBuyTime}</color>";
                }
            }
            else
            {
                m_Txt_Count.text = string.Empty;
            }
        }
        // Visibility rules: hidden before Start; a Start of 0 shows the pack with no countdown;
        // otherwise the pack is shown only while Showend is still ahead.
        if (m_ActivityData.Start <= TimeManager.GetServerTime())
        {
            if (m_ActivityData.Start == 0)
            {
                collector.gameObject.SetActive(true);
                m_Txt_Time.text = string.Empty;
            }
            else
            {
                if (m_ActivityData.Showend > TimeManager.GetServerTime())
                {
                    collector.gameObject.SetActive(true);
                    // Seconds left until Showend, shown as days and hours. For example, 90000
                    // seconds reads as 1 day 1 hour; the minutes are dropped.
                    TimeSpan _time = TimeSpan.FromSeconds((m_ActivityData.Showend - TimeManager.GetServerTime()));

                    m_Txt_Time.text = $"还剩:{_time.Days}天{_time.Hours}时";
                }
                else
                {
                    collector.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            collector.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called by the scroll for each visible cell; rIndex indexes m_Config.Reward and is captured
    /// by the click lambdas below.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var _objId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(_objId))
        {
            Com_Item _temp = new Com_Item();
            _temp.InitGeneralObjects(rObj);
            m_ItemDic.Add(_objId, _temp);
        }

        // Type 1 rewards are items and type 3 rewards are currencies; other types set no data on
        // the cell.
        if (m_Config.Reward[rIndex].Type== 1)
        {
            m_ItemDic[_objId].SetDataById(m_Config.Reward[rIndex].Id, m_Config.Reward[rIndex].Count, false,false);
            // Listeners are removed first because a reused cell would otherwise still fire the
            // handler from its previous index.
            m_ItemDic[_objId].m_Button.onClick.RemoveAllListeners();
            m_ItemDic[_objId].m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(m_Config.Reward[rIndex].Id, Vector2.zero);
            });
        }
        else if(m_Config.Reward[rIndex].Type == 3)
        {
            m_ItemDic[_objId].SetCurrencyData((PROTO_CURRENCY)m_Config.Reward[rIndex].Id, m_Config.Reward[rIndex].Count, false);
            m_ItemDic[_objId].m_Button.onClick.RemoveAllListeners();
            m_ItemDic[_objId].m_Button.onClick.AddListener(() =>
            {
                Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)m_Config.Reward[rIndex].Id);
            });

        }
    }

    void OnClickBuyCallback()
    {
        // Blocks the purchase once the count is used up; the tip wording follows LimitType, as in
        // SetData.
        if (leftBuyTime<=0)
        {
            string  _tips= m_Config.LimitType == 1? "已超过当日购买限制":"已超过购买限制";

            Manager<NotifyManager>.Instance.Tip(_tips);
            return;
        }

        // Builds the recharge request from the selected config and passes it, together with the
        // uid, to RechargeManager.
        RechargeTip tip = new RechargeTip();

        tip.Info = m_ActivityData.Name;
        tip.MoneyNum = m_Config.Rmb;
        tip.ID = m_Config.Id;
        tip.Type = RechargeTipType.shuang11;
        tip.Uid = m_Uid;
        Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, tip);
    }
}
