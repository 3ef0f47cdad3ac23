/*
 * Sends the client's crafting, gem, repair, jewelry merge, power-up, dismantle, rune, suit and
 * tier-up requests to the server, and passes each reply on to listening screens through OnEvent,
 * tagged with a MAKE_TYPE_EVENT. OnInit creates the events, registers one NetManager handler for
 * each of ten protocols, and builds lookup tables from the config tables. OnDestroy unregisters
 * the same ten protocols and tears the events down, so a handler added in one must be removed in
 * the other. Each Send method fills a protocol message and sends it; the matching On...Callback
 * decodes the reply and usually dispatches it. The recipe and repair replies can open a panel
 * instead. The bag flags and targetPage are shared state, read when a request is built or when a
 * reply arrives.
 */
using System.Collections.Generic;
using System.Linq;
using cfg;
using cfg.Item;
using cfg.Other;

public class MakeManager : Manager<MakeManager>
{
    /// <summary>
    /// Carries each decoded reply to its listeners, tagged by MAKE_TYPE_EVENT; it is null before
    /// OnInit and after OnDestroy.
    /// </summary>
    public MEvent<MAKE_TYPE_EVENT, object> OnEvent;
    /// <summary>
    /// Maps a gem family id to a second map, which gives each gem id in that family its 1-based
    /// level; InitAllGemId fills it.
    /// </summary>
    public Dictionary<int, Dictionary<int, int>> mAllGemId;

    /// <summary>
    /// Recipe rows with Skillid of 214 or lower, grouped by TypeLv; Open reads the first row under
    /// key 1, so the table needs such a row.
    /// </summary>
    public Dictionary<int, List<RecipeInfoDescConfig>> EquipConfig;

