/*
 * Handles the client side of many server activities. OnInit registers one handler per protocol,
 * and each handler decodes its reply and keeps per-character state keyed by the KUid string. It
 * then either opens the matching panel with the message or, when that panel is already open,
 * dispatches an ACTIVITY_TYPE_EVENT through OnEvent so the open panel refreshes itself. The Send
 * methods build request messages and pass them to NetManager, and the replies come back later
 * through the callbacks. The general activity window takes two round trips: OpenActivity asks for
 * the list, and OnActivityCallback stores the list and then requests one activity's page. OnInit
 * creates the caches before registering the handlers that write to them, and OnDestroy unregisters
 * the same protocols before dropping those caches.
 */
using System.Collections.Generic;
using Google.Protobuf;
using Proto;
using System;
using System.Linq;
using Cysharp.Text;
using cfg.Active;
using cfg;
using Config;
using DG.Tweening;
using Google.Protobuf.Collections;
using UnityEngine;

/// <summary>
/// Reached through Manager&lt;ActivityManager&gt;.Instance like the other managers it starts. Every
/// map below that is keyed by a string uses the character KUid taken from the reply.
/// </summary>
public class ActivityManager : Manager<ActivityManager>
{
    /// <summary>
    /// Carries every notification this manager raises to panels. The payload type depends on the
    /// event: the decoded message, the merged daily task data, an end time, a time value, a uid
    /// string or a bool. It is created in OnInit and destroyed and nulled in OnDestroy.
    /// </summary>
    public Hotfix.Core.MEvent<ACTIVITY_TYPE_EVENT, object> OnEvent;

    /// <summary>
    /// Per KUid, the slot index to item map filled by RefreshChestBagData from chest replies whose
    /// ActivityId is 9.
    /// </summary>
    public Dictionary<string, Dictionary<int, Proto_ItemData>> BrightChestDataDict; //发光宝箱仓库数据
    /// <summary>
    /// Per KUid, the slot index to item map filled by RefreshChestBagData from chest replies whose
    /// ActivityId is 8.
    /// </summary>
    public Dictionary<string, Dictionary<int, Proto_ItemData>> CrystalChestDataDict; //水晶宝箱仓库数据
    public Dictionary<int, Proto_LotteryBox> ChestInfo; //箱子数据
    /// <summary>
    /// Per KUid, the flattened blindbox warehouse by slot index. It is rebuilt from all stored
    /// pages on each 卡仓数据 reply and patched in place by the draw and take-out replies.
    /// </summary>
    public Dictionary<string, Dictionary<int, Proto_ItemData>> BlindboxChestDataDic;//盲盒魔镜仓库数据
    /// <summary>
    /// Per KUid, the raw warehouse pages by page number. Keeping them lets a reply for one page
    /// replace that page without losing the others.
    /// </summary>
    Dictionary<string, Dictionary<int, List<Proto_BlindBoxBag>>> m_pageBlindboxInfo;//盲盒魔镜仓库分页数据
    /// <summary>
    /// Per KUid, the shop map (id to count) copied from the latest 巅峰争霸赛 or 兑换商品 reply.
    /// </summary>
    private Dictionary<string, Dictionary<int, int>> m_PVPSkyShopBuyInfo; //天空对决
    /// <summary>
    /// Per KUid, the shop map copied from the latest 全民争霸赛 or 兑换商品 reply.
    /// </summary>
    private Dictionary<string, Dictionary<int, int>> m_CiviShopBuyInfo; //全明对决
    /// <summary>
    /// A value of -1 means no specific activity was asked for, so the list reply requests the first
    /// title. Any other value is the id that OpenActivity was called with.
    /// </summary>
    public int OpenActivityId = -1;
    /// <summary>
    /// Each id pushed by a 主动活动推送 reply, stored as both key and value so the map works as a set.
    /// </summary>
    public Dictionary<int, int> OpenActivityDic = null;
    /// <summary>
    /// The cached list reply. The list branch only handles a 活动列表 reply while this is null, and
    /// page replies open ActivityPanel only while it is set.
    /// </summary>
    public Proto_SC_Activity activeListInfo;
    // The last page reply of each activity, by its id.
    public Dictionary<int, Proto_SC_Activity> ActivityDataDic = new Dictionary<int, Proto_SC_Activity>();
    // 天降福利: the falling boxes' rewards (item id, count) that Com_TianJiangFuLi lists; no message of this
    // version tells them, so it stays empty.
    public Dictionary<int, int> TianJiangFuLiInfo = new Dictionary<int, int>();

    private bool isOpenWorldBossPanel = false; //是否显示世界BOSS
    public int PVPSkyActivityID = 0;
    public int CiviActivityID = 0;

    //天空对决活动开启等级
    private int m_pvPSkyActivityLevel;

    /// <summary>
    /// Reads OpenLevel from the config table on first use and caches it. Because 0 is treated as
    /// not yet loaded, a table value of 0 or less is read again on every get.
    /// </summary>
    public int ShowPVPSkyLevel
    {
        get
        {
            if (m_pvPSkyActivityLevel <= 0)
            {
                m_pvPSkyActivityLevel = ConfigManager.Instance.GetTbApexBaseConfig().OpenLevel;
            }

            return m_pvPSkyActivityLevel;
        }
    }
    
    /// <summary>
    /// Per KUid, the latest full daily task reply. Partial replies patch it in OnDailyTaskCallback.
    /// </summary>
    private Dictionary<string, Proto_SC_DailyActivityEx> m_DailyTaskDatas;   //每日活动任务数据
    
    public int UpgradeShowtime;
    //秘境数据
    public Dictionary<int, Proto_SC_Activity> PushGiftData;

    //丰收争夺战奖励配置表
    public List<CollectActivityCardAwardConfig> m_CollectCardAward;
    public List<CollectActivityCardOtherAwardConfig> m_CollectCardOtherAward;

    //战令冒险数据
    public Proto_SC_BattlePassAdventure AdventurerData;

    public Dictionary<int, int> GetPVPSkyShopBuyByUid(string uid)
    {
        // Returns the stored map for the uid, or a fresh empty map that is not stored, so writes
        // to that empty map are lost.
        if (m_PVPSkyShopBuyInfo.ContainsKey(uid))
        {
            return m_PVPSkyShopBuyInfo[uid];
        }

        return new Dictionary<int, int>();
    }

