/*
 * Drives a child panel for a card-collecting activity: it shows the time left to the activity's
 * end, up to six required items with the player's owned counts, and a pop-up list of possible
 * rewards with each one's chance. Open stores the activity info and uid before the base Open, and
 * OnShow reads both, so Open(ui, trans, info, uid) must come first. OnShow binds the fixed item
 * slots and buttons, reads the first collect-card award config and calls RefreshUI. RefreshUI then
 * starts a one-second countdown timer and fills the item slots. Reward icons are cloned from a
 * template on demand and reused, and OnDestroy releases them along with the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using cfg;
using cfg.Active;

/// <summary>
/// Generate By MoliTool , Please Do Not Modify !!!
/// </summary>
public class NationalDayChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/nationaldaychildpanel.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Time;

    public Com_Item m_Com_Item1;

    public Com_Item m_Com_Item2;

    public Com_Item m_Com_Item3;

    public Com_Item m_Com_Item4;

    public Com_Item m_Com_Item5;

    public Com_Item m_Com_Item6;

    public CustomButton m_Btn_ShowAward;

    public CustomButton m_Btn_Exchange;

    public Com_Setting m_Com_Close;

    public GameObject m_Obj_AwardWindow;

    public CustomButton m_Btn_AwardClose;

    public ScrollRect m_Rollv_AwardScrollView;

    public Com_Item m_Com_Item;


    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Each field depends on a fixed ReferenceMap slot, 0 through 13 in prefab export order.
    /// Reordering the prefab's references without changing these indices binds the wrong objects or
    /// null, because `as` yields null on a type mismatch.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var tmpObjs = collector.ReferenceMap;
        this.m_Txt_Time = tmpObjs[0] as TextMeshProUGUI;
        this.m_Com_Item1 = new Com_Item();
        this.m_Com_Item1.InitGeneralObjects(tmpObjs[1] as ExportUI);
        this.m_Com_Item2 = new Com_Item();
        this.m_Com_Item2.InitGeneralObjects(tmpObjs[2] as ExportUI);
        this.m_Com_Item3 = new Com_Item();
        this.m_Com_Item3.InitGeneralObjects(tmpObjs[3] as ExportUI);
        this.m_Com_Item4 = new Com_Item();
        this.m_Com_Item4.InitGeneralObjects(tmpObjs[4] as ExportUI);
        this.m_Com_Item5 = new Com_Item();
        this.m_Com_Item5.InitGeneralObjects(tmpObjs[5] as ExportUI);
        this.m_Com_Item6 = new Com_Item();
        this.m_Com_Item6.InitGeneralObjects(tmpObjs[6] as ExportUI);
        this.m_Btn_ShowAward = tmpObjs[7] as CustomButton;
        this.m_Btn_Exchange = tmpObjs[8] as CustomButton;
        this.m_Com_Close = new Com_Setting();
        this.m_Com_Close.InitGeneralObjects(tmpObjs[9] as ExportUI);
        this.m_Obj_AwardWindow = tmpObjs[10] as GameObject;
        this.m_Btn_AwardClose = tmpObjs[11] as CustomButton;
        this.m_Rollv_AwardScrollView = tmpObjs[12] as ScrollRect;
        this.m_Com_Item = new Com_Item();
        this.m_Com_Item.InitGeneralObjects(tmpObjs[13] as ExportUI);
    }

    /// <summary>
    /// Wrapper components have their own references released before the field is dropped. Calling
    /// this before InitGeneralObjects throws, since the wrappers are still null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Time = null;
        this.m_Com_Item1.ClearGeneralObjects();
        this.m_Com_Item1 = null;
        this.m_Com_Item2.ClearGeneralObjects();
        this.m_Com_Item2 = null;
        this.m_Com_Item3.ClearGeneralObjects();
        this.m_Com_Item3 = null;
        this.m_Com_Item4.ClearGeneralObjects();
        this.m_Com_Item4 = null;
        this.m_Com_Item5.ClearGeneralObjects();
        this.m_Com_Item5 = null;
        this.m_Com_Item6.ClearGeneralObjects();
        this.m_Com_Item6 = null;
        this.m_Btn_ShowAward = null;
        this.m_Btn_Exchange = null;
        this.m_Com_Close.ClearGeneralObjects();
        this.m_Com_Close = null;
        this.m_Obj_AwardWindow = null;
        this.m_Btn_AwardClose = null;
        this.m_Rollv_AwardScrollView = null;
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
    }


    /// <summary>
    /// Activity snapshot passed to Open; its Endtime, SeaTime and ActivityId drive the countdown,
    /// the drop toggle and every request.
    /// </summary>
    private Proto_SC_Activity m_info;

    private string m_Uid;

    /// <summary>
    /// The six fixed item slots in display order, so the config's Cost entry i goes to slot i.
    /// </summary>
    private Com_Item[] m_Items;

    private CollectActivityCardAwardConfig m_Config;

    /// <summary>
    /// Countdown timer, created on the first RefreshUI with time left and reused by later calls.
    /// </summary>
    private Timer m_Time;

    /// <summary>
    /// Pool of reward icons cloned into the scroll view; entries are hidden and reused rather than
    /// destroyed between openings of the reward window.
    /// </summary>
    private List<Com_Item> m_Awards;

    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        m_info = info;
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Items = new Com_Item[6];
        m_Items[0] = m_Com_Item1;
        m_Items[1] = m_Com_Item2;
        m_Items[2] = m_Com_Item3;
        m_Items[3] = m_Com_Item4;
        m_Items[4] = m_Com_Item5;
        m_Items[5] = m_Com_Item6;
        // Only the first entry of the manager's collect-card award list is used, so that list must
        // hold at least one entry before the panel is shown.
        m_Config = Manager<ActivityManager>.Instance.m_CollectCardAward[0];
        m_Btn_Exchange.onClick.AddListener(OnClickExchangeCallback);
        m_Btn_ShowAward.onClick.AddListener(OnClcikShowAwardCallback);
        m_Btn_AwardClose.onClick.AddListener(OnClickAwardCloseCallback);
      
        
        m_Awards = new List<Com_Item>();
        // The toggle value is the inverse of SeaTime being set: SeaTime 0 shows value 1, any other
        // value shows 0.
        m_Com_Close.Value = m_info.SeaTime == 0 ? 1 : 0;
        // The request sends the opposite flag of the toggle: value 1 sends 0 and value 0 sends 1,
        // matching the SeaTime mapping used when the toggle was initialised.
        m_Com_Close.SetAction((value) =>
        {
            if (value == 1)
            {
                Manager<ActivityManager>.Instance.SendActivity("开关掉落", m_Uid, 0, m_info.ActivityId);
            }
            else
            {
                Manager<ActivityManager>.Instance.SendActivity("开关掉落", m_Uid, 1, m_info.ActivityId);
            }
        });

        RefreshUI();
    }

    /// <summary>
    /// Item slot wrappers and pooled reward wrappers are released here, and the timer is destroyed
    /// so it stops calling OnTimeCall after the panel is gone.
    /// </summary>
    protected override void OnDestroy()
    {
        //销毁道具
        foreach (Com_Item item in m_Items)
        {
            item.ClearGeneralObjects();
        }

        m_Items = null;

        //销毁定时器
        m_Time?.Destroy();
        m_Time = null;

        //销毁列表
        foreach (Com_Item awards in m_Awards)
        {
            awards.ClearGeneralObjects();
        }

        m_Awards.Clear();
        m_Awards = null;
    }


    public void RefreshUI()
    {
        int serve_time = TimeManager.GetServerTime();
        // Remaining seconds come from server time, so a wrong device clock does not change them.
        // For example, Endtime 100000 and server time 13600 leave 86400 seconds, shown as 01 days,
        // 00 hours, 00 minutes.
        int lastTime = m_info.Endtime - serve_time;
        if (lastTime > 0)
        {
            var t = TimeSpan.FromSeconds(lastTime);
            m_Txt_Time.text = string.Format("活动倒计时：<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>",
                t.Days, t.Hours, t.Minutes);

            if (m_Time == null)
            {
                // The loop count is set to the remaining seconds; OnTimeCall reads CurLoopTimes as
                // the seconds still to show.
                m_Time = Timer.Create(OnTimeCall, 1, lastTime);
            }
            else
            {
                m_Time.SetLoop(lastTime);
            }

            // Restart runs on both the new and the reused timer, so calling RefreshUI again resets
            // the countdown to the new remaining time.
            m_Time.ReStart();
        }
        else
        {
            m_Txt_Time.text = "活动倒计时：<color=#FFD73E>已结束</color>";
        }

        // Item slots are filled whether or not the activity has ended.
        RefreshItem();
    }

    private void OnTimeCall()
    {
        // At 0 the ended text is shown and the timer is stopped, so no later ticks overwrite it.
        if (m_Time.CurLoopTimes > 0)
        {
            var t = TimeSpan.FromSeconds(m_Time.CurLoopTimes);
            m_Txt_Time.text = string.Format("活动倒计时：<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>",
                t.Days, t.Hours, t.Minutes);
        }
        else
        {
            m_Txt_Time.text = "活动倒计时：<color=#FFD73E>已结束</color>";
            m_Time.Stop();
        }
    }

    private void RefreshItem()
    {
        // Cost maps item id to a required amount; only the ids are used here, in the dictionary's
        // enumeration order.
        var itemDict = m_Config.Cost;
        //将Dictionary转换为List
        List<KeyValuePair<int,int>> data = itemDict.ToList();
        
        // Slots beyond the number of Cost entries are left as they are and are not filled or
        // hidden.
        for (int i = 0; i < m_Items.Length; i++)
        {
            if (data.Count>i )
            {
                //定义固定值避免闭包失效
                int index = i;
                
                // The owned count is the sum of Pile over all of the uid's item records with
                // useFlag 1 and a matching id. For example, two stacks of 3 and 4 of that id give
                // 7.
                var itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
                int num = 0;
                for (int j = 0; j < itemData.Count; j++)
                {
                    if (itemData[j].useFlag == 1)
                    {
                        if (itemData[j].data.Id ==data[i].Key)
                        {
                            num += itemData[j].data.Pile;
                        }
                    }
                }
                
                // The slot shows the owned amount, not the amount required by Cost.
                m_Items[i].SetDataById(
                    data[i].Key,
                    num,
                    true,
                    false,
                    false);
                // Old listeners are removed first, so repeated refreshes leave exactly one tooltip
                // handler on each slot.
                m_Items[i].m_Button.onClick.RemoveAllListeners();
                m_Items[i].m_Button.onClick.AddListener(() =>
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(
                        data[index].Key,
                        Vector2.zero,
                        new Vector2(0.5f, 0.5f),
                        new Vector2(0.5f, 0.5f),
                        new Vector2(0.5f, 0.5f),null,false,0
                        );
                });
            }
        }
    }

    private void OnClickExchangeCallback()
    {
        //领取奖励
        Manager<ActivityManager>.Instance.SendActivity("领取集字纳福奖励", m_Uid, 0, m_info.ActivityId);   
    }

    /// <summary>
    /// The reward list is rebuilt each time the window opens, so it reflects the current config.
    /// </summary>
    private void OnClcikShowAwardCallback()
    {
        RefreshAwardData();
        m_Obj_AwardWindow.SetActive(true);
    }

    /// <summary>
    /// Reads numbered weightN and idN keys from RealAwards into two parallel lists and shows each
    /// reward with its weight as a percentage of the total weight.
    /// </summary>
    private void RefreshAwardData()
    {
        
        //隐藏旧的奖励数据
        foreach (Com_Item awards in m_Awards)
        {
            // Every pooled icon is hidden first; only the first dataList.Count icons are shown
            // again below, so surplus icons from a larger earlier list stay hidden.
            awards.collector.gameObject.SetActive(false);
        }
        //获取单抽概率奖励数据
        Dictionary<string, double> data = m_Config.RealAwards;

        int total;
        List<int> dataList;
        List<int> weightData;
        // Expected suffixes for the next weight and id keys. Each counter only advances when the
        // key that is being enumerated at that moment carries the next expected number.
        int count=1;
        int count2=1;
        //初始化参与计算总数
        total = 0;
        dataList = new List<int>();
        weightData = new List<int>();
        
        //Key取值过滤表达式字段
        string str = "weight";
        string str1 = "id";
        //遍历字典
        foreach (KeyValuePair<string, double> i in data)
        {
            //判断字典Key值
            if (i.Key == String.Format("{0}{1}", str,count))
            {
                // Weights are truncated to int before they are summed, so a value of 12.7 counts
                // as 12.
                total += (int)i.Value;
                weightData.Add((int)i.Value);
                //成功取值后计数+1
                count++;
            }

            if (i.Key == String.Format("{0}{1}", str1, count2))
            {
                dataList.Add((int)i.Value);
                //成功取值后计数+1
                count2++;
            }
         
        }
        // Each entry of dataList is paired with weightData at the same position, so the i-th idN
        // relies on the i-th weightN.
        for (int i = 0; i < dataList.Count; i++)
        {
            int index = i;
            //如果显示奖励已经存在直接使用
            Com_Item obj;
            // Existing pool entries are reused by position; new ones are cloned from the template
            // item into the scroll view content and added to the pool.
            if (m_Awards.Count > i)
            {
                obj = m_Awards[i];
            }
            else
            {
                //生成图标
                obj = new Com_Item();
                GameObject uiObj = GameObject.Instantiate<GameObject>(m_Com_Item.collector.gameObject, m_Rollv_AwardScrollView.content);
                obj.InitGeneralObjects(uiObj);
                m_Awards.Add(obj);
            }

            obj.collector.gameObject.SetActive(true);
            obj.SetDataById(dataList[i], 1, false, false, true);
            // Percentage text: weights 10, 30 and 60 give a total of 100, so the second reward
            // shows 30.00%.
            obj.m_Txt_Name.gameObject.SetActive(true);
            // 进行百分比计算
            obj.m_Txt_Name.text = $"{((float)weightData[i] / (float)total) * 100f:0.00}%";
            
            // Clearing listeners before adding one keeps a single tooltip handler per reused icon
            // across reopenings.
            m_Awards[i].m_Button.onClick.RemoveAllListeners();
            m_Awards[i].m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(
                    dataList[index],
                    Vector2.zero,
                    new Vector2(0.5f, 0.5f),
                    new Vector2(0.5f, 0.5f),
                    new Vector2(0.5f, 0.5f),null,false,0);
            });
        }
        
    }
    
    /// <summary>
    /// Only hides the window; its icons stay in the pool for the next opening.
    /// </summary>
    private void OnClickAwardCloseCallback()
    {
        m_Obj_AwardWindow.SetActive(false);
    }
   
}