    /// <summary>
    /// Recipe rows with Skillid above 214, grouped by TypeLv in the same way; Open reads the first
    /// row under key 1.
    /// </summary>
    public Dictionary<int, List<RecipeInfoDescConfig>> MedicineConfig;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<MAKE_TYPE_EVENT, object>.Create();
        // Every handler registered here is unregistered in OnDestroy; keep the two lists in step.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_RECIPE_FUNC, OnRecipeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PRODUCTION_FUNC, OnProductionCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_GEM_FUNCTION, OnGemStoneCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, OnRepaireCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_JEWELRY_MERGE_FUNC, OnJewelryMergeCallback);
        OnRunestoneEvent = MEvent<MAKE_RUNESTONE_TYPE_EVENT, int>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ITEM_LEVELUP_FUNC, OnIntensifyCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DISMANTLE_EQUIPMENT_FUNC, OnDismantleCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_RUNE_REMAKE_FUNC, OnRuneReMakeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SUIT_EQUIP_FUNC, OnSuitEquipCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC, OnTierUpCallback);

        // Open indexes EquipConfig and MedicineConfig, so MakeDataInit must run before any Open
        // call.
        InitAllGemId();
        MakeDataInit();
    }

    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_RECIPE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PRODUCTION_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_GEM_FUNCTION);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_JEWELRY_MERGE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_LEVELUP_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DISMANTLE_EQUIPMENT_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_RUNE_REMAKE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SUIT_EQUIP_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC);
        // The handlers are removed above first, so no later reply can dispatch into an event that
        // is already destroyed.
        OnRunestoneEvent.Destroy();
        OnRunestoneEvent = null;

        OnEvent.Destroy();
        OnEvent = null;
        mAllGemId.Clear();
        mAllGemId = null;
    }

    private void OnRecipeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Recipe>(data);

        var panel = UIManager.GetUIPanel<makePanel>();
        // While the make panel is opening, the reply goes to listeners as a RECIPE event and
        // nothing else happens.
        if (panel.eUIState == EUIState.Opening)
        {
            OnEvent.Dispatch(MAKE_TYPE_EVENT.RECIPE, msg);
            return;
        }
        // Otherwise only a reply whose Type is "发送制造数据" opens the panel, on the page stored by the
        // last Open call; other reply types are dropped.
        if (msg.Type == "发送制造数据")
        {
            panel.Open(targetPage, 0, msg);
        }
    }

    private void OnProductionCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Production>(data);
        
        OnEvent.Dispatch(MAKE_TYPE_EVENT.PRODUCTION, msg);
    }

    /// <summary>
    /// The page last asked for by Open; OnRecipeCallback reads it to open the panel once the recipe
    /// data arrives.
    /// </summary>
    private int targetPage;

    //0装备1药品
    public void Open(int targetpage = 0, int targetItemId = -1)
    {
        targetPage = targetpage;
        // Page 2 opens the panel at once with the item id. Pages 0 and 1 request recipe data
        // first, and the panel opens in OnRecipeCallback. Any other value only stores the page.
        if (targetpage == 2)
        {
            UIManager.GetUIPanel<makePanel>().Open(targetpage, targetItemId);
        }
        else if (targetpage == 0)
        {
            // The request names the first equipment recipe under TypeLv 1; the indexing throws if
            // key 1 is missing or its list is empty.
            SendRecipe("获取数据", PlayerDataHolder.SelectPlayerUid, EquipConfig[1][0].Id);
        }
        else if (targetpage == 1)
        {
            SendRecipe("获取数据", PlayerDataHolder.SelectPlayerUid, MedicineConfig[1][0].Id);
        }
    }

    public void SendRecipe(string type, string KUid, int id = 0, int haveitemindex = -1, int num = 0)
    {
        var msg = new Proto_CS_Recipe();
        msg.Type = type;
        msg.Id = id;
        msg.Haveitemindex = haveitemindex;
        msg.Num = num;
        // Each flag maps true to 0 and false to 1, so with both flags at their default of true the
        // message carries ItemCostType 0 and MakeStoreType 0.
        msg.ItemCostType = IsUseBag ? 0 : 1;
        msg.MakeStoreType = IsPutInBag ? 0 : 1;
        msg.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RECIPE_FUNC, msg);
    }
    
    public void SendProduction(string type, string KUid, int haveitemindex = -1, int haveitemindex2 = -1, int haveitemindex3 = -1, int flg = 0)
    {
        // Any item slot the caller leaves out is sent as its default of -1.
        var msg = new Proto_CS_Production();
        msg.Type = type;
        msg.Haveitemindex = haveitemindex;
        msg.Haveitemindex2 = haveitemindex2;
        msg.Haveitemindex3 = haveitemindex3;
        msg.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PRODUCTION_FUNC, msg);
    }

    //修理
    public void SendRepair(string type, string uid, int index = -1)
    {
        var msg = new Proto_CS_DurRepaire();
        msg.Type = type;
        msg.Gird = index;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, msg);
    }

    private void OnRepaireCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_DurRepaire>(data);
        var panel = UIManager.GetUIPanel<RepairNoticePanel>();
        // The repair notice opens only when it is not already opening; a reply that arrives while
        // it is opening is dropped.
        if (panel.eUIState != EUIState.Opening)
        {
            panel.Open(msg);
        }
    }
    
    //gemstone
    public bool IsPutInBag = true;
    /// <summary>
    /// IsPutInBag sets MakeStoreType and IsUseBag sets ItemCostType in SendRecipe.
    /// </summary>
    public bool IsUseBag = true;
    public bool IsNoticeThisTime = true;

    private void InitAllGemId()
    {
        List<GemLvIdsConfig> list = ConfigManager.Instance.GetTbGemLvIdsConfig().DataList;
        // A second call reuses and clears the existing map, so a rebuild keeps no stale families.
        if (mAllGemId == null)
            mAllGemId = new Dictionary<int, Dictionary<int, int>>();
        else
            mAllGemId.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GemLvIdsConfig gemStoneCfg = list[i];
            Dictionary<int, int> lv;
            // Rows that share an Id merge into one family map.
            if (!mAllGemId.ContainsKey(gemStoneCfg.Id))
            {
                lv = new Dictionary<int, int>();
                mAllGemId[gemStoneCfg.Id] = lv;
            }
            else
            {
                lv = mAllGemId[gemStoneCfg.Id];
            }

            List<int> ids = gemStoneCfg.Lvids;
            for (int j = 0; j < ids.Count; j++)
            {
                // The level is the 1-based position in Lvids: Lvids [501, 502, 503] gives {501:1,
                // 502:2, 503:3}. If a gem id appears again later, it keeps its first level.
                if (!lv.ContainsKey(ids[j]))
                {
                    lv.Add(ids[j], j + 1);
                }
            }
        }
    }

    /// <summary>
    /// 得到所有形态的宝石Id
    /// </summary>
    public Dictionary<int, int> GetGemStoneDataById(int id)
    {
        Dictionary<int, int> dicGemId;
        // Returns the very dictionary held in mAllGemId, so a caller that changes it changes the
        // shared table.
        if (mAllGemId.ContainsKey(id))
        {
            dicGemId = mAllGemId[id];
        }
        else
        {
            // An unknown id gets a new empty map instead of null; that map is not stored.
            dicGemId = new Dictionary<int, int>();
        }

        return dicGemId;
    }

    private void OnGemStoneCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_GemFunction>(data);
        // Only replies typed "宝石更新" reach listeners; every other gem reply type is dropped.
        if (msg.Type == "宝石更新")
        {
            OnEvent.Dispatch(MAKE_TYPE_EVENT.GEMSTONE, msg);
        }
    }

    /// <summary>
    /// 宝石发送消息
    /// </summary>
    /// <param name="type">子功能类型</param>
    /// <param name="uid">装备当前uid</param>
    /// <param name="gemId">宝石当前id</param>
    public void SendGemMessage(string type, int gemId, string uid)
    {
        var msg = new Proto_CS_GemFunction();
        msg.Type = type;
        msg.KUid = uid;
        msg.Id = gemId;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_GEM_FUNCTION, msg);
    }

    private void MakeDataInit()
    {
        List<RecipeInfoDescConfig> list = ConfigManager.Instance.GetTbRecipeInfoDescConfig().DataList;
        EquipConfig = new Dictionary<int, List<RecipeInfoDescConfig>>();
        MedicineConfig = new Dictionary<int, List<RecipeInfoDescConfig>>();
        foreach (var item in list)
        {
            // Skillid 214 and lower counts as equipment and higher as medicine; each TypeLv list
            // keeps the table's row order.
            if (item.Skillid <= 214)
            {
                if (EquipConfig.ContainsKey(item.TypeLv))
                {
                    EquipConfig[item.TypeLv].Add(item);
                }
                else
                {
                    List<RecipeInfoDescConfig> list1 = new List<RecipeInfoDescConfig>();
                    list1.Add(item);
                    EquipConfig.Add(item.TypeLv, list1);
                }
            }
            else
            {
                if (MedicineConfig.ContainsKey(item.TypeLv))
                {
                    MedicineConfig[item.TypeLv].Add(item);
                }
                else
                {
                    List<RecipeInfoDescConfig> list2 = new List<RecipeInfoDescConfig>();
                    list2.Add(item);
                    MedicineConfig.Add(item.TypeLv, list2);
                }
            }
        }
    }

    /// <summary>
    /// 飾品精造
    /// </summary>
    public void SendJewelryMergeMsg(string type, string uid, int id)
    {
        var msg = new Proto_CS_JewelryMerge();
        msg.Type = type;
        msg.Id = id;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_JEWELRY_MERGE_FUNC, msg);
    }

    /// <summary>
    /// 飾品精造回掉
    /// </summary>
    private void OnJewelryMergeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_JewelryMerge>(data);
        OnEvent.Dispatch(MAKE_TYPE_EVENT.JEWELRY_MERGE, msg);
    }

    /// <summary>
    /// The rune templates' buttons (Com_RunestoneTemplate) tell the runestone screen which of its
    /// rows they lock, unlock or refresh.
    /// </summary>
    public MEvent<MAKE_RUNESTONE_TYPE_EVENT, int> OnRunestoneEvent;

    /// <summary>
    /// Built once, on first read, and then kept; ToDictionary throws if one equipment id has two
    /// rows with the same Level.
    /// </summary>
    private Dictionary<int, Dictionary<int, EquipPowerUpConfig>> equipLevelUpData;
    /// <summary> The power-up rows by equipment id, then by power-up level. </summary>
    public Dictionary<int, Dictionary<int, EquipPowerUpConfig>> EquipLevelUpData =>
        equipLevelUpData ??= ConfigManager.Instance.GetTbEquipPowerUpConfig().DataList.GroupBy(c => c.ItemId).ToDictionary(g => g.Key, g => g.ToDictionary(c => c.Level));

    /// <summary>
    /// Built once, on first read; GroupBy keeps the table's row order inside each group.
    /// </summary>
    private Dictionary<int, List<EquipTierUpConfig>> equipTierUpData;
    /// <summary> The tier-up rows by their group (TbEquipGroupTierUpConfig), in table order. </summary>
    public Dictionary<int, List<EquipTierUpConfig>> EquipTierUpData =>
        equipTierUpData ??= ConfigManager.Instance.GetTbEquipTierUpConfig().DataList.GroupBy(c => c.GroupId).ToDictionary(g => g.Key, g => g.ToList());

    /// <summary> The suits that a piece of equipment can be bound to. </summary>
    public List<EquipSuitConfig> equipSuitConfigs => ConfigManager.Instance.GetTbEquipSuitConfig().DataList;

    /// <summary>
    /// 装备强化: ticket 1 is the advanced power-up, 0 the normal one.
    /// </summary>
    public void SendIntensifyEquipment(string uid, string type, int index, int ticket)
    {
        var msg = new Proto_CS_ItemLevelUp();
        msg.Type = type;
        msg.Haveitemindex = index;
        msg.Ticket = ticket;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_LEVELUP_FUNC, msg);
    }

    private void OnIntensifyCallback(byte[] data)
    {
        // Decodes and dispatches in one step; this handler and the other handlers below it forward
        // every reply without checking its Type.
        OnEvent.Dispatch(MAKE_TYPE_EVENT.Intensify, NetManager.ReadMsg<Proto_SC_ItemLevelUp>(data));
    }

    /// <summary>
    /// 装备分解
    /// </summary>
    public void SendDismantleEquipment(string uid, string type, int index)
    {
        var msg = new Proto_CS_DismantleEquipment();
        msg.Type = type;
        msg.Haveitemindex = index;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DISMANTLE_EQUIPMENT_FUNC, msg);
    }

    private void OnDismantleCallback(byte[] data)
    {
        OnEvent.Dispatch(MAKE_TYPE_EVENT.DISMANTLE, NetManager.ReadMsg<Proto_SC_DismantleEquipment>(data));
    }

    /// <summary>
    /// 符文石: type is the operation (镶嵌, 重组, 固源, 涤尘, 升阶), equipIndex the equipment an inlay
    /// goes into, runeIndex the rune stone's slot and attrIndex the rune row that 固源 or 涤尘 keeps.
    /// </summary>
    public void SendRuneReMake(string uid, string type, int equipIndex, int runeIndex, int attrIndex)
    {
        var msg = new Proto_CS_RuneReMake();
        msg.Type = type;
        msg.Equipindex = equipIndex;
        // The rune stone's slot goes in Haveitemindex, the field the other requests use for an
        // item slot.
        msg.Haveitemindex = runeIndex;
        msg.Attrindex = attrIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RUNE_REMAKE_FUNC, msg);
    }

    private void OnRuneReMakeCallback(byte[] data)
    {
        OnEvent.Dispatch(MAKE_TYPE_EVENT.RunestoneSuccessful, NetManager.ReadMsg<Proto_SC_RuneReMake>(data));
    }

    /// <summary>
    /// 激活套装: binds the equipment in slot index to the suit suitId.
    /// </summary>
    public void SendSuitEquip(string uid, string type, int index, int suitId)
    {
        var msg = new Proto_CS_SuitEquip();
        msg.Type = type;
        msg.Haveitemindex = index;
        msg.Id = suitId;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SUIT_EQUIP_FUNC, msg);
    }

    private void OnSuitEquipCallback(byte[] data)
    {
        OnEvent.Dispatch(MAKE_TYPE_EVENT.Suit, NetManager.ReadMsg<Proto_SC_SuitEquip>(data));
    }

    /// <summary>
    /// 装备升阶: id is the tier-up row's equipment, grid the slot of the piece that goes up.
    /// </summary>
    public void SendTierUp(string uid, string type, int id, int grid)
    {
        var msg = new Proto_CS_EquipTierUp();
        msg.Type = type;
        msg.Id = id;
        msg.Grid = grid;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC, msg);
    }

    private void OnTierUpCallback(byte[] data)
    {
        OnEvent.Dispatch(MAKE_TYPE_EVENT.TierUpSuccessful, NetManager.ReadMsg<Proto_SC_EquipTierUp>(data));
    }
}