    //获取全民争霸赛兑换信息
    public Dictionary<int, int> GetCiviShopBuyByUid(string uid)
    {
        // Same lookup as GetPVPSkyShopBuyByUid, over the map filled by 全民争霸赛 and 兑换商品 replies.
        if (m_CiviShopBuyInfo.ContainsKey(uid))
        {
            return m_CiviShopBuyInfo[uid];
        }

        return new Dictionary<int, int>();
    }


    //盲盒奖励
    Dictionary<int, List<BlindBoxPoolConfig>> m_BlindBoxPool;

    /// <summary>
    /// Built once on first read and kept until OnDestroy. Config rows are grouped into lists by
    /// Level, then the dictionary is rebuilt with its keys inserted in ascending order. For rows
    /// with levels 3, 1, 3 the result is {1: [second], 3: [first, third]}, and each list keeps
    /// config order.
    /// </summary>
    public Dictionary<int, List<BlindBoxPoolConfig>> BlindBoxPool
    {
        get
        {
            if (m_BlindBoxPool == null)
            {
                // 按照等级分组
                List<BlindBoxPoolConfig> mData = ConfigManager.Instance.GetTbBlindBoxPoolConfig().DataList;
                m_BlindBoxPool = new Dictionary<int, List<BlindBoxPoolConfig>>();

                foreach (var item in mData)
                {
                    if (m_BlindBoxPool.ContainsKey(item.Level))
                    {
                        m_BlindBoxPool[item.Level].Add(item);
                    }
                    else
                    {
                        List<BlindBoxPoolConfig> tmp = new List<BlindBoxPoolConfig>(){item};
                        m_BlindBoxPool.TryAdd(item.Level, tmp);
                    }
                }

                // 按level排序
                m_BlindBoxPool = m_BlindBoxPool.OrderBy(kvp => kvp.Key)
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }

            return m_BlindBoxPool;
        }
    }

    protected override void OnInit()
    {
        // The caches are created first because the handlers registered below write into them as
        // soon as replies arrive.
        base.OnInit();
        BrightChestDataDict = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
        CrystalChestDataDict = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
        ChestInfo = new Dictionary<int, Proto_LotteryBox>();
        m_PVPSkyShopBuyInfo = new Dictionary<string, Dictionary<int, int>>();
        m_CiviShopBuyInfo = new Dictionary<string, Dictionary<int, int>>();
        m_DailyTaskDatas = new Dictionary<string, Proto_SC_DailyActivityEx>();
        BlindboxChestDataDic = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
        m_pageBlindboxInfo = new Dictionary<string, Dictionary<int, List<Proto_BlindBoxBag>>>();
        OpenActivityDic = new Dictionary<int, int>();
        PushGiftData = new Dictionary<int, Proto_SC_Activity>();
        OnEvent = Hotfix.Core.MEvent<ACTIVITY_TYPE_EVENT, object>.Create();
        //丰收争霸赛
        m_CollectCardAward = ConfigManager.Instance.GetTbCollectActivityCardAwardConfig().DataList;
        // The harvest award tables are read once at init and kept until OnDestroy nulls them.
        m_CollectCardOtherAward = ConfigManager.Instance.GetTbCollectActivityCardOtherAwardConfig().DataList;
        
        // Each protocol gets one handler, and OnDestroy unregisters this same set of protocol ids.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, OnDailyExpandCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, OnActivityCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC, OnMonsterBreedCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PET_SACRIFICE, OnMonsterSacrificeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLASHSALE_FUNC, OnSuperSellCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX, OnSelectBossCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC, OnSuperSellSingleCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC, OnFiveBlessingCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_LEGACYOFTHELOST, OnMagicalRuinsCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_LUCK_ROCKETS, OnSpaceCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, OnDailyTaskCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, OnBlindboxDrawCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC, OnLuckCrystalCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC, OnMonthCardCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_PASS_ADVENTURE, OnAdventurerCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_EARCH_MOUSE_LOTTERY_FUNC, OnDiglettLotteryCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_HERO_TRIALS_FUNC, OnBraveTrialCallback);
        // The activity managers that only their own screens read start with this one, so their
        // handlers are registered before the server opens those screens.
        _ = Manager<PVPActivityManager>.Instance;
        _ = Manager<LandBossManager>.Instance;
        _ = Manager<BossManager>.Instance;
    }

    /// <summary>
    /// Cached activity state is kept across a disconnect; nothing is reset here.
    /// </summary>
    protected override void OnDisConnect()
    {
        
    }

    protected override void OnDestroy()
    {
        // Unregisters the 17 protocols registered in OnInit before the caches are dropped.
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PET_SACRIFICE);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLASHSALE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_LEGACYOFTHELOST);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_LUCK_ROCKETS);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BLINDBOX_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_PASS_ADVENTURE);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_EARCH_MOUSE_LOTTERY_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_HERO_TRIALS_FUNC);
        
        // Listeners are released before the data they might read.
        OnEvent.Destroy();
        OnEvent = null;
        
        
        // The inner per-uid dictionaries are cleared too, so a panel still holding a reference to
        // one of them sees it empty.
        foreach (var itemData in BrightChestDataDict)
        {
            itemData.Value.Clear();
        }
        BrightChestDataDict.Clear();
        BrightChestDataDict = null;
        
        foreach (var itemData in CrystalChestDataDict)
        {
            itemData.Value.Clear();
        }
        CrystalChestDataDict.Clear();
        CrystalChestDataDict = null;
        
        ChestInfo.Clear();
        ChestInfo = null;
        if (m_PVPSkyShopBuyInfo != null)
        {
            m_PVPSkyShopBuyInfo.Clear();
            m_PVPSkyShopBuyInfo = null;
        }

        // Reset so the next OpenActivity call starts without a stale target.
        OpenActivityId = -1;
        if (m_CiviShopBuyInfo != null)
        {
            m_CiviShopBuyInfo.Clear();
            m_CiviShopBuyInfo = null;
        }

        if (m_DailyTaskDatas != null)
        {
            m_DailyTaskDatas.Clear();
            m_DailyTaskDatas = null;
        }
        
        BlindboxChestDataDic.Clear();
        BlindboxChestDataDic = null;

        m_pageBlindboxInfo.Clear();
        m_pageBlindboxInfo = null;
        
        m_CollectCardAward = null;
        m_CollectCardOtherAward = null;
        if (m_BlindBoxPool != null)
        {
            m_BlindBoxPool.Clear();
            m_BlindBoxPool = null;
        }

        OpenActivityDic = null;
        PushGiftData.Clear();
        PushGiftData = null;
        AdventurerData = null;
    }

    /// <summary>
    /// Uses the usual route for replies: a closed DailyPanel is opened with the message, and an
    /// open one refreshes through DAILY_EXPAND.
    /// </summary>
    private void OnDailyExpandCallback(byte[] data)
    {
        Proto_SC_DailyExpand msg = NetManager.ReadMsg<Proto_SC_DailyExpand>(data);
        DailyPanel panel = UIManager.GetUIPanel<DailyPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.DAILY_EXPAND, msg);
        }
        else
        {
            panel.Open(msg);
        }
    }
    
    /// <summary>
    /// Routes every reply of the shared activity protocol by its Type string. Chest and open-server
    /// replies go to their panels, the list reply starts the page request, and any other type is
    /// treated as one activity's page. After the branches, every path except the list branch (which
    /// returns early) also puts ids from 10001 to 19999 into PushGiftData.
    /// </summary>
    private void OnActivityCallback(byte[] data)
    {
        Proto_SC_Activity msg = NetManager.ReadMsg<Proto_SC_Activity>(data);
        // A 卡仓信息 reply is consumed with no effect, which also keeps it out of the page branch at
        // the end.
        if (msg.Type == "卡仓信息")
        {
        }
        else if(msg.Type == "批量取出"||msg.Type == "水晶宝箱抽奖" || msg.Type == "璀璨宝箱抽奖")
        {
            // Only ids 8 and 9 have a local cache, but a reply with another id still raises the
            // refresh event. Passing false for fullData means existing slots are patched and never
            // cleared first.
            if (msg.ActivityId == 8)  // 8: 水晶宝箱
            {
                RefreshChestBagData(CrystalChestDataDict,msg, false);
       
            }   
            else if(msg.ActivityId == 9)   // 9: 发光宝箱
            {
                RefreshChestBagData(BrightChestDataDict,msg, false);
            }
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.CHEST_WAREHOUSE_DATA_REFRESH, msg);
        }
        else if(msg.Type == "开服冲级活动信息")
        {
            // The open-server level panel follows the same open-or-refresh route; the time reply
            // below only dispatches.
            UpgradeActivityPanel panel = UIManager.GetUIPanel<UpgradeActivityPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.UpgradeActivity, msg);
            }
            else
            {
                panel.Open(msg);
            }
        }
        else if(msg.Type == "开服冲级活动时间")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.UpgradeActivityTime, msg);
        }
        else if(msg.Type == "分享排行榜")
        {
            // Only opens the rank panel; an already open panel gets no update from this reply.
            ShareScoreRankPanel panel = UIManager.GetUIPanel<ShareScoreRankPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(msg);
            }
        }else if (msg.Type == "领取每日奖励")
        {
            // The reply is ignored unless the month card child panel is open.
            MonthCardChildPanel panel = UIManager.GetChildPanel<MonthCardChildPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.ResetGetBtn(msg.TqkbDay, msg.KUid);
            }
        }
        else if (msg.Type == "主动活动推送")
        {
            // The id is recorded once, but the notify event fires on every push, repeats included.
            if (!OpenActivityDic.ContainsKey(msg.ActivityId))
            {
                OpenActivityDic[msg.ActivityId] = msg.ActivityId;
            }
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.ActivityOpenNotify, msg);
        }
        else if (msg.Type == "圣诞活动")
        {
            // The Christmas data is handed whole to ChristmasManager; nothing from it is kept
            // here.
            Manager<ChristmasManager>.Instance.InitChristmasData(msg);
        }
        else if (msg.Type == "活动列表" && activeListInfo == null)
        {
            // Stored before the page request is sent, so the page reply that follows sees a
            // non-null list and may open ActivityPanel.
            activeListInfo = msg;
            if (OpenActivityId == -1)
            {
                // With no target, the first title's page is requested, so Titles must hold at
                // least one entry. The activity id travels in the request's Id field.
                SendActivity("活动信息", msg.KUid, msg.Titles[0].Id);
            }
            else
            {
                // Linear search of the list for the requested id.
                bool has = false;
                var titles = activeListInfo.Titles;
                for (int i = 0; i < titles.Count; i++)
                {
                    if (titles[i].Id == OpenActivityId)
                    {
                        has = true;
                        break;
                    }
                }

                if (!has)
                {
                    Manager<NotifyManager>.Instance.Tip("该活动尚未开启");
                    // Cleared so that a later OpenActivity call is handled by this branch again
                    // instead of being taken as a page.
                    activeListInfo = null;
                }
                else
                {
                    SendActivity("活动信息", msg.KUid, OpenActivityId);
                }
            }
            // Returns before the PushGiftData step, so list replies never enter it.
            return;
        }
        else
        {
            // A 兑换商品 reply matches both this condition and the next one. One exchange reply
            // therefore refreshes both shop maps and sets both activity ids.
            if (msg.Type == "巅峰争霸赛" || msg.Type == "兑换商品")
            {
                // The entries are copied into a new dictionary, so the stored map does not share
                // the message's map field.
                var skyShopInfo = new Dictionary<int, int>(msg.Shop);
                if (m_PVPSkyShopBuyInfo.ContainsKey(msg.KUid))
                {
                    m_PVPSkyShopBuyInfo[msg.KUid] = skyShopInfo;
                }
                else
                {
                    m_PVPSkyShopBuyInfo.Add(msg.KUid, skyShopInfo);
                }
                PVPSkyActivityID = msg.ActivityId;
            }

            if (msg.Type == "全民争霸赛" || msg.Type == "兑换商品")
            {
                var shopInfo = new Dictionary<int, int>(msg.Shop);
                if (m_CiviShopBuyInfo.ContainsKey(msg.KUid))
                {
                    m_CiviShopBuyInfo[msg.KUid] = shopInfo;
                }
                else
                {
                    m_CiviShopBuyInfo.Add(msg.KUid, shopInfo);
                }
                CiviActivityID = msg.ActivityId;
            }

            // Every page reply replaces the one cached for its id, whether or not a panel shows
            // it.
            ActivityDataDic[msg.ActivityId] = msg;
            ActivityPanel panel = UIManager.GetUIPanel<ActivityPanel>();
            // An open panel refreshes by event. A closed one is opened only after the list reply
            // has arrived, so a page reply on its own does not pop up the window.
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.ACTIVITY, msg);
            }
            else if (activeListInfo != null)
            {
                panel.Open(msg);
            }
        }

        //秘境信息数据
        if(msg.ActivityId > 10000 && msg.ActivityId < 20000)
        {
            // Ids from 10001 to 19999 are kept here; 10000 and 20000 are both excluded.
            if (PushGiftData.ContainsKey(msg.ActivityId))
            {
                PushGiftData[msg.ActivityId] = msg;
            }
            else
            {
                PushGiftData.Add(msg.ActivityId, msg);
            }
        }
        //排序
        PushGiftData = PushGiftData.OrderBy(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
    }
    
    /// <summary>
    /// A 获取数据 reply raises no event; every other type dispatches MONSTER_SACRIFICE.
    /// </summary>
    private void OnMonsterSacrificeCallback(byte[] data)
    {
        Proto_SC_PetSacrifice msg = NetManager.ReadMsg<Proto_SC_PetSacrifice>(data);
        if (msg.Type != "获取数据")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.MONSTER_SACRIFICE, msg);
        }
    }
    
    private void OnSuperSellCallback(byte[] data)
    {
    }

    private void OnSuperSellSingleCallback(byte[] data)
    {
    }

    private void OnFiveBlessingCallback(byte[] data)
    {
        Proto_SC_FiveCharDraw msg = NetManager.ReadMsg<Proto_SC_FiveCharDraw>(data);
        // When the account has not passed the code check, a verification prompt is shown. The
        // entered code is then sent back as a 手机验证 request for the selected player.
        if (msg.Type == "活动信息" && msg.IsCode == false)
        {
            Manager<NotifyManager>.Instance.ShowVerificationMessage(MessageCode.FKYZ, PlayerDataHolder.MainPlayerUid,
                "参与此活动前，请先进行账号验证", "温馨提示", "确 定", "取 消",
                (code) => { SendFiveBlessing("手机验证", PlayerDataHolder.SelectPlayerUid, 0, code); });
        }
        else if(msg.Type == "活动状态")
        {
            // Only the end time is passed to listeners, not the whole message.
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.FIVE_BLESSING_STATE, msg.EndTime);
        }
    }
    
    private void OnSelectBossCallback(byte[] data)
    {
        Proto_SC_SelectBossBox msg = NetManager.ReadMsg<Proto_SC_SelectBossBox>(data);
        // The flag only records that a box is waiting. Box results reach listeners through
        // WORLD_BOSS.
        if (msg.Type == "你有箱子")
        {
            isOpenWorldBossPanel = true;
        }
        else if(msg.Type == "箱子结果")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.WORLD_BOSS, msg);
        }
    }

    public void OpenWorldBOSSPanel()
    {
    }
    /// <summary>
    /// Both flash sale senders build the same message and differ only in the protocol id; index
    /// defaults to -1.
    /// </summary>
    public void SendSuperSellMsg(string type, string uid, int index = -1)
    {
        Proto_CS_FlashSale msg = new Proto_CS_FlashSale();
        msg.Type = type;
        msg.KUid = uid;
        msg.Index = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FLASHSALE_FUNC, msg);
    }
    
    public void SendSuperSellSingle(string type, string uid, int index = -1)
    {
        Proto_CS_FlashSale msg = new Proto_CS_FlashSale();
        msg.Type = type;
        msg.KUid = uid;
        msg.Index = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC, msg);
    }
    
    /// <summary>
    /// Bets are copied entry by entry into the message's map, and a null bets argument sends an
    /// empty map.
    /// </summary>
    public void SendFruityBox(string type, string uid, int coinCount = 0,int exchangeCount = 0,int exchangeId = 0,MapField<string, int> bets = null)
    {
        Proto_CS_FruityBox msg = new Proto_CS_FruityBox();
        msg.Type = type;
        msg.KUid = uid;
        msg.Coin = coinCount;
        msg.Count = exchangeCount;
        msg.Id = exchangeId;
        if (bets != null)
        {
            foreach (var item in bets)
            {
                msg.Bets.Add(item.Key, item.Value);
            }
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BOX_FRUITY, msg);
    }

    /// <summary>
    /// pointIndex goes into Index1 and petIndex into Index2, and both default to -1.
    /// </summary>
    public void SendMonsterSacrifice(string type, string uid, int pointIndex = -1, int petIndex = -1)
    {
        Proto_CS_PetSacrifice msg = new Proto_CS_PetSacrifice();
        msg.Type = type;
        msg.Index1 = pointIndex;
        msg.Index2 = petIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_SACRIFICE, msg);
    }

    public void SendDaily(string type, int id = 0)
    {
        Proto_CS_DailyExpand msg = new Proto_CS_DailyExpand();
        msg.Type = type;
        msg.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, msg);
    }

    public void OpenDaily()
    {
        // Requests the list. The reply arrives in OnDailyExpandCallback, which opens DailyPanel or
        // refreshes it.
        SendDaily("列表信息");
    }

    /// <summary>
    /// Shared sender for LSSPROTO_ACTIVITY_FUNC. The id argument fills the request's Id field and
    /// activityId fills its ActivityId. The list flow passes the chosen activity as id.
    /// </summary>
    public void SendActivity(string type, string KUid, int id = 0, int activityId = 0, string code = "", int index = 0)
    {
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.Id = id;
        msg.ActivityId = activityId;
        msg.Code = code;
        msg.Index = index;
        msg.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }
    
    //对应表中章节任务完成时会传入开启选择表格列表节点位置信息  坐标1  坐标2 看客户端如何施工
    public void SendActivityXY(string type, string kuid, int targetX,int targetY)
    {
        // ActivityId is fixed at 19 whatever the caller wants, and Id keeps its message default.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.ActivityId = 19;//用于标记需求的选择表格
        msg.KUid = kuid;
        msg.TargetX = targetX;
        msg.TargetY = targetY;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    /// <summary>
    /// 周任务
    /// </summary>
    /// <param name="type"></param>
    /// <param name="kUid"></param>
    /// <param name="id"></param>
    public void SendSevenDay(string type,string kUid,int id)
    {
        // Builds the shared activity message but sends it on the newcomer seven-day protocol
        // rather than LSSPROTO_ACTIVITY_FUNC.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.Id = id;
        msg.KUid = kUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_NEWCOMER_7DAY, msg);
    }

    public void OpenActivity(int activeId = -1)
    {
        // Stored before the list request so OnActivityCallback knows which page to request once
        // the list arrives; -1 asks for the first listed activity.
        OpenActivityId = activeId;
        SendActivity("活动列表", PlayerDataHolder.SelectPlayerUid);
    }

    public void SendOpenChest(string uid, string type, int boxId, int times)  // ActivityId:宝箱id 
{
    // The box id rides in ActivityId and the draw count in Id. Replies for boxes 8 and 9 are then
    // cached by the chest branch of OnActivityCallback.
    Proto_CS_Activity msg = new Proto_CS_Activity();
    msg.Type = type;
    msg.ActivityId = boxId;
    msg.Id = times;
    msg.KUid = uid;
    Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
}
    

    public void SendMonsterBreedMsg(string type, string uid, int itemId = -1)
    {
        Proto_CS_MonsterBreed msg = new Proto_CS_MonsterBreed();
        msg.Type = type;
        msg.KUid = uid;
        msg.ItemId = itemId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC, msg);
    }
    
    public void SendSpaceMsg(string type,string uid,int num=0)
    {
        Proto_CS_LuckyRockets msg = new Proto_CS_LuckyRockets();
        msg.Type = type;
        msg.KUid = uid;
        msg.Count = num;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LUCK_ROCKETS, msg);
    }
    
    private void OnMonsterBreedCallback(byte[] data)
    {
    }

    /// <summary>
    /// Merges a bag reply into the uid's slot map, creating the map on first use. When fullData is
    /// true and Status is 1, the map is emptied first so the reply replaces it; otherwise entries
    /// are patched. A slot with a null item that exists locally is removed, and any other slot is
    /// overwritten. Example: the map {1:A, 2:B} plus the slots (2, null) and (3, C) gives {1:A,
    /// 3:C}.
    /// </summary>
    private void RefreshChestBagData(Dictionary<string, Dictionary<int, Proto_ItemData>> dict, Proto_SC_Activity info, bool fullData)
    {
            Dictionary<int, Proto_ItemData> data;
            if (dict.ContainsKey(info.KUid))
            {
                data = dict[info.KUid];
                if (info.Status == 1)
                {
                    if (fullData)
                    {
                        data.Clear();
                    }
                }
            }
            else
            {
                data = new Dictionary<int, Proto_ItemData>();
                dict.Add(info.KUid, data);
            }
            for (int i = 0; i < info.BagInfo.Count; i++)
            {
                var item = info.BagInfo[i];
                if (item.Item == null && data.ContainsKey(item.Index))
                {
                    data.Remove(item.Index);
                }
                else
                {
                    data[item.Index] = item.Item;
                }
            }
    }

    public void ChestMultiTakeOut(string KUid, int activityId, List<int> indexList)
    {
        // All indexes go in one request. The reply, of type 批量取出, is merged by the chest branch of
        // OnActivityCallback.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.KUid = KUid;
        msg.ActivityId = activityId;
        msg.Type = "批量取出";

        for (int i = 0; i < indexList.Count; i++)
        {
            msg.BoxIndexs.Add(indexList[i]);
        }

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    public void ChestTakeOut(string KUid, int activityId,int index)  // ActivityId:水晶宝箱:8 发光宝箱9
    {
        // Single-slot form of ChestMultiTakeOut: the same request type with one index.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.KUid = KUid;
        msg.ActivityId = activityId;
        msg.Type = "批量取出";
        msg.BoxIndexs.Add(index);
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    #region 惊喜宝箱

    /// <summary>
    /// 开启宝箱
    /// </summary>
    public void SendLayerBox(string kuid, int single)
    {
        Proto_CS_LayerBox msg = new Proto_CS_LayerBox();
        msg.Type = "开启宝匣";
        msg.Single = single;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LAYERBOX_FUNC, msg);
    }
    #endregion

    #region  复活节

    public void SendEasterEgg(string kuid, string type, int index, int nums)
    {
        Proto_CS_EasterEgg msg = new Proto_CS_EasterEgg();
        msg.Type = type;
        msg.Index = index;
        msg.Nums = nums;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_EASTEREGG_FUNC, msg);
    }
    #endregion
    
    public void SendWorldBoss(int index)
    {
        // Sends no KUid. The result returns through OnSelectBossCallback as 箱子结果.
        Proto_CS_SelectBossBox msg = new Proto_CS_SelectBossBox();
        msg.Type = "选择宝箱";
        msg.Index = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX, msg);
    }

    public void SendPVPSkyLadder(string type, int activityId, string kuid, string teamName = "", int num = 0, int id = 0)
    {
        // id goes to Shopid and num to PVPShopNum. When the reply's type is 巅峰争霸赛 or 兑换商品, it
        // updates the shop maps in OnActivityCallback.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.ActivityId = activityId;
        msg.TeamName = teamName;
        msg.Shopid = id;
        msg.PVPShopNum = num;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }


    /// <summary>
    /// Sends only the type, activity and uid; wishes and exchanges use the two senders below.
    /// </summary>
    public void SendTreasureHunt(string type, int activityId, string kuid)
    {
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.ActivityId = activityId;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    public void SendTreasureHuntWish(string type, int activityId, string kuid, int wishId)
    {
        // The wish id travels in Id, the same field SendTreasureHuntExchage uses for its exchange
        // id. The two messages differ only in the type string the caller passes.
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.ActivityId = activityId;
        msg.KUid = kuid;
        msg.Id = wishId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    public void SendTreasureHuntExchage(string type, int activityId, string kuid, int exchangeId)
    {
        Proto_CS_Activity msg = new Proto_CS_Activity();
        msg.Type = type;
        msg.ActivityId = activityId;
        msg.KUid = kuid;
        msg.Id = exchangeId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, msg);
    }

    public void SendFiveBlessing(string type, string uid,int wishId = 0,string code = "")
    {
        // OnFiveBlessingCallback uses the code argument to send the verification code after the
        // prompt.
        Proto_CS_FiveCharDraw msg = new Proto_CS_FiveCharDraw();
        msg.Type = type;
        msg.Id = wishId;
        msg.Code = code;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC, msg);
    }


    private void OnMagicalRuinsCallback(byte[] data)
    {
        // Only the time field is dispatched; other reply types are ignored.
        Proto_SC_LegacyOfTheLost msg = NetManager.ReadMsg<Proto_SC_LegacyOfTheLost>(data);
        if (msg.Type == "活动时间")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.MagicalRuinsTime, msg.Time);
        }
    }
    
    //空中烟火
    private void OnSpaceCallback(byte[] data)
    {
    }

    public void SendMagicalRuins(string kuid, string type, int minRank = 0,int maxRank = 0)
    {
        Proto_CS_LegacyOfTheLost msg = new Proto_CS_LegacyOfTheLost();
        msg.Type = type;
        msg.MinRank = minRank;
        msg.MaxRank = maxRank;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LEGACYOFTHELOST, msg);
    }

    private void OnDailyTaskCallback(byte[] data)
    {
        // Type 0 replaces the uid's cached reply. Type 1 patches the points, the award flag and
        // the matching tasks, and type 2 patches only the award flag. An open
        // DailyActivityTaskPanel then receives the merged data. Example: with cached tasks 1, 2
        // and 3, a type 1 reply carrying task 2 replaces only that entry, and a reply task whose
        // id is not cached is dropped.
        var msg = NetManager.ReadMsg<Proto_SC_DailyActivityEx>(data);
        var taskData = GetDailyTashData(msg.KUid);
        if (msg.Type == 0)
        {
            m_DailyTaskDatas[msg.KUid] = msg;
            taskData = msg;
        }
        else if (msg.Type == 1)
        {
            taskData.AwardFlag = msg.AwardFlag;
            taskData.DayActivePoint = msg.DayActivePoint;
            taskData.WeekActivePoint = msg.WeekActivePoint;
            if (taskData.TaskInfo != null)
            {
                for (int i = 0; i < msg.TaskInfo.Count; i++)
                {
                    Proto_DailyTaskInfo info = msg.TaskInfo[i];
                    for (int j = 0; j < taskData.TaskInfo.Count; j++)
                    {
                        if (taskData.TaskInfo[j].Id == info.Id)
                        {
                            taskData.TaskInfo[j] = info;
                            break;
                        }
                    }
                }
            }
        }else if (msg.Type == 2)
        {
            taskData.AwardFlag = msg.AwardFlag;
        }

        DailyActivityTaskPanel panel = UIManager.GetUIPanel<DailyActivityTaskPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            // The event carries the merged cached object, not the raw reply, so listeners see
            // complete data even after a partial update.
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.DailyActivityTask, taskData);
        }
    }
    
    /// <summary>
    /// 获取每日活动任务数据
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public Proto_SC_DailyActivityEx GetDailyTashData(string uid)
    {
        // Creates and stores an empty reply for an unknown uid, so callers get a non-null object
        // to patch.
        if (!m_DailyTaskDatas.ContainsKey(uid))
        {
            m_DailyTaskDatas[uid] = new Proto_SC_DailyActivityEx();
        }

        return m_DailyTaskDatas[uid];
    }

    /// <summary>
    /// 发送活动日常任务相关协议
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="awardId"></param>
    public void SendDailyTaskMsg(string uid, int awardId)
    {
        Proto_CS_DailyActivityEx msg = new Proto_CS_DailyActivityEx();
        msg.AwardId = awardId;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, msg);
    }

    /// <summary>
    /// 接收神秘盲盒活动协议
    /// </summary>
    /// <param name="data"></param>
    private void OnBlindboxDrawCallback(byte[] data)
    {
        // Data and draw-start replies go to the draw panel. The three warehouse types below keep
        // BlindboxChestDataDic current, and each fires the warehouse refresh event with the uid as
        // payload.
        var msg = NetManager.ReadMsg<Proto_SC_BlindBox>(data);
        BlindboxDrawPanel panel = UIManager.GetUIPanel<BlindboxDrawPanel>();
        if (msg.Type == "获取数据" || msg.Type == "开始抽奖")
        {
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw, msg);
            }
            else
            {
                panel.Open(msg);
            }
        }
        else if (msg.Type == "卡仓数据")
        {
            Dictionary<int, Proto_ItemData> warehouse = new Dictionary<int, Proto_ItemData>();
            // 保存分页数据
            List<Proto_BlindBoxBag> tmp = new List<Proto_BlindBoxBag>(msg.BagInfo);
            // The new page list replaces any earlier list for the same page number.
            if (m_pageBlindboxInfo.ContainsKey(msg.KUid))
            {
                if (m_pageBlindboxInfo[msg.KUid].ContainsKey(msg.Page))
                {
                    m_pageBlindboxInfo[msg.KUid][msg.Page] = tmp;
                }
                else
                {
                    m_pageBlindboxInfo[msg.KUid].Add(msg.Page, tmp);
                }
            }
            else
            {
                Dictionary<int, List<Proto_BlindBoxBag>> tmp2 = new Dictionary<int, List<Proto_BlindBoxBag>>(){{msg.Page, tmp}};
                m_pageBlindboxInfo.Add(msg.KUid, tmp2);
            }
            
            // 更新仓库数据
            foreach (var page in m_pageBlindboxInfo[msg.KUid])
            {
                // The warehouse is rebuilt from every stored page, not just the new one. Slot
                // indexes must be unique across pages, because Add throws on a repeat.
                foreach (var item in page.Value)
                {
                    warehouse.Add(item.Index, item.Item);
                }
            }
            
            if (BlindboxChestDataDic.ContainsKey(msg.KUid))
            {
                BlindboxChestDataDic[msg.KUid] = warehouse;
            }
            else
            {
                BlindboxChestDataDic.Add(msg.KUid, warehouse);
            }
            
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, msg.KUid);
        }
        else if (msg.Type == "盲盒抽奖结果")
        {
            // Drawn slots are upserted. With no warehouse cached for the uid nothing is stored,
            // yet the event still fires.
            if (BlindboxChestDataDic.TryGetValue(msg.KUid, out Dictionary<int, Proto_ItemData> warehouse))
            {
                foreach (var item in msg.BagInfo)
                {
                    if (warehouse.ContainsKey(item.Index))
                    {
                        warehouse[item.Index] = item.Item;
                    }
                    else
                    {
                        warehouse.Add(item.Index, item.Item);
                    }
                }

                BlindboxChestDataDic[msg.KUid] = warehouse;
            }
            
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, msg.KUid);
        }
        else if (msg.Type == "批量取出")
        {
            // Each listed slot is removed; a slot that is already gone is ignored by Remove.
            if (BlindboxChestDataDic.TryGetValue(msg.KUid, out Dictionary<int, Proto_ItemData> warehouse))
            {
                foreach (var item in msg.BagInfo)
                {
                    warehouse.Remove(item.Index);
                }

                BlindboxChestDataDic[msg.KUid] = warehouse;
            }
            
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, msg.KUid);
        }
    }

    /// <summary>
    ///  协议发送接口
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    /// <param name="ints"></param>
    public void SendBlindboxDraw(string type, string uid, List<int> ints, List<int> boxIndexs = null)
    {
        // ints fill ClientIndice and boxIndexs fill BoxIndexs, each kept in order; a null list
        // adds nothing.
        Proto_CS_BlindBox msg = new Proto_CS_BlindBox();
        msg.Type = type;
        msg.KUid = uid;
        if (ints != null)
        {
            for (int i = 0; i < ints.Count; i++)
            {
                msg.ClientIndice.Add(ints[i]);
            }
        }

        if (boxIndexs != null)
        {
            for (int i = 0; i < boxIndexs.Count; i++)
            {
                msg.BoxIndexs.Add(boxIndexs[i]);
            }
        }

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, msg);
    }

    /// <summary>
    /// Types 1 and 2 offer a destination or the month card purchase, and type 3 offers only the
    /// purchase; other types show nothing. The callback runs after whichever choice is taken.
    /// </summary>
    public void ShowActiveMonthCard(int type, string msg, Action gotoSourceCallback)
    {
        if (type == 1)
        {
            Manager<NotifyManager>.Instance.ShowTowChoicePanel("前往银行", "开通月卡",msg,
                () =>
                {
                    Manager<ItemManager>.Instance.GoToSource(177);
                    gotoSourceCallback?.Invoke();
                }, () =>
                {
                    GotoBuyMonthCard();
                    gotoSourceCallback?.Invoke();
                });
        }else if (type == 2)
        {
            Manager<NotifyManager>.Instance.ShowTowChoicePanel("前往旅馆", "开通月卡",msg,
                () =>
                {
                    Manager<ItemManager>.Instance.GoToSource(176);
                    gotoSourceCallback?.Invoke();
                }, () =>
                {
                    GotoBuyMonthCard();
                    gotoSourceCallback?.Invoke();
                });
        }else if (type == 3)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox(msg, "", () =>
            {
                GotoBuyMonthCard();
                gotoSourceCallback?.Invoke();
            },"开 通");
        }
    }

    public void GotoBuyMonthCard()
    {
        // The config's OpenCost value is used as an item id, and that item's default source is
        // opened.
        int bankAvcVipItemId = ConfigManager.Instance.GetTbAdvVipCardConfig().OpenCost;
        Manager<ItemManager>.Instance.GotoItemDefaultSource(bankAvcVipItemId);
    }

    /// <summary>
    /// 接收战令冒险活动协议
    /// </summary>
    /// <param name="data"></param>
    private void OnAdventurerCallback(byte[] data)
    {
        // A 战令冒险 reply replaces AdventurerData. A closed panel opens only when TopPanel is set;
        // otherwise the data is just cached. The claim and experience replies patch the cached
        // data, so a 战令冒险 reply must have arrived first.
        var msg = NetManager.ReadMsg<Proto_SC_BattlePassAdventure>(data);
        if (msg.Type == "战令冒险")
        {
            AdventurerData = msg;

            AdventurerPanel panel = UIManager.GetUIPanel<AdventurerPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                if (!msg.TopPanel)
                {
                    return;
                }
                panel.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.Adventurer, msg);
            }
            // Returns so the full reply is not dispatched a second time below.
            return;
        }
        else if (msg.Type == "领取奖励")
        {
            // The claimed maps are cleared and refilled, so they mirror the reply's maps exactly.
            AdventurerData.GetsFree.Clear();
            AdventurerData.GetsBuys.Clear();
            
            foreach (var item in msg.GetsFree)
            {
                AdventurerData.GetsFree.Add(item.Key, item.Value);
            }

            foreach (var item in msg.GetsBuys)
            {
                AdventurerData.GetsBuys.Add(item.Key, item.Value);
            }
        }else if (msg.Type == "领取经验")
        {
            AdventurerData.Level = msg.Level;
            AdventurerData.Exp = msg.Exp;
            AdventurerData.Tgstatus.Clear();
            foreach (var item in msg.Tgstatus)
            {
                AdventurerData.Tgstatus.Add(item.Key, item.Value);
            }
        }
        // Claim, experience and any other reply type reach listeners here as the raw message.
        OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.Adventurer, msg);
    }

    /// <summary>
    /// 检查战令冒险红点
    /// </summary>
    /// <returns></returns>
    public bool CheckAdventurerHint()
    {
        //判断是否有已经完成的任务或等级
        if (!AdventurerData.AdvBuy)
        {
            // Reports a hint when an unclaimed level reward or a finished but unclaimed task
            // exists. Claims are counted against Level: with Level 5 and 3 free claims, the free
            // track still has rewards left. The paid track is checked only after purchase.
            if (AdventurerData.GetsFree.Count < AdventurerData.Level)
            {
                return true;
            }
        }
        else 
        {
            if (AdventurerData.GetsFree.Count < AdventurerData.Level || AdventurerData.GetsBuys.Count < AdventurerData.Level)
            {
                return true;
            }
        }

        var list = ConfigManager.Instance.GetTbZLAdventrueTaskConfig().DataList;
        for (int i = 0; i < list.Count; i++)
        {
            ZLAdventrueTaskConfig config = list[i];
            // Tasks with a status entry are skipped. A missing progress entry counts as 0, so a
            // task with NeedNum 0 counts as finished.
            if (AdventurerData.Tgstatus.ContainsKey(config.Id))
            {
                continue;
            }
            int progress = AdventurerData.Tprogres.ContainsKey(config.Id)
                ? AdventurerData.Tprogres[config.Id]
                : 0;
            
            // Reaching NeedNum exactly counts as finished.
            if (progress >= config.NeedNum)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// 发送战令冒险活动协议
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    /// <param name="index"></param>
    public void SendAdventurerMsg(string type, string uid, int index = 0, string pageType = "")
    {
        Proto_CS_BattlePassAdventure msg = new Proto_CS_BattlePassAdventure();
        msg.Type = type;
        msg.KUid = uid;
        msg.Id = index;
        msg.PageType = pageType;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_PASS_ADVENTURE, msg);
    }

    /// <summary>
    /// 接收幸运水晶活动协议
    /// </summary>
    /// <param name="data"></param>
    private void OnLuckCrystalCallback(byte[] data)
    {
        // A draw reply only refreshes an already open panel, while the warehouse reply opens its
        // panel or refreshes it. Other types are ignored.
        var msg = NetManager.ReadMsg<Proto_SC_CrystalHouse>(data);
        if (msg.Type == "抽奖")
        {
            LuckCrystalPanel panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.Luck_Crystal, msg);
            }
            return;
        }
        
        if (msg.Type == "仓库信息")
        {
            var whPanel = UIManager.GetUIPanel<LuckCrystalWarehousePanel>();
            if (whPanel.eUIState != EUIState.Open)
            {
                whPanel.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.Luck_Crystal_WareHouse, msg);
            }
        }
    }

    /// <summary>
    /// 发送幸运水晶活动协议
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    /// <param name="times"></param>
    /// <param name="whTakeOutList"></param>
    public void SendLuckCrystalMsg(string type, string uid, int times = 0, List<int> whTakeOutList = null)
    {
        Proto_CS_CrystalHouse msg = new Proto_CS_CrystalHouse();
        msg.Type = type;
        msg.Times = times;
        if (whTakeOutList != null)
        {
            msg.StoreIndexs.AddRange(whTakeOutList);
        }
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC, msg);
    }

    private void OnMonthCardCallback(byte[] data)
    {
        // Any type other than 更新权益状态 reopens the settings panel. Closing it first means the panel
        // is opened afresh with the new message even when it is showing.
        Proto_SC_MonthCard msg = NetManager.ReadMsg<Proto_SC_MonthCard>(data);
        if (msg.Type == "更新权益状态")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.MonthCardMsg, msg);
        }
        else
        {
            MonthCardSettingPanel panel = UIManager.GetUIPanel<MonthCardSettingPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.Close();
            }

            panel.Open(msg);
        }
    }

    /// <summary>
    /// 月卡
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    /// <param name="status"></param>
    public void SendMonthCardStatus(string type, string uid, List<bool> status = null)
    {
        Proto_CS_MonthCard msg = new Proto_CS_MonthCard();
        msg.Type = type;
        if (status != null)
        {
            msg.TotalStatus.AddRange(status);
        }
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC, msg);
    }

    /// <summary>
    /// Sends a message the caller built itself, for fields SendMonthCardStatus does not set.
    /// </summary>
    public void SendMonthCardMsg(Proto_CS_MonthCard info)
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC, info);
    }

    /// <summary>
    /// 接收地鼠寻宝活动协议
    /// </summary>
    /// <param name="data"></param>
    private void OnDiglettLotteryCallback(byte[] data)
    {
        // Only a 同步数据 reply with a closed panel opens the panel, and in that case no event is
        // sent. Every other case dispatches DiglettLottery.
        var msg = NetManager.ReadMsg<Proto_SC_EarthMouseLottery>(data);
        bool dispatch = true;
        if (msg.Type == "同步数据")
        {
            DiglettLotteryPanel panel = UIManager.GetUIPanel<DiglettLotteryPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(msg);
                dispatch = false;
            }
        }

        if (dispatch)
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.DiglettLottery, msg);
        }
    }

    /// <summary>
    /// 发送地鼠寻宝活动协议
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    public void SendDiglettLotteryMsg(string type, string uid)
    {
        Proto_CS_EarthMouseLottery msg = new Proto_CS_EarthMouseLottery();
        msg.Type = type;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_EARCH_MOUSE_LOTTERY_FUNC, msg);
    }

    private void OnBraveTrialCallback(byte[] data)
    {
        // Entry visibility reaches listeners as a bool; other reply types are ignored.
        Proto_SC_HeroTrials msg = NetManager.ReadMsg<Proto_SC_HeroTrials>(data);
        if (msg.Type == "显示入口")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BraveTrial, true);
        }else if (msg.Type == "隐藏入口")
        {
            OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BraveTrial, false);
        }
    }

    /// <summary>
    /// team goes in Team and bossIndex in BossIndex. The handler above reacts only to the entry
    /// show and hide types.
    /// </summary>
    public void SendBraveTrialMsg(string type, int team, int bossIndex, string uid)
    {
        Proto_CS_HeroTrials msg = new Proto_CS_HeroTrials();
        msg.Type = type;
        msg.Team = team;
        msg.BossIndex = bossIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_HERO_TRIALS_FUNC, msg);
    }
}
