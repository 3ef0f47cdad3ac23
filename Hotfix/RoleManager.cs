/*
 * Keeps the client's view of the player's characters in step with the server. OnInit registers one
 * callback per protocol id with NetManager. Each callback decodes its byte payload with
 * NetManager.ReadMsg, writes the values into PlayerDataHolder or into this manager's own per-uid
 * caches, and then either opens a panel or dispatches a ROLE_TYPE_EVENT through OnEvent so that an
 * open panel can refresh. The public Send methods build a request proto and send it under a
 * protocol id, and for most of them a callback registered in OnInit receives the reply. The caches
 * exist only between OnInit and OnDestroy. Helpers also map a currency type to an icon name, an
 * asset path or the amount the character holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using Transform = UnityEngine.Transform;

/// <summary>
/// Built on the Manager&lt;T&gt; base like the other managers it calls. All of its state is created
/// in the OnInit override and released in the OnDestroy override, so no member that reads a cache
/// or OnEvent may be called outside that window.
/// </summary>
public class RoleManager : Manager<RoleManager>
{
    /// <summary>
    /// Single outlet for role notifications. The payload depends on the event: most events carry
    /// the decoded reply, PLAYER_BUFF carries only the uid string, and GAME_ENTER, SKILL_EXCHANGE
    /// and ONLINEINFO carry none. Listeners must therefore cast according to the event type. The
    /// object is created in OnInit, and OnDestroy destroys it and sets it to null.
    /// </summary>
    public MEvent<ROLE_TYPE_EVENT, object> OnEvent;
    /// <summary>
    /// Not assigned anywhere in this class. OnDestroy only drops the reference.
    /// </summary>
    public MagicData PointerMagicData;

    /// <summary>
    /// Personal bank cache. The outer key is the uid and the inner key is the reply type, which is
    /// one of the three update types. OnPersonalBankCallBack writes it, and other code reads it
    /// only through GetBankDataByUid, which hands out the live inner dictionary.
    /// </summary>
    Dictionary<string, Dictionary<string, Proto_SC_Bank>> bankData;
    /// <summary>
    /// Account bank cache, keyed by reply type alone with no uid level. The latest reply of each
    /// update type replaces the earlier one, whichever uid it was for.
    /// </summary>
    public Dictionary<string, Proto_SC_Bank> accountBankData;
    /// <summary>
    /// Latest buff message for each uid, replaced as a whole on every buff reply. The PLAYER_BUFF
    /// event carries only the uid, so listeners read the details from here.
    /// </summary>
    public Dictionary<string, Proto_SC_PlayerBuff> m_buffInfo;
    /// <summary>
    /// Rewards from the last reward-view reply for each uid. This dictionary is written only in
    /// OnAutoBattleCallback and read only through GetRewardListInfoByUid.
    /// </summary>
    Dictionary<string, List<Proto_AutoBattle_Reward>> m_rewardListInfo;
    /// <summary>
    /// Per-uid flag used by the idle-battle prompt code. It is written by SetOnHookHasAskedByByUid,
    /// reset by SetOnHookAskedState, and read by GetOnHookHasAskedByUid, which treats a missing uid
    /// as false.
    /// </summary>
    public Dictionary<string, bool> m_onHookHasAsked;
    /// <summary>
    /// StartTime from the last reward-view reply for each uid, updated together with
    /// m_rewardListInfo.
    /// </summary>
    public Dictionary<string, int> OnHookStartTime;

    /// <summary>
    /// Set to false in its initializer and again in OnInit. Nothing else in this class changes it.
    /// </summary>
    public bool OnHookStatus = false;   // 挂机状态
    /// <summary>
    /// Routing switch read by both bank callbacks. This flag is checked before OpenBankFromPet.
    /// When neither flag is set, replies go to BankPanel. Neither flag is set or cleared in this
    /// class.
    /// </summary>
    public bool OpenBankFromBag;
    /// <summary>
    /// Honoured only while OpenBankFromBag is false. In this mode only the pet-related reply types
    /// reach PetStoragePanel.
    /// </summary>
    public bool OpenBankFromPet;
    /// <summary>
    /// Reply from the last online-info message, with its lines re-sorted by LineId. It is null
    /// until the first reply arrives and again after OnDestroy.
    /// </summary>
    public Proto_SC_OnLineInfo OnLineInfo;
    /// <summary>
    /// Last security-code sync message. It is set only when the reply type is the sync type.
    /// </summary>
    public Proto_SC_Lock CurrSecurityCodeInfo;
    /// <summary>
    /// Flag taken from the last sync message. OpenSecurityCode switches on it, so the flag must be
    /// synced before a set or verify reply arrives for the right prompt to appear.
    /// </summary>
    public SecurityCodeFlag CurrSecurityCodeFlag;
    /// <summary>
    /// Zero until the first echo reply. GetServerMaxLevel treats any value of zero or less as
    /// unknown and falls back to the experience config.
    /// </summary>
    public int ServerMaxLevel;
    
    //保存所有勇者勋章数据，主要用于优化勋章升级效率，减少循环查找
    //勋章ID为Key,属性名称为内部Key，value是长度为2的int数组，第一个数是真实模式下的值，第二个数是挂机模式下的值
    public Dictionary<int, Dictionary<string,int[]>> HonourData;
    
    /// <summary>
    /// Every cache is built before any Register call, so a reply that arrives right after its
    /// handler is registered already finds its dictionary. HonourDataInit reads config tables here,
    /// so those tables must be available when this manager initialises.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        // The event object comes from the MEvent factory and not from a constructor. OnDestroy
        // calls its Destroy before dropping it.
        this.OnEvent = MEvent<ROLE_TYPE_EVENT, object>.Create();
        this.bankData = new Dictionary<string, Dictionary<string, Proto_SC_Bank>>();
        this.accountBankData = new Dictionary<string, Proto_SC_Bank>();
        this.m_buffInfo = new Dictionary<string, Proto_SC_PlayerBuff>();
        this.m_rewardListInfo = new Dictionary<string, List<Proto_AutoBattle_Reward>>();
        this.m_onHookHasAsked = new Dictionary<string, bool>();
        this.OnHookStartTime = new Dictionary<string, int>();
        this.OnHookStatus = false;
        // HonourData is rebuilt from scratch on each init, so config changes are picked up only on
        // the next init.
        HonourDataInit();

        // Each Register call maps one protocol id to one callback. A handler added here needs a
        // matching Unregister in OnDestroy, and the callback must decode with the proto type the
        // server sends under that id.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FIX_POS_FUNC, OnPlayerFixPosCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, this.OnPlayerConfigCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_VIGOR_FUNC, this.OnVigorCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, this.OnSelectObjCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, OnQueryCharacterCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, this.OnPlayerBuffCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_NEARBY_FUNC, this.OnNearbyCallback);
        // The risk-control protocol id is routed to OnOtherCodeCallback, which forwards the
        // decoded reply as OTHER_CODE.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_RISK_CONTROL, this.OnOtherCodeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_HPFP_FUNC, this.OnHpFpCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC, this.OnPlayerSkillsCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, this.OnCrystalCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_WALK_FUNC, this.OnWalkCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SERVER_INFO_FUNC, this.OnServerInfoCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, this.OnUpdatePlayerCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC, this.OnPlayerMagicCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC, this.OnUpdateTechCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CONFIG_FUNC, this.OnConfigCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRONT_CHAR_LIST_FUNC, OnFrontCharListCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_POS_FUNC, OnPosCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PALETTE_FUNC, OnPaletteCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYSE_FUNC, OnPlaySeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ECHO_FUNC, OnEchoCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, OnSelectPlayerNoCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BANK_FUNC, OnPersonalBankCallBack);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, OnBPCallBack);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC, OnSkillExchangeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, OnAccountBankCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC, OnRepairBattleTimeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, OnAutoBattleCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, OnChangeJobCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC, OnSpeedUpCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LOCK_FUNC, OnSafeCodeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, OnCurrencyExchangeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, OnOnLineInfoCallback);
    }

    /// <summary>
    /// Empty, so all cached bank, buff, reward and security data survives a disconnect. It is
    /// cleared only by OnDestroy.
    /// </summary>
    protected override void OnDisConnect()
    {
        
    }

    /// <summary>
    /// Unregisters the protocol handlers first, then destroys the event and empties and nulls each
    /// cache. After this point, any call that touches OnEvent or a cache throws
    /// NullReferenceException until OnInit runs again.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FIX_POS_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_VIGOR_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_NEARBY_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OTHER_CODE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_HPFP_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CRYSTAL_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CUSTOMER_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_WALK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SERVER_INFO_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CONFIG_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_POS_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PALETTE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYSE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ECHO_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BANK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_LOCK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC);

        // Dropping the online-line cache means that code reading OnLineInfo after teardown sees
        // null, the same as before the first reply.
        this.OnLineInfo = null;
        this.OnEvent.Destroy();
        this.OnEvent = null;
        if (this.PointerMagicData != null)
        {
            this.PointerMagicData = null;
        }

        // The inner per-uid dictionaries are cleared before the outer one. GetBankDataByUid hands
        // out those inner objects, so any copy held elsewhere is emptied too instead of keeping
        // stale bank contents.
        foreach (var item in this.bankData)
        {
            item.Value.Clear();
        }

        this.bankData.Clear();
        this.bankData = null;
        this.m_buffInfo.Clear();
        this.m_buffInfo = null;
        this.accountBankData.Clear();
        this.accountBankData = null;
        this.m_rewardListInfo.Clear();
        this.m_rewardListInfo = null;
        this.m_onHookHasAsked.Clear();
        this.m_onHookHasAsked = null;
        this.OnHookStartTime.Clear();
        this.OnHookStartTime = null;
        // Set to null, which OnSelectPlayerNoCallback treats the same as empty, so the next
        // character selection fills it again.
        this.currentMapRoleUID = null;
        this.CurrSecurityCodeInfo = null;
    }


    // 勋章属性重置
    private void HonourDataInit()
    {
        // Rebuilt from config on every init. Lookups for an id that no config row defines find
        // nothing.
        HonourData = new Dictionary<int,Dictionary<string,int[]>>();
        // Rows are processed in DataList order. The cumulative copy in SetHonourDataValue only
        // finds the previous level if its row came earlier in this list.
        var configs = Manager<cfg.ConfigManager>.Instance.GetTbSoldierOfHonorConfig().DataList;
        // The seven attribute slots of each row are fed in order. Only the first slot of a new id
        // goes through the creation branch.
        foreach (var hData in configs)
        {
            // Slots are applied in the order 1 to 7. Slot 1 creates the entry for a new id, which
            // copies the previous level's totals, and slots 2 to 7 add on top of that entry.
            SetHonourDataValue(hData.Id, hData.Attrib1, hData.Side1, hData.Value1);
            SetHonourDataValue(hData.Id, hData.Attrib2, hData.Side2, hData.Value2);
            SetHonourDataValue(hData.Id, hData.Attrib3, hData.Side3, hData.Value3);
            SetHonourDataValue(hData.Id, hData.Attrib4, hData.Side4, hData.Value4);
            SetHonourDataValue(hData.Id, hData.Attrib5, hData.Side5, hData.Value5);
            SetHonourDataValue(hData.Id, hData.Attrib6, hData.Side6, hData.Value6);
            SetHonourDataValue(hData.Id, hData.Attrib7, hData.Side7, hData.Value7);
        }
    }
    
    /// <summary>
    /// Builds the cumulative stats for one honour level. Index 0 of each pair holds side 1 (real
    /// mode) and index 1 holds side 2 (idle mode). Any other side value is ignored.
    /// </summary>
    private void SetHonourDataValue(int id,string attrib,int side,int value)
    {
        // The first attribute of an id creates the entry. Later attributes of the same id add on
        // top of it.
        if (HonourData.ContainsKey(id))
        {
            // For an existing id, an attribute outside the seven seeded names is skipped silently.
            if (HonourData[id].ContainsKey(attrib))
            {
                // Example: an existing entry with maxHp [100,40] and a slot of maxHp, side 1,
                // value 20 becomes [120,40]. A side of 2 would make it [100,60], and any other
                // side leaves it unchanged.
                if (side == 1)
                {
                    HonourData[id][attrib][0] += value;
                }
                else if (side == 2)
                {
                    HonourData[id][attrib][1] += value;
                }
            }
        }
        else
        {
            // On a new id, every one of the seven names is seeded. Because of that, the
            // temp[attrib] lookup below throws KeyNotFoundException if the first attribute of an
            // id is any other name.
            var temp = new Dictionary<string, int[]>();
            // Each attribute gets its own zeroed two-element array, so the seven attributes never
            // share storage.
            var maxHp = new int[2];
            var maxMp = new int[2];
            var AttackP = new int[2];
            var DefenceP = new int[2];
            var Agility = new int[2];
            var MagicP = new int[2];
            var Recovery = new int[2];
            // TryAdd on a fresh dictionary with seven distinct names always succeeds, so all seven
            // keys exist before the copy and the update below.
            temp.TryAdd("maxHp", maxHp);
            temp.TryAdd("maxMp", maxMp);
            temp.TryAdd("AttackPower", AttackP);
            temp.TryAdd("DefencePower", DefenceP);
            temp.TryAdd("Agility", Agility);
            temp.TryAdd("MagicPower", MagicP);
            temp.TryAdd("Recovery", Recovery);

            //其他的这个属性赋值
            var lastId = id - 1;
            // The previous level's totals are copied first, so each level's entry holds cumulative
            // values. Example: id 1 gives AttackPower +5 on side 1, so it stores [5,0]; id 2 adds
            // +3 on side 1, so it stores [8,0]. This relies on ids being consecutive and id - 1
            // being processed before id.
            if (HonourData.ContainsKey(lastId))
            {
                // Only the integer values are copied, not the arrays. Later additions to this id
                // therefore never change the stored totals of the previous level.
                foreach (var d in HonourData[lastId])
                {
                    temp[d.Key][0] = d.Value[0];
                    temp[d.Key][1] = d.Value[1];
                }
            }
            
            // 记录本级勋章增加的数值
            if (side == 1)
            {
                // The slot's own value is applied after the previous totals are copied. Example:
                // the previous level has MagicPower [10,4], and this slot gives MagicPower side 1
                // value 6, so the stored pair is [16,4].
                temp[attrib][0] += value;
            }
            else if (side == 2)
            {
                temp[attrib][1] += value;
            }
            
            // Add rather than an indexer assignment is used. This branch runs only when the id is
            // absent, so the call cannot collide.
            HonourData.Add(id,temp);
        }
    }
    /// <summary>
    /// Runs when the server confirms which character was chosen. It switches every per-character
    /// global to that uid, rebuilds player, item and task state, and then announces GAME_ENTER.
    /// </summary>
    private void OnSelectPlayerNoCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_SelectPlayerNo>(data);
        string uid = protoData.Uid;
        // Both the main and the selected uid are set to the chosen character before players are
        // initialised, because the steps below read MainPlayerUid.
        PlayerDataHolder.MainPlayerUid = uid;
        PlayerDataHolder.SelectPlayerUid = uid;
        BattleDataHolder.SettingAccount = uid;
        // Cleared to an empty string so no automatic-battle uid from before the selection stays in
        // effect.
        Manager<BattleManager>.Instance.AutoUid = "";
        // The stored account credentials are matched by cdkey equal to the uid. With no match, the
        // previous values stay unchanged.
        for (int i = 0; i < Singleton<DataCenterHotfix>.Instance.Account.Count; i++)
        {
            var info = Singleton<DataCenterHotfix>.Instance.Account[i];
            if (info.cdkey == uid)
            {
                // accountId is set from cdkey, which by the match above equals the uid.
                PlayerDataHolder.accountId = info.cdkey;
                PlayerDataHolder.accountPwd = info.pass;
                break;
            }
        }

        // InitPlayer runs after both uids are set, and the item record load is keyed by the same
        // uid. Moving these calls above the uid assignments would initialise the wrong character.
        Manager<PlayerManager>.Instance.InitPlayer();
        Manager<ItemManager>.Instance.LoadFirstGetRecord(uid);
        // The quick-equip map is emptied, and FAST_EQUIP is then dispatched with a null payload so
        // that listeners redraw from the now-empty map.
        Manager<ItemManager>.Instance.FastEquipDict.Clear();
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP, null);

        // The effects of whatever entity is current are cleared. With no entity yet, this step is
        // skipped.
        CharacterEntity c = Manager<PlayerManager>.Instance.playerEntity;
        if (c != null)
        {
            c.characterEffectManager.ClearEffect();
        }

        // Dispatched only after player, item and effect state are reset, so GAME_ENTER listeners
        // see the newly selected character.
        OnEvent.Dispatch(ROLE_TYPE_EVENT.GAME_ENTER);
        // The minimap is redrawn in its small form only when the minimap manager reports that it
        // can draw.
        if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
        {
            Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
        }

        // Only filled when empty, so a value already set by a map flow is kept.
        if (string.IsNullOrEmpty(currentMapRoleUID))
        {
            currentMapRoleUID = PlayerDataHolder.MainPlayerUid;
        }

        // Task sorting is initialised last, after all player and map state for the new character
        // is in place.
        Manager<TaskManager>.Instance.InitTaskSorts();
    }

    /// <summary>
    /// The echo reply carries two values: the server's level cap, which GetServerMaxLevel prefers
    /// over config, and the server time.
    /// </summary>
    private void OnEchoCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Echo>(data);
        int maxLevel = protoData.Maxlevel;
        ServerMaxLevel = maxLevel;
        // OnServerInfoCallback also sets the server time, so whichever of the two messages arrives
        // later decides the clock.
        TimeManager.SetServerTime(protoData.Time);
    }

    /// <summary>
    /// Plays the sound-effect number chosen by the server. No other state is changed.
    /// </summary>
    private void OnPlaySeCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Playse>(data);
        int seno = protoData.Seno;
        AudioUtil.Instance.PlaySE(seno);
    }

    private void OnPaletteCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Palette>(data);
        int palNum = protoData.Palnumber;
        int frame = protoData.FrameCnt;
    }

    /// <summary>
    /// Stores the position index the server reports for one character, then refreshes that
    /// character's data. SendPos sends the matching request.
    /// </summary>
    private void OnPosCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Pos>(data);
        string uid = protoData.KUid;
        int pos = protoData.Pos;
        // This assumes the uid resolves to a player.
        PlayerDataHolder.GetPlayerFromUid(uid).pos = pos;
        PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, uid);
    }

    private void OnFrontCharListCallback(byte[] data)
    {
        // The list contents are not read. Receiving the message alone triggers the action skill at
        // the current location.
        SendActionSkill((int) PlayerDataHolder.location.x, (int) PlayerDataHolder.location.y, 13);
    }

    /// <summary>
    /// Applies the server's effect-display flags to one character. The raw integer is cast straight
    /// to PROTO_CHAR_FS before being stored.
    /// </summary>
    private void OnConfigCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Config>(data);
        string uid = protoData.KUid;
        // 储存特效设置到data中
        PlayerDataHolder.GetPlayerFromUid(uid).etcFlag = (PROTO_CHAR_FS) protoData.Flg;
        // The first config received seeds the system settings panel and returns early. That first
        // message therefore skips the FS refresh.
        if (PlayerDataHolder.firstFsFlag == true)
        {
            // 第一次收到控制服返回的特效设置则通过该值对系统设置中的特效设置赋值
            PlayerDataHolder.firstFsFlag = false;
            SystemSettingPanel.initSystem();
            return;
        }

        // Only messages after the first one reach this line, so panels listening for FS refreshes
        // never see the login-time value.
        PlayerDataHolder.RefreshData(DataRefreshType.FS, uid);
    }

    /// <summary>
    /// Refills the tech list of one cached skill and sets its two flags from integer fields. Bflg
    /// and Cflg become true for any non-zero value.
    /// </summary>
    private void OnUpdateTechCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_UpdateTech>(data);
        string uid = protoData.KUid;
        int index = protoData.Skillindex;
        int forgetInBatlle = protoData.Bflg;
        int isCD = protoData.Cflg;
        // Replies are applied only to a skill that OnPlayerMagicCallback has already cached for
        // this uid and index.
        MagicData magicData;
        // An update for a skill index that is not cached yet is dropped without effect.
        if (PlayerDataHolder.GetMagicDatasFromUid(uid).TryGetValue(index, out magicData))
        {
            // Every tech slot is reset before refilling, so techs missing from this message end up
            // empty and not stale.
            for (int i = 0; i < magicData.techs.Length; i++)
            {
                magicData.techs[i] = new Proto_TechData();
            }

            // Techs are written in message order. If two entries share an index, the later one
            // wins.
            for (int i = 0; i < protoData.Techs.Count; i++)
            {
                var tech = protoData.Techs[i];
                int techIndex = tech.Index;
                // The server's tech index is used directly as the array position. It must be below
                // techs.Length or this throws.
                magicData.techs[techIndex] = tech;
            }

            magicData.forgetInBatlle = forgetInBatlle != 0;
            magicData.isCD = isCD != 0;
        }
    }

    /// <summary>
    /// Works in two passes. It first merges each skill in the message into the per-uid cache, then
    /// rescans slots 0 to 14 to recompute emptySkillSlot, and finally refreshes magic and mission
    /// data.
    /// </summary>
    private void OnPlayerMagicCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_PlayerMagic>(data);
        string uid = protoData.KUid;

        for (int i = 0; i < protoData.Magics.Count; i++)
        {
            var magic = protoData.Magics[i];
            int index = (int) magic.Index;
            // A negative index ends processing of the rest of the list. Entries after it are never
            // read.
            if (index < 0)
            {
                break;
            }

            MagicData magicData;
            // Skills are created lazily per index and then reused. Later updates overwrite fields
            // in place, so any references held elsewhere see the change.
            if (!PlayerDataHolder.GetMagicDatasFromUid(uid).TryGetValue(index, out magicData))
            {
                magicData = new MagicData();
                PlayerDataHolder.GetMagicDatasFromUid(uid)[index] = magicData;
            }

            // Every field is overwritten on each update, including index, so a reused MagicData
            // never keeps a value from an earlier message.
            magicData.index = index;
            magicData.skillId = magic.Id;
            // The bool from the server becomes the integer flag that the slot count below tests:
            // true gives 1 and false gives 0.
            if (magic.Use != false)
            {
                magicData.useFlag = 1;
            }
            else
            {
                magicData.useFlag = 0;
            }

            magicData.name = magic.Name;
            magicData.level = magic.Level;
            magicData.Exp = magic.Exp;
            magicData.maxLevel = magic.Maxlevel;
            magicData.nextExp = magic.Nextexp;
            magicData.requireSlot = magic.Requireslot;
            magicData.operation = magic.Operation;
            magicData.consumption = magic.Fp;
            magicData.memo = magic.Memo;
            // The icon key is the skill id as text. Example: skill id 205 gives the icon "205".
            magicData.Icon = magicData.skillId.ToString();
            // 解析技能配方
            if (!string.IsNullOrWhiteSpace(magicData.name) || magicData.Exp >= 0 || magicData.level >= 0)
            {
                // The outer condition passes unless the name is blank and both Exp and level are
                // negative. Among the passing skills, only operation 1 asks ItemManager for the
                // recipe of this index.
                if (magicData.operation == 1)
                {
                    Manager<ItemManager>.Instance.SendItemRecipe(index, uid);
                }
            }
        }

        // The count starts from zero on every message, so it reflects only the skills cached after
        // this update.
        int occupySkillSlot = 0;
        // Fifteen skill slots are scanned. Only skills with useFlag 1 use up capacity. Example:
        // two active skills needing 3 and 2 slots leave 15 - 5 = 10 empty.
        for (int i = 0; i < 15; i++)
        {
            // Indices 0 to 14 are read directly, and a null entry adds nothing to the count.
            var magicData = PlayerDataHolder.GetMagicDatasFromUid(uid)[i];
            if (magicData != null)
            {
                if (magicData.useFlag == 1)
                {
                    occupySkillSlot += magicData.requireSlot;
                }
            }
        }

        // This can go negative if the server reports more required slots than 15.
        PlayerDataHolder.GetPlayerFromUid(uid).emptySkillSlot = 15 - occupySkillSlot;
        // The magic refresh runs before the mission refresh, so mission logic that reads skills
        // sees the updated values.
        PlayerDataHolder.RefreshData(DataRefreshType.MagicData, uid);
        MissionDataHolder.RefreshData(uid);
    }

    /// <summary>
    /// Applies a batch of typed field updates to one character. Each list entry names the field it
    /// changes. The method then runs the refreshes that those fields call for: missions, currency,
    /// window title and general player data.
    /// </summary>
    private void OnUpdatePlayerCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_UpdatePlayer>(data);
        string uid = protoData.KUid;
        // Looked up once, so every typed entry in the message is written to the same PlayerData
        // object.
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        // 登录时等级变化不刷新界面
        bool flag = false;
        // Set by every currency-like field, for example gold, crystals, vigor, magic core, the
        // trust score and the yhxb and cgyh values. It triggers one Currency refresh after the
        // loop.
        bool isRefreshMoney = false;
        // 需要刷新任务面板
        bool isRefreshMission = false;
        // One message can carry many typed fields. Refresh flags are collected across the whole
        // loop so each screen refreshes at most once per message.
        for (int i = 0; i < protoData.Players.Count; i++)
        {
            var playerInfo = protoData.Players[i];
            switch (playerInfo.Type)
            {
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CDKEY:
                    // A CDKEY entry overwrites the stored Uid of the object looked up by the
                    // message's uid.
                    playerData.Uid = playerInfo.Cdkey;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HP:
                    playerData.hp = playerInfo.Hp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXHP:
                    playerData.maxHp = playerInfo.Maxhp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MP:
                    playerData.mp = playerInfo.Mp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXMP:
                    playerData.maxMp = playerInfo.MaxMp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VITAL:
                    playerData.vital = playerInfo.Vital;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VITAL2:
                    playerData.vital2 = playerInfo.Vital2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STR:
                    playerData.str = playerInfo.Str;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STR2:
                    playerData.str2 = playerInfo.Str2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TGH:
                    playerData.tgh = playerInfo.Tgh;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TGH2:
                    playerData.tgh2 = playerInfo.Tgh2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEX:
                    playerData.dex = playerInfo.Dex;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEX2:
                    playerData.dex2 = playerInfo.Dex2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGIC:
                    playerData.magic = playerInfo.Magic;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGIC2:
                    playerData.magic2 = playerInfo.Magic2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODSTAMINA:
                    playerData.ModStamina = playerInfo.ModStamina;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODDEX:
                    playerData.ModDex = playerInfo.ModDex;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODINTELLIGENCE:
                    playerData.ModIntelligence = playerInfo.ModIntelligence;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EXP:
                    playerData.exp = playerInfo.Exp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPEXP:
                    playerData.maxExp = playerInfo.MaxExp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LEVEL:
                    // dataType is only a marker. A level change counts only when a previous
                    // non-zero level exists, so the first level received at login does not set the
                    // title or refresh missions.
                    int dataType = 0;
                    if (playerData.level != 0 && playerData.level != playerInfo.Level)
                    {
                        dataType = 9;
                    }

                    // The new level is stored before the flags are set, so the window title built
                    // after the loop shows it.
                    playerData.level = playerInfo.Level;
                    if (dataType > 0)
                    {
                        flag = true;
                        isRefreshMission = true;
                    }

                    // This runs on every level-1 update for the main player, not only on a change,
                    // so it re-applies the name option each time it is received.
                    if (playerInfo.Level == 1 && uid == PlayerDataHolder.MainPlayerUid)
                    {
                        // 角色到1级默认给出队显示英文名
                        GameConfig.systemConfig.displayNameSwitch = 2;
                        SystemSettingPanel.SetNameOption(2);
                    }

                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ATTACKPOWER:
                    playerData.AttackPower = playerInfo.AttackPower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEFENCEPOWER:
                    playerData.DefencePower = playerInfo.DefencePower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AGILITY:
                    playerData.Agility = playerInfo.Agility;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICPOWER:
                    playerData.MagicPower = playerInfo.MagicPower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECOVERY:
                    playerData.Recovery = playerInfo.Recovery;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CHARM:
                    playerData.charm = playerInfo.Charm;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAME:
                    if (playerData.fame != playerInfo.Fame)
                    {
                        isRefreshMission = true;
                    }

                    playerData.fame = playerInfo.Fame;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DAILYFAME:
                    playerData.DailyFame = playerInfo.DailyFame;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EARTH:
                    playerData.earth = playerInfo.Earth;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WATER:
                    playerData.water = playerInfo.Water;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FIRE:
                    playerData.fire = playerInfo.Fire;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WIND:
                    playerData.wind = playerInfo.Wind;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOB:
                    if (playerData.Job != playerInfo.Job)
                    {
                        isRefreshMission = true;
                    }

                    playerData.Job = playerInfo.Job;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOB_ANCESTRY:
                    if (playerData.JobAncestry != playerInfo.Jobancestry)
                    {
                        isRefreshMission = true;
                    }

                    playerData.JobAncestry = playerInfo.Jobancestry;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBNAME:
                    playerData.JobName = playerInfo.JobName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBANCESTRYNAME:
                    playerData.JobAncestryName = playerInfo.JobAncestryName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TITLENAME:
                    playerData.titleName = playerInfo.TitleName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_NAME:
                    if (playerData.name != playerInfo.Name)
                    {
                        flag = true;
                    }

                    playerData.name = playerInfo.Name;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HEADID:
                    playerData.headID = playerInfo.HeadID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CHATID:
                    playerData.chatID = playerInfo.ChatID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TITLEID:
                    playerData.titleID = playerInfo.TitleID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POINTVALUE:
                    playerData.pointvalue = playerInfo.Pointvalue;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_GMMODE:
                    playerData.gmMode = playerInfo.GmMode;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODCRITICAL:
                    playerData.ModCritical = playerInfo.ModCritical;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODCOUNTER:
                    playerData.ModCounter = playerInfo.ModCounter;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODHITRATE:
                    playerData.ModHitRate = playerInfo.ModHitRate;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODAVOID:
                    playerData.ModAvoid = playerInfo.ModAvoid;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POISON:
                    playerData.Poison = playerInfo.Poison;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SLEEP:
                    playerData.Sleep = playerInfo.Sleep;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STONE:
                    playerData.Stone = playerInfo.Stone;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DRUNK:
                    playerData.Drunk = playerInfo.Drunk;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CONFUSION:
                    playerData.Confusion = playerInfo.Confusion;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AMNESIA:
                    playerData.Amnesia = playerInfo.Amnesia;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DUELPOINT:
                    playerData.DuelPoint = playerInfo.DuelPoint;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_INJURY:
                    playerData.Injury = playerInfo.Injury;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TRIBE:
                    playerData.Tribe = playerInfo.Tribe;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_PENALTY:
                    playerData.Penalty = playerInfo.Penalty;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BPNUM:
                    playerData.bpNum = playerInfo.BpNum;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BPUSE:
                    playerData.bpUse = playerInfo.BpUse;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AVATARID:
                    playerData.avatarID = playerInfo.AvatarID;
                    // The avatar id also becomes the base animation id, cast to uint.
                    playerData.baseAnimid = (uint) playerInfo.AvatarID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HAVESKILLLIMIT:
                    playerData.HaveSkillLimit = playerInfo.HaveSkillLimit;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WALKSPEED:
                    // Speeds above 100 mark the main entity as running. The sprint event carries
                    // the same bool.
                    playerData.walkSpeed = playerInfo.WalkSpeed;
                    if (uid == PlayerDataHolder.MainPlayerUid)
                    {
                        // 角色疾跑则不再移动时继续移动，非疾跑则等待角色头顶气泡消失再移动
                        CharacterEntity main = Manager<PlayerManager>.Instance.playerEntity;
                        main.Running = playerData.walkSpeed > 100;
                        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SPRINT_STATUS, main.Running);
                    }

                    // This party refresh runs for any uid, while the sprint state is changed only
                    // for the main player.
                    PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, uid);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_OBJINDEX:
                    playerData.objindex = playerInfo.Objindex;
                    // The objindex is also passed to TeamManager, as in OnServerInfoCallback, so
                    // both paths keep the team mapping in sync.
                    Manager<TeamManager>.Instance.AddMulitObjindex(uid, playerInfo.Objindex);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ENCOUNTERSTATUS:
                    playerData.encounterStatus = playerInfo.EncounterStatus;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICSTR:
                    playerData.magicStr = playerInfo.MagicStr;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICRESISTANCE:
                    playerData.magicResistance = playerInfo.MagicResistance;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ITEMGRIDNUM:
                    playerData.itemGridNum = playerInfo.ItemGridNum;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LOCKFLAG:
                    playerData.lockFlag = playerInfo.LockFlag;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_OFFLINETIME:
                    playerData.offLineTime = playerInfo.OffLineTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HPPOND:
                    playerData.hpPond = playerInfo.HpPond;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MPPOND:
                    playerData.mpPond = playerInfo.MpPond;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VALIDATIONFLAG:
                    playerData.validationFlag = playerInfo.ValidationFlag;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYNAME:
                    playerData.familyName = playerInfo.FamilyName;
                    // Any family-name update, including a non-empty one, is passed to the quit
                    // handler.
                    Manager<FamilyManager>.Instance.OnPlayerQuitFamily(uid);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYJOB:
                    playerData.familyJob = playerInfo.FamilyJob;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYBADGE:
                    playerData.familyBadge = playerInfo.FamilyBadge;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYID:
                    playerData.familyId = playerInfo.FamilyId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_GOLD:
                    playerData.gold = playerInfo.Gold;
                    // Each currency case only sets isRefreshMoney. A message with several currency
                    // fields still causes a single Currency refresh after the loop.
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_UNBIND_MAGIC_COIN:
                    playerData.unBindGold = playerInfo.UnbindMagicCoin;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIGOR:
                    playerData.vigor = playerInfo.Vigor;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AREA_WORK_MIN:
                    playerData.areaTime = playerInfo.Areamin;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CRYSTAL:
                    playerData.crystal = playerInfo.Crystal;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LOCKCRYSTAL:
                    playerData.lockCrystal = playerInfo.LockCrystal;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DAYVIGOR:
                    playerData.dayVigor = playerInfo.DayVigor;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIGORCOUNT:
                    playerData.vigorCount = playerInfo.VigorCount;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPID:
                    playerData.mapId = playerInfo.MapId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR:
                    playerData.floor = playerInfo.Floor;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SHAREPOINT:
                    playerData.integralNum = playerInfo.SharePoint;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SKINID:
                    playerData.skinId = playerInfo.SkinId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIPCARD:
                    playerData.vipCard = playerInfo.Vipcard;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DOWNLOAD:
                    playerData.downloadResAward = playerInfo.Download;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HEADDRESS:
                    // The three image fields arrive as signed integers and are stored as uint
                    // animation ids.
                    playerData.headDress = (uint) playerInfo.HeadDress;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WEAPONIMAGE:
                    playerData.weaponsAnimid = (uint) playerInfo.WeaponImage;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BASEIMAGE:
                    playerData.animationDataID = (uint) playerInfo.BaseImage;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RIDESKIN:
                    playerData.RideSkinId = playerInfo.RideSkin;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STONEITEM:
                    playerData.petResetItemNum = playerInfo.Stoneitem;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ROLEHALO:
                    playerData.RoleHole = playerInfo.RoleHalo;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REBIRTHVIEW:
                    playerData.ReBirthView = playerInfo.ReBirthView;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICCORE:
                    playerData.MagicCore = playerInfo.MagicCore;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BTSPEEDFLG:
                    // Any non-zero flag enables speed-up.
                    playerData.SpeedUp = playerInfo.SpeedFlg == 0 ? false : true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_PRIVILEGE_TIME:
                    playerData.MonthCardTime = playerInfo.PrivilegeTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SUPREME_TIME:
                    playerData.PlayCardTime = playerInfo.SupremeTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_KEY_MCZS:
                    playerData.keyMczx = playerInfo.Keymczx;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REPOISON:
                    playerData.Repoison = playerInfo.Repoison;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RESLEEP:
                    playerData.Resleep = playerInfo.Resleep;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RESTONE:
                    playerData.Restone = playerInfo.Restone;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REDRUNK:
                    playerData.Redrunk = playerInfo.Redrunk;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECONFUSION:
                    playerData.Reconfusion = playerInfo.Reconfusion;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REAMNESIA:
                    playerData.Reamnesia = playerInfo.Reamnesia;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECRITICAL:
                    playerData.Recritical = playerInfo.Recritical;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILY_CONTRIBUTE:
                    playerData.FamilyContribute = playerInfo.FamilyContribute;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBRANK:
                    playerData.jobRank = playerInfo.JobRank;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BETACOIN:
                    playerData.testCommemorativeCoin = playerInfo.BetaCoin;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLURRY_GOLD:
                    playerData.FlurryScore = playerInfo.FlurryGold;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SKIN_COUNT:
                    playerData.SkinCount = playerInfo.SkinCount;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_HONOR_ID:
                    // The honour id and star arrive as a different numeric type and are cast to
                    // int.
                    playerData.honourID = (int) playerInfo.HonorId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_HONOR_STAR:
                    playerData.HonourStar = (int) playerInfo.HonorStar;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_ITEM_CHANGE_IMAGE_EXPIRE_TIME:
                    playerData.ChangeSkinTime = playerInfo.ItemChangeImageExpireTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BOSS_SUPPRESS_TOKEN_EXPIRE_TIME:
                    playerData.BossSuppressTokenExpireTime = playerInfo.BossSuppressTokenExpireTime;
                    // BossManager receives the whole PlayerData right after the expiry time is
                    // stored, so it reads the new value.
                    Manager<BossManager>.Instance.RefreshSuppressBoss(playerData);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TRUST_SCORE:
                    playerData.BountyOfferedScore = playerInfo.TrustScore;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_YHXB_A:
                    playerData.yhxb_a = playerInfo.YhxbA;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_YHXB_B:
                    playerData.yhxb_b = playerInfo.YhxbB;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_YHXB_Y:
                    playerData.yhxb_y = playerInfo.YhxbY;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_1:
                    playerData.cgyh_1 = playerInfo.Cgyh1;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_2:
                    playerData.cgyh_2 = playerInfo.Cgyh2;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_3:
                    playerData.cgyh_3 = playerInfo.Cgyh3;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_4:
                    playerData.cgyh_4 = playerInfo.Cgyh4;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_5:
                    playerData.cgyh_5 = playerInfo.Cgyh5;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_6:
                    playerData.cgyh_6 = playerInfo.Cgyh6;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_7:
                    playerData.cgyh_7 = playerInfo.Cgyh7;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_8:
                    playerData.cgyh_8 = playerInfo.Cgyh8;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CGYH_9:
                    playerData.cgyh_9 = playerInfo.Cgyh9;
                    isRefreshMoney = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HERO_TRIALS_TIMES:
                    playerData.HeroTrials = playerInfo.HeroTrials;
                    break;
            }
        }

        // Missions refresh on level, fame, job or job-ancestry changes, and only when the value
        // actually differs.
        if (isRefreshMission)
        {
            MissionDataHolder.RefreshData(uid);
        }

        // The Currency refresh runs after the mission refresh and before the title and general
        // refreshes.
        if (isRefreshMoney)
        {
            PlayerDataHolder.RefreshData(DataRefreshType.Currency, uid);
        }

        // The title is built from the main player's data rather than the message's uid, so it is
        // updated only when that uid is the main player.
        if (flag && uid == PlayerDataHolder.MainPlayerUid)
        {
            // Example: a main player named Hero at level 12 on a server named S1 gives "<product
            // name> S1 Hero Lv.12".
            AppManager.SetWindowTitle(string.Format("{0} {1} {2} Lv.{3}", Application.productName,
                PlayerDataHolder.currentServerInfo.name, PlayerDataHolder.playerData.name,
                PlayerDataHolder.playerData.level));
        }

        // The general player refresh always fires, even when no field matched.
        PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, uid);
    }

    /// <summary>
    /// Assigns the character's object index, registers it with TeamManager, clears any entity
    /// already using that index, and records the server number, server time and time adjustment.
    /// </summary>
    private void OnServerInfoCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_ServerInfo>(data);
        int objindex = protoData.Objindex;
        int serverTime = protoData.Servertime;
        int serverNumber = protoData.Servernumber;
        int adjustTime = protoData.AdjustTime;
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).objindex = objindex;
        // The same team registration as the OBJINDEX field in OnUpdatePlayerCallback, so either
        // path keeps TeamManager current.
        Manager<TeamManager>.Instance.AddMulitObjindex(protoData.KUid, objindex);
        // Any existing entity under the newly assigned objindex is removed, so it is not confused
        // with the player.
        EntityContainer.Remove(objindex);
        PlayerDataHolder.serverNumber = serverNumber;
        // Server time is set here and also on every echo, so the latest message wins.
        TimeManager.SetServerTime(serverTime);
        // Stored directly on TimeManager next to the server time. This class does not read it.
        TimeManager.adjustTime = adjustTime;
    }

    /// <summary>
    /// Applies the server-confirmed position and facing to the main player entity.
    /// </summary>
    private void OnWalkCallback(byte[] data)
    {
        Proto_SC_Walk protoSCWalk = NetManager.ReadMsg<Proto_SC_Walk>(data);
        int x = protoSCWalk.X;
        int y = protoSCWalk.Y;
        // The direction value is narrowed to a byte before the enum cast, so only its low 8 bits
        // are kept.
        Direction direction = (Direction) ((byte) protoSCWalk.Direction);
        CharacterEntity c = Manager<PlayerManager>.Instance.playerEntity;
        // Without a player entity, the position is not stored at all.
        if (c != null)
        {
            // The stored location, the server location and the entity are all set to the same
            // coordinates, so later comparisons start from the server's position.
            Vector2Int location = new Vector2Int(x, y);
            // Both the server and the client location take the authoritative position. The entity
            // is corrected only when it differs.
            PlayerDataHolder.serverLocation = location;
            PlayerDataHolder.location = location;
            if (c.location != location)
            {
                Manager<PlayerManager>.Instance.playerEntity.CorrectLocation(location);
            }

            // Facing is assigned only when it differs, like the location above.
            if (c.direction != direction)
            {
                Manager<PlayerManager>.Instance.playerEntity.direction = direction;
            }
        }
    }

    private void OnCrystalCallback(byte[] data)
    {
    }

    /// <summary>
    /// The decoded reply is dispatched unchanged as PLAYER_SKILLS. No skill state is cached here.
    /// </summary>
    private void OnPlayerSkillsCallback(byte[] data)
    {
        var protoPlayerSkills = NetManager.ReadMsg<Proto_SC_PlayerSkills>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.PLAYER_SKILLS, protoPlayerSkills);
    }

    /// <summary>
    /// Routes a pool reply by its Type string. Status replies only store the pool maximum. Item
    /// replies store the maximum and show the add panel. Record replies show the notice panel.
    /// Settings replies reach only an open settings panel. Any other type is ignored.
    /// </summary>
    private void OnHpFpCallback(byte[] data)
    {
        var metData = NetManager.ReadMsg<Proto_SC_HpFp>(data);
        // The status reply opens no panel. It only updates the maximum that other code reads from
        // PlayerDataHolder.
        if (metData.Type == "血魔池状态")
        {
            PlayerDataHolder.HpMpPoolMax = (int)metData.Max;
        }
        else if (metData.Type == "获取血池道具" || metData.Type == "获取魔池道具")
        {
            HpMpAddPanel hpMpAddPanel = UIManager.GetUIPanel<HpMpAddPanel>();
            PlayerDataHolder.HpMpPoolMax = (int)metData.Max;
            // The health-pool item type maps to 0, and the other item type maps to 1.
            int addType = metData.Type == "获取血池道具" ? 0 : 1;
            // A closed panel is opened with the data. An open panel is refreshed by event instead,
            // so it is not reopened.
            if (hpMpAddPanel.eUIState != EUIState.Open)
            {
                hpMpAddPanel.Open(metData,addType);
            }
            else
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPMPADD, metData);
            }
        }
        // 打开血魔池记录面板
        else if (metData.Type == "血魔池记录")
        {
            var hpMpNoticePanel = UIManager.GetUIPanel<HpMpNoticePanel>();
            // 血魔池面板已经打开的话则刷新记录
            if (hpMpNoticePanel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPFP, metData);
            }
            else
            {
                hpMpNoticePanel.Open(metData);
            }
        }
        else if (metData.Type == "血魔池设置")
        {
            var systemSettingPanel = UIManager.GetUIPanel<SystemSettingPanel>();
            // Settings replies are dropped unless the settings panel is open.
            if (systemSettingPanel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPFP, metData);
            }
        }
    }

    /// <summary>
    /// The risk-control reply is forwarded as OTHER_CODE without being cached.
    /// </summary>
    private void OnOtherCodeCallback(byte[] data)
    {
        var protoSCRCInfo = NetManager.ReadMsg<Proto_SC_RiskControl>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.OTHER_CODE, protoSCRCInfo);
    }

    /// <summary>
    /// The nearby reply is dispatched unchanged. SendNearby sends the matching request.
    /// </summary>
    private void OnNearbyCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_Nearby>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.NEARBY, protoData);
    }

    /// <summary>
    /// Caches the buff message for its uid, copies the card and drop-switch fields onto the
    /// character, then notifies listeners with the uid only.
    /// </summary>
    private void OnPlayerBuffCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_PlayerBuff>(data);
        // 缓存角色的buff信息
        if (m_buffInfo.ContainsKey(protoData.KUid))
        {
            // The ContainsKey and Add pair amounts to a plain indexer assignment: the newest
            // message always replaces the previous one for that uid.
            m_buffInfo[protoData.KUid] = protoData;
        }
        else
        {
            m_buffInfo.Add(protoData.KUid, protoData);
        }

        // The card status and time and the drop switch are copied onto PlayerData, so code that
        // reads the character never needs the buff cache for these values.
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).cardGold = protoData.Gold;
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).cardStatus = protoData.Fervertype;
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).cardTime = protoData.Fervertime;
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).dropMagicStoneSwitch = protoData.Moshi;

        // Only the uid is sent, so listeners look up the message in m_buffInfo, which is already
        // updated at this point.
        OnEvent.Dispatch(ROLE_TYPE_EVENT.PLAYER_BUFF, protoData.KUid);
    }

    /// <summary>
    /// The decoded character info is handed to PlayerDataHolder without any other processing.
    /// </summary>
    private void OnQueryCharacterCallback(byte[] data)
    {
        Proto_PlayerInfo protoData = NetManager.ReadMsg<Proto_PlayerInfo>(data);
        PlayerDataHolder.QueryCharacterInfo(protoData);
    }

    /// <summary>
    /// The reply to SendSelectObj and SendCureFromNpc, routed by its Type string.
    /// </summary>
    private void OnSelectObjCallback(byte[] data)
    {
        Proto_SC_SelectObj protoData = NetManager.ReadMsg<Proto_SC_SelectObj>(data);
        // Treatment results reach only an open player info panel. All other types open the select
        // panel, or refresh it if it is already open.
        if (protoData.Type == "使用治疗结果")
        {
            if (UIManager.GetUIPanel<PlayerInfoPanel>().eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.UPDATE_INJURY, protoData);
            }
        }
        else
        {
            if (UIManager.GetUIPanel<SelectPanel>().eUIState != EUIState.Open)
            {
                UIManager.GetUIPanel<SelectPanel>().Open(SELECTPANEL_OPEN_FROM.PLAYERINFO, protoData);
            }
            else
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.SELECT_OBJ, protoData);
            }
        }
    }

    /// <summary>
    /// Only the Channel value is stored, on the per-uid config object.
    /// </summary>
    private void OnPlayerConfigCallback(byte[] data)
    {
        Proto_PlayerFlg protoPlayerFlg = NetManager.ReadMsg<Proto_PlayerFlg>(data);
        string uid = protoPlayerFlg.KUid;
        PlayerDataHolder.GetConfigFromUid(uid).Channel = protoPlayerFlg.Channel;
    }

    /// <summary>
    /// Unlike OnWalkCallback, this always corrects the entity, even when its location already
    /// matches.
    /// </summary>
    private void OnPlayerFixPosCallback(byte[] data)
    {
        Proto_SC_PlayerFixPos protoData = NetManager.ReadMsg<Proto_SC_PlayerFixPos>(data);
        string uid = protoData.KUid;
        // Position fixes for other uids are ignored. For the main player this assumes the entity
        // exists.
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            PlayerDataHolder.serverLocation = new Vector2Int(protoData.X, protoData.Y);
            PlayerDataHolder.location = PlayerDataHolder.serverLocation;
            Manager<PlayerManager>.Instance.playerEntity.CorrectLocation(PlayerDataHolder.location);
        }
    }

    /// <summary>
    /// Opens the vigor panel with the uid and data when it is closed. When it is already open, the
    /// panel is refreshed through BUY_VIGOR instead.
    /// </summary>
    private void OnVigorCallback(byte[] data)
    {
        Proto_SC_Vigor protoData = NetManager.ReadMsg<Proto_SC_Vigor>(data);
        buyVigorPanel buyVigorPanel = UIManager.GetUIPanel<buyVigorPanel>();
        if (buyVigorPanel.eUIState != EUIState.Open)
        {
            buyVigorPanel.Open(protoData.KUid, protoData);
        }
        else
        {
            OnEvent.Dispatch(ROLE_TYPE_EVENT.BUY_VIGOR, protoData);
        }
    }

    /// <summary>
    /// Sends a vigor-info request with a fixed type string. The reply arrives at OnVigorCallback,
    /// which opens the buy-vigor panel.
    /// </summary>
    public void SendOpenVigor(string uid)
    {
        Proto_CS_Vigor info = new Proto_CS_Vigor();
        info.Type = "活力信息";
        info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_VIGOR_FUNC, info);
    }

    /// <summary>
    /// The reply arrives at OnSelectObjCallback, which opens or refreshes the select panel, or
    /// updates an open player info panel for treatment results.
    /// </summary>
    public void SendSelectObj(string type, string index, string append1, string append2, string uid)
    {
        Proto_CS_SelectObj Info = new Proto_CS_SelectObj();
        Info.Type = type;
        Info.Index = index;
        Info.Append1 = append1;
        Info.Append2 = append2;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, Info);
    }

    /// <summary>
    /// Sends the same message as SendSelectObj but leaves both append fields unset.
    /// </summary>
    public void SendCureFromNpc(string type, string index, string uid)
    {
        Proto_CS_SelectObj Info = new Proto_CS_SelectObj();
        Info.Type = type;
        Info.Index = index;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, Info);
    }


    /// <summary>
    /// The type string selects the server operation. The ids are optional and only added when a
    /// list is given.
    /// </summary>
    public void SendNearby(string type, List<int> ids = null)
    {
        var protoData = new Proto_CS_Nearby();
        protoData.Type = type;
        if (ids != null)
        {
            // Without ids, the request is sent with an empty id list.
            protoData.Ids.AddRange(ids);
        }

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_NEARBY_FUNC, protoData);
    }

    /// <summary>
    /// Sent under the risk-control protocol id. The reply is dispatched as OTHER_CODE.
    /// </summary>
    public void SendOtherCode(string type, string code)
    {
        Proto_CS_RiskControl Info = new Proto_CS_RiskControl();
        Info.Type = type;
        Info.Code = code;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RISK_CONTROL, Info);
    }

    /// <summary>
    /// The item form sends the item id, bag type and amount, with the amount in the Pile field, and
    /// leaves Rate unset.
    /// </summary>
    public void SendHpFp(string type, int itemId, int num, int bagType, string uid)
    {
        Proto_CS_HpFp Info = new Proto_CS_HpFp();
        Info.Type = type;
        Info.ItemId = itemId;
        Info.BagType = bagType;
        Info.Pile = num;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, Info);
    }

    /// <summary>
    /// The rate form is used for status and settings requests. The rate defaults to 0 when not
    /// given.
    /// </summary>
    public void SendHpFp(string type, string uid, int rate = 0)
    {
        Proto_CS_HpFp Info = new Proto_CS_HpFp();
        Info.Type = type;
        Info.Rate = rate;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, Info);
    }

    /// <summary>
    /// The reply is the status type, which OnHpFpCallback handles by storing the pool maximum only.
    /// </summary>
    public void OpenHpMpPool(string uid)
    {
        SendHpFp("血魔池状态", uid);
    }

    /// <summary>
    /// Requests the pool records. The reply opens HpMpNoticePanel or, if it is already open,
    /// refreshes it through an HPFP event.
    /// </summary>
    public void OpenHpMpLog(string uid)
    {
        Proto_CS_HpFp Info = new Proto_CS_HpFp();
        Info.Type = "血魔池记录";
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, Info);
    }

    /// <summary>
    /// The reply is dispatched unchanged as PLAYER_SKILLS.
    /// </summary>
    public void SendPlayerSkills(string type, string uid)
    {
        Proto_CS_PlayerSkills Info = new Proto_CS_PlayerSkills();
        Info.Type = type;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC, Info);
    }

    /// <summary>
    /// Requests crystal data, sending all four element amounts as 0.
    /// </summary>
    public void OpenCrystal(string uid)
    {
        SendCrystal("水晶数据", uid);
    }

    /// <summary>
    /// The element form sends four element amounts together with the type.
    /// </summary>
    public void SendCrystal(string type, string uid, int earth = 0, int water = 0, int fire = 0, int wind = 0)
    {
        Proto_CS_Crystal Info = new Proto_CS_Crystal();
        Info.Type = type;
        Info.Earth = earth;
        Info.Water = water;
        Info.Fire = fire;
        Info.Wind = wind;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, Info);
    }

    /// <summary>
    /// The experience form sends an item-type index in ExpItemType instead of element amounts.
    /// </summary>
    public void SendCrystal(string type, int expIndex, string uid)
    {
        Proto_CS_Crystal Info = new Proto_CS_Crystal();
        Info.Type = type;
        Info.ExpItemType = expIndex;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, Info);
    }

    public void SendCustomer(string type)
    {
        Proto_CS_Customer Info = new Proto_CS_Customer();
        Info.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CUSTOMER_FUNC, Info);
    }

    public void OpenCustomer()
    {
        SendCustomer("客服地址");
    }

    /// <summary>
    /// The map id and floor are read from MapManager when the request is sent, so they describe the
    /// map current at that moment.
    /// </summary>
    public void SendWalk(int x, int y, string direction)
    {
        // Walk requests are dropped during battle.
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }
        
        var info = new Proto_CS_Walk();
        info.X = x;
        info.Y = y;
        info.Direction = direction;
        info.Mapid = MapManager.instance.currentMapID;
        info.Floor = MapManager.instance.currentFloor;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WALK_FUNC, info);
    }

    /// <summary>
    /// The event enum is sent as its integer value, with the current map id and floor added as in
    /// SendWalk.
    /// </summary>
    public void SendMapEvent(MapEventType eventid, int seqno, int x, int y, int dir)
    {
        var info = new Proto_CS_MapEvent();
        // Casting the enum means the server receives the numeric value of each MapEventType
        // member, so renumbering the enum changes what is sent.
        info.Event = (int) eventid;
        info.Seqno = seqno;
        info.X = x;
        info.Y = y;
        info.Dir = dir;
        info.Mapid = MapManager.instance.currentMapID;
        info.Floor = MapManager.instance.currentFloor;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MAP_EVENT_FUNC, info);
    }

    /// <summary>
    /// Requests map data for the rectangle from (x1, y1) to (x2, y2) on the given map and floor.
    /// </summary>
    public void SendMap(int id, int floor, int x1, int y1, int x2, int y2)
    {
        var info = new Proto_CS_MapInfo();
        info.Id = id;
        info.Floor = floor;
        info.X1 = x1;
        info.Y1 = y1;
        info.X2 = x2;
        info.Y2 = y2;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MAP_FUNC, info);
    }

    //id为0,表示请求自身的更多角色信息
    //id != 0, 表示访问其他玩家的角色信息
    public void SendPlayerUpdate(int id)
    {
        // Nothing is sent before client login completes.
        if (Manager<NetManager>.Instance.IsClientLogin == false)
        {
            return;
        }

        // The reply arrives at OnUpdatePlayerCallback as a batch of typed fields.
        var protoData = new Proto_CS_UpdatePlayer();
        protoData.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, protoData);
    }

    /// <summary>
    /// The reply arrives at OnConfigCallback, which stores the flags on the character.
    /// </summary>
    public void SendConfig(int flg,string uid)
    {
        var info = new Proto_CS_Config();
        info.Flg = flg;
        info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CONFIG_FUNC, info);
    }

    /// <summary>
    /// OnFrontCharListCallback also calls this, with the stored location as coordinates.
    /// </summary>
    public void SendActionSkill(int x, int y, int skillno)
    {
        Proto_CS_ActionSkill Info = new Proto_CS_ActionSkill();
        Info.X = x;
        Info.Y = y;
        Info.Skillno = skillno;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTION_SKILL_FUNC, Info);
    }

    /// <summary>
    /// The action number and coordinates are sent for the chosen uid.
    /// </summary>
    public void SendAction(int x, int y, int action, string kuid = "")
    {
        Proto_CS_Action Info = new Proto_CS_Action();
        Info.X = x;
        Info.Y = y;
        Info.Actionno = action;
        // An empty kuid falls back to the main player.
        Info.KUid = string.IsNullOrEmpty(kuid) ? PlayerDataHolder.MainPlayerUid : kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTION_FUNC, Info);
    }

    /// <summary>
    /// Asks the server to apply a tech from a held skill to a target index. The result arrives
    /// through tech update messages.
    /// </summary>
    public void SendUseTech(int haveskillindex, int havetechindex, int toindex, string kuid)
    {
        Proto_CS_UseTech Info = new Proto_CS_UseTech();
        Info.Haveskillindex = haveskillindex;
        Info.Havetechindex = havetechindex;
        Info.Toindex = toindex;
        Info.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_USE_TECH_FUNC, Info);
    }

    /// <summary>
    /// The reply arrives at OnSkillExchangeCallback, which dispatches SKILL_EXCHANGE without a
    /// payload.
    /// </summary>
    public void SendSkillExchange(int fromindex, int toindex, string uid)
    {
        Proto_CS_SkillExchange Info = new Proto_CS_SkillExchange();
        Info.Srcindex = fromindex;
        Info.Dstindex = toindex;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC, Info);
    }

    /// <summary>
    /// The reply arrives at OnPosCallback, which stores the new position on the character.
    /// </summary>
    public void SendPos(int index, string KUid)
    {
        Proto_CS_Pos Info = new Proto_CS_Pos();
        Info.Pos = index;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_POS_FUNC, Info);
    }

    /// <summary>
    /// Kuid and callfunc default to empty strings and are sent as they are.
    /// </summary>
    public void SendMenu(int func, string data, string Kuid = "", string callfunc = "")
    {
        Proto_CS_Menu Info = new Proto_CS_Menu();
        Info.Func = func;
        Info.Data = data;
        Info.Callbackfunc = callfunc;
        Info.KUid = Kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MENU_FUNC, Info);
    }

    #region BP

    /// <summary>
    /// Every request in this region uses the same player-point proto and protocol id. The Type
    /// string selects the operation, and all replies come back through OnBPCallBack as BP_EVENT.
    /// </summary>
    public void SendResetBp(string rType, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends signed amounts for the five stats. The fifth stat is sent in the Quick field.
    /// </summary>
    public void SendAddOrCutBp(string rType, int vital, int str, int tgh, int quick, int magic, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.Vital = vital;
        Info.Str = str;
        Info.Tgh = tgh;
        // The quick parameter fills the Quick field, which is the fourth of the five stats.
        Info.Quick = quick;
        Info.Magic = magic;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends the four element amounts under the given type.
    /// </summary>
    public void SendResetAttr(string rType, int rEarth, int rWater, int rFire, int rWind, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.KUid = KUid;
        Info.Earth = rEarth;
        Info.Water = rWater;
        Info.Fire = rFire;
        Info.Wind = rWind;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends the chosen point-set index in Bpindex.
    /// </summary>
    public void SendQieHuanBP(string rType, int rIndex, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.Bpindex = rIndex;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends only the type and uid.
    /// </summary>
    public void SendKaiTongBP(string rType, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends the new name in the Name field.
    /// </summary>
    public void SendChangeName(string rType, string rName, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.Name = rName;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Sends only the type and uid, in the same form as SendKaiTongBP.
    /// </summary>
    public void SendChongZhiBP(string rType, string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = rType;
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Uses a fixed type string, so callers pass only the uid.
    /// </summary>
    public void SendGetBPName(string KUid)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = "获取BP名字";
        Info.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// Uses a fixed type string and sends the set index and the new name.
    /// </summary>
    public void SendChangeBPName(string kuid, int index, string name)
    {
        Proto_CS_PlayerPoint Info = new Proto_CS_PlayerPoint();
        Info.Type = "修改BP名字";
        Info.Bpindex = index;
        Info.Name = name;
        Info.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Info);
    }

    /// <summary>
    /// The decoded reply is dispatched as BP_EVENT without being cached.
    /// </summary>
    private void OnBPCallBack(byte[] data)
    {
        Proto_SC_PlayerPoint Info = NetManager.ReadMsg<Proto_SC_PlayerPoint>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.BP_EVENT, Info);
    }
    #endregion

    #region SecurityInfo

    /// <summary>
    /// Sends a lock proto that the caller has already built, without changing it.
    /// </summary>
    public void SendSecurityInfo(Proto_CS_Lock info)
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LOCK_FUNC, info);
    }

    /// <summary>
    /// The password defaults to 0. The reply arrives at OnSafeCodeCallback.
    /// </summary>
    public void SendCentralControlCode(string type, string uid, int paswd = 0)
    {
        Proto_CS_Lock Info = new Proto_CS_Lock();
        Info.Type = type;
        Info.PassWd = paswd;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LOCK_FUNC, Info);
    }
    #endregion

    /// <summary>
    /// The reply is decoded and discarded. Only the bare event is dispatched.
    /// </summary>
    private void OnSkillExchangeCallback(byte[] data)
    {
        NetManager.ReadMsg<Proto_SC_SkillExchange>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.SKILL_EXCHANGE);
    }

    #region 个人银行

    /// <summary>
    /// One proto serves both banks. The bank type chooses the protocol id, so the reply comes back
    /// through OnPersonalBankCallBack or OnAccountBankCallback.
    /// </summary>
    public void SendBankMessage(BANK_TYPE banktype, string uid,
        string type, int index = 0, int num = 0, List<int> indexList = null)
    {
        // In battle only item and pet deposits are blocked, with a tip. Every other type is sent.
        if(BattleDataHolder.IsInBattle)
        {
            if (type == "存道具")
            {
                Manager<NotifyManager>.Instance.Tip("战斗中不能存道具");
                return;
            }
            if (type == "存宠物")
            {
                Manager<NotifyManager>.Instance.Tip("战斗中不能存宠物");
                return;
            }
        }

        // The proto is built only after the battle check, so a blocked deposit sends nothing.
        Proto_CS_Bank Info = new Proto_CS_Bank();
        Info.Type = type;
        Info.Index = index;
        Info.Num = num;
        // A null list sends no indices. Otherwise every index is added in order.
        if (indexList != null)
        {
            for (int i = 0; i < indexList.Count; i++)
            {
                Info.IndexList.Add(indexList[i]);
            }
        }

        Info.KUid = uid;
        // Any bank type other than the two handled values sends nothing.
        if (banktype == BANK_TYPE.PERSONAL_BANK)
        {
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BANK_FUNC, Info);
        }
        else if (banktype == BANK_TYPE.ACCOUNT_BANK)
        {
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, Info);
        }
    }

    /// <summary>
    /// A job of -1 is sent when no job is given. The reply arrives at OnChangeJobCallback.
    /// </summary>
    public void SendChangeJob(string type, string uid, int job = -1)
    {
        Proto_CS_JobSwitch Info = new Proto_CS_JobSwitch();
        Info.Type = type;
        Info.KUid = uid;
        Info.Index = job;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, Info);
    }

    /// <summary>
    /// First caches the update types for the uid, then routes the reply to the bag, the pet storage
    /// or the bank panel, depending on which flag is set.
    /// </summary>
    private void OnPersonalBankCallBack(byte[] data)
    {
        Proto_SC_Bank protoData = NetManager.ReadMsg<Proto_SC_Bank>(data);
        // A reply with an empty Type is not cached and does not create a per-uid container, but it
        // is still routed below.
        if (!string.IsNullOrEmpty(protoData.Type))
        {
            // The per-uid container is created the first time a typed reply arrives for that uid.
            var bankDataList = GetBankDataByUid(protoData.KUid);
            if (bankDataList == null)
            {
                bankDataList = new Dictionary<string, Proto_SC_Bank>();
                bankData.Add(protoData.KUid, bankDataList);
            }

            // Only the three update types are cached, one entry per type, so each reply replaces
            // the previous one of that type.
            if (protoData.Type == "更新魔币" || protoData.Type == "更新道具" || protoData.Type == "更新宠物")
            {
                bankDataList[protoData.Type] = protoData;
            }
        }

        // Routing has a fixed priority: bag, then pet, then the bank panel. If both flags are set,
        // pet replies never reach the pet storage.
        if (OpenBankFromBag == true)
        {
            var backPackPanel = UIManager.GetUIPanel<BackPackPanel>();
            if (backPackPanel.eUIState == EUIState.Open)
            {
                // If the warehouse part of the bag is not ready yet, it is opened instead of
                // dispatching, and this reply's data is not forwarded.
                if (backPackPanel.IsWHReady)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, protoData);
                }
                else
                {
                    backPackPanel.OpenWareHouse();
                }
            }
        }
        // 在宠物背包中打开魔币仓库
        else if (OpenBankFromPet == true)
        {
            // Pet routing handles only pet-related types. Other replies are dropped in this mode.
            if(protoData.Type == "更新宠物" || protoData.Type == "宠物信息" || protoData.Type == "仓库信息")
            {
                PetStoragePanel panel = UIManager.GetUIPanel<PetStoragePanel>();
                if (panel.eUIState == EUIState.Open)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, protoData);
                }
                else
                {
                    // A closed pet storage panel is opened with the reply itself, so the first pet
                    // reply becomes the panel's initial data.
                    panel.Open(protoData.KUid, protoData);
                }
            }
        }
        else
        {
            var bankPanel = UIManager.GetUIPanel<BankPanel>();
            // Only an OpenWindow of "Bank" opens the panel. Any other reply only refreshes a panel
            // that is already open.
            if (protoData.OpenWindow == "Bank")
            {
                if (bankPanel.eUIState != EUIState.Open)
                {
                    // A Bank reply for an already open panel is neither reopened nor dispatched.
                    bankPanel.Open(protoData, BANK_TYPE.PERSONAL_BANK);
                }
            }
            else
            {
                if (bankPanel.eUIState == EUIState.Open)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, protoData);
                }
            }
        }
    }

    /// <summary>
    /// Stores the repair count for every reply type. Only the battle-repair type triggers the
    /// forced exit and resend.
    /// </summary>
    private void OnRepairBattleTimeCallback(byte[] data)
    {
        Proto_SC_RepairBattle protoData = NetManager.ReadMsg<Proto_SC_RepairBattle>(data);
        // Replies of any type update repairBattle before the type check.
        PlayerDataHolder.GetPlayerFromUid(protoData.KUid).repairBattle = protoData.Times;
        // A battle-repair reply forces the battle to exit before the battle data is resent.
        if (protoData.Type == "战斗修复")
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT, null);
            Manager<BattleRelpayManager>.Instance.SendBattleData();
        }
    }

    /// <summary>
    /// Follows the personal bank flow, with three differences: the cache has no uid level, bag mode
    /// dispatches without checking any panel, and the bank panel is opened as an account bank.
    /// </summary>
    private void OnAccountBankCallback(byte[] data)
    {
        // An empty Type skips caching, but the reply is still routed.
        Proto_SC_Bank protoData = NetManager.ReadMsg<Proto_SC_Bank>(data);
        if (!string.IsNullOrEmpty(protoData.Type))
        {

            // Each of the three update types keeps only its latest reply.
            if (protoData.Type == "更新魔币" || protoData.Type == "更新道具" || protoData.Type == "更新宠物")
            {
                accountBankData[protoData.Type] = protoData;
            }
        }

        // 在背包打开账户仓库
        if (OpenBankFromBag == true)
        {
            // In bag mode the reply is dispatched whatever state the bag panel is in.
            OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, protoData);
        }
        // 在宠物界面打开账户仓库
        else if (OpenBankFromPet == true)
        {
            if (protoData.Type == "更新宠物" || protoData.Type == "宠物信息" || protoData.Type == "仓库信息")
            {
                PetStoragePanel panel = UIManager.GetUIPanel<PetStoragePanel>();
                if (panel.eUIState == EUIState.Open)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, protoData);
                }
                else
                {
                    panel.Open(protoData.KUid, protoData);
                }
            }
        }
        else
        {
            // As in the personal flow, only a Bank reply opens the panel, and other replies
            // refresh it only when it is open.
            var bankPanel = UIManager.GetUIPanel<BankPanel>();
            if (protoData.OpenWindow == "Bank")
            {
                if (bankPanel.eUIState != EUIState.Open)
                {
                    bankPanel.Open(protoData, BANK_TYPE.ACCOUNT_BANK);
                }
            }
            else
            {
                if (bankPanel.eUIState == EUIState.Open)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, protoData);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Handles the job-switch reply, routed by its Type string.
    /// </summary>
    private void OnChangeJobCallback(byte[] data)
    {
        Proto_SC_JobSwitch ProtoData = NetManager.ReadMsg<Proto_SC_JobSwitch>(data);
        // Auto-skill replies go to the auto-skill manager. Other replies go only to an open role
        // info panel.
        if (ProtoData.Type == "自动技能设置")
        {
            Manager<BattleAutoSkillManager>.Instance.FormatAutoSkillData(ProtoData);
        }
        else
        {
            if (UIManager.GetUIPanel<RoleInfoPanel>().eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.CHANGE_JOB, ProtoData);
            }
        }
    }

    /// <summary>
    /// Unhandled currency types return an empty name.
    /// </summary>
    public string GetCurrenyResName(PROTO_CURRENCY type)
    {
        // Some types share a name: both crystal types give "diamond", and both fame types give
        // "shengwang".
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
            {
                return "bindcoin";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
            {
                return "diamond";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
            {
                return "binddiamond";
            }
            // The combined crystal type reuses the unbound crystal icon.
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
            {
                return "diamond";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
            {
                return "cardtime";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
            {
                return "shengwang";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DFAMEMAX:
            {
                return "shengwang";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
            {
                return "sharescore";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_WISH_KEY:
            {
                return "icon_yaoshi01";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
            {
                return "shenmi";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_PETEXPBUFF:
            {
                return "exp";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
            {
                return "coloursdiamond";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
            {
                return "mizang";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
            {
                return "coin";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
            {
                return "zhanbi";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
            {
                return "PresonalContribution";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
            {
                return "CommemorativeCoin";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_TRUST_SCORE:
            {
                return "BountyOfferedCoin";
            }
        }

        return "";
    }

    /// <summary>
    /// The path list covers some currencies that the name list does not, such as the experience
    /// types, area time and society fund. Unlisted types return an empty string.
    /// </summary>
    public string GetCurrenyRes(PROTO_CURRENCY type)
    {
        // Every path is under the UI atlas folder and ends in .png. A caller that needs a type
        // with no case here gets an empty string.
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/bindcoin.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/diamond.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/binddiamond.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/diamond.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/cardtime.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/shengwang.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DFAMEMAX:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/shengwang.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/sharescore.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_WISH_KEY:
            {
                return "assets/res/art/ui/atlastex/activitywelfare/icon_yaoshi01.png";
            }
            // This path is in a different atlas folder and has a prefixed file name, unlike the
            // short name "shenmi" in the name list.
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
            {
                return "assets/res/art/ui/atlastex/common_moli/com_img_shenmi.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_PETEXPBUFF:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/exp.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/coloursdiamond.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/mizang.png";
            }
            // Both experience types share one icon, as does PETEXPBUFF above.
            case PROTO_CURRENCY.PROTO_CURRENCY_EXP:
            case PROTO_CURRENCY.PROTO_CURRENCY_REXP:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/exp.png";
            }
            // Area time has a path here but no entry in the name list, so the two lookups do not
            // agree for this type.
            case PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/worktime.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/coin.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/PresonalContribution.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/zhanbi.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_SOCIETYFUND_Fund:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/SocietyFund.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/CommemorativeCoin.png";
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_TRUST_SCORE:
            {
                return "assets/res/art/ui/atlastex/commoniconresource/BountyOfferedCoin.png";
            }
        }

        return "";
    }

    /// <summary>
    /// Unhandled currency types return 0.
    /// </summary>
    public int GetCurrenyNum(string uid, PROTO_CURRENCY type)
    {
        // Starts at zero, so any type without a case, such as DFAMEMAX, PETEXPBUFF or the
        // experience types, reads as 0.
        var num = 0;
        // The player is looked up once, before the switch, so this lookup also runs for types that
        // have no case.
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        // Most cases read a single PlayerData field. Only CRYSTAL_ALL combines two fields.
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
            {
                num = playerData.gold;
                break;
            }
            // Combined crystal is the sum of the unbound and bound amounts. Example: 30 + 20 = 50.
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
            {
                num = playerData.crystal + playerData.lockCrystal;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
            {
                num = playerData.crystal;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
            {
                num = playerData.lockCrystal;
                break;
            }
            // The card currency reads vigor.
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
            {
                num = playerData.vigor;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
            {
                num = playerData.fame;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
            {
                num = playerData.integralNum;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
            {
                num = playerData.petResetItemNum;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
            {
                num = playerData.MagicCore;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
            {
                num = playerData.keyMczx;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
            {
                // The coin type reads unBindGold, which is set from the unbound magic coin field
                // in OnUpdatePlayerCallback.
                num = playerData.unBindGold;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
            {
                num = playerData.FamilyContribute;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
            {
                num = playerData.FlurryScore;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
            {
                num = playerData.testCommemorativeCoin;
                break;
            }
            case PROTO_CURRENCY.PROTO_CURRENCY_TRUST_SCORE:
            {
                num = playerData.BountyOfferedScore;
                break;
            }
        }

        return num;
    }

    #region 离线挂机

    /// <summary>
    /// Sends the offline command with a fixed type string for the given uid.
    /// </summary>
    public void SendOfflineBattle(string uid)
    {
        Proto_CS_OfflineCommand Info = new Proto_CS_OfflineCommand();
        Info.Type = "设置离线命令";
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINECOMMAND_FUNC, Info);
    }

    #endregion

    #region 测试

    public bool EntityInteractionFlag = true;

    /// <summary>
    /// The tips anchor is derived from a UI element. Example: a converted position of (120, -40)
    /// with offsets 10 and 5 opens the tips at (130, -35).
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, RectTransform trans, float offsetX, float offsetY, Vector2 poinv)
    {
        // The anchor is converted to screen space and then to UI space, then offset.
        Vector2 pos = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        pos.x = pos.x + offsetX;
        pos.y = pos.y + offsetY;
        UIManager.GetUIPanel<MoneyTipsPanel>().Open(type, pos, poinv);
    }

    /// <summary>
    /// Same as the form above but with an x offset only, so the y position stays as converted.
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, RectTransform trans, float offsetX, Vector2 poinv)
    {
        Vector2 pos = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        pos.x = pos.x + offsetX;
        UIManager.GetUIPanel<MoneyTipsPanel>().Open(type, pos, poinv);
    }

    /// <summary>
    /// Takes a position that is already in UI space. Unlike the other forms, it passes true as a
    /// fourth argument to Open.
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, Vector2 pos, Vector2 poinv)
    {
        UIManager.GetUIPanel<MoneyTipsPanel>().Open(type, pos, poinv, true);
    }

    /// <summary>
    /// Opens the tips centred at the UI origin with a centre pivot.
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type)
    {
        // The origin is combined with a centre pivot and sent through the UI-space form.
        Vector2 pos = Vector2.zero;
        Vector2 poinv = new Vector2(0.5f, 0.5f);
        ShowMoneyTips(type, pos, poinv);
    }

    /// <summary>
    /// Returns the live inner dictionary, so changes made by later bank replies show up in a
    /// reference obtained earlier. Returns null until the first typed personal-bank reply for that
    /// uid.
    /// </summary>
    public Dictionary<string, Proto_SC_Bank> GetBankDataByUid(string uid)
    {
        if (bankData.ContainsKey(uid) == false)
        {
            return null;
        }

        return bankData[uid];
    }

    #endregion

    #region 自动挂机

    /// <summary>
    /// The reply arrives at OnAutoBattleCallback, which always dispatches AUTO_BATTLE.
    /// </summary>
    public void SendAutoBattle(string type, string uid)
    {
        Proto_CS_AutoBattle Info = new Proto_CS_AutoBattle();
        Info.Type = type;
        Info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, Info);
    }

    /// <summary>
    /// Last visibility requested through ShowOrHideOnHookWindow. It starts as true.
    /// </summary>
    public bool isShowOrHideOnHookWindow = true;

    public void ShowOrHideOnHookWindow(bool isShow)
    {
        // The panels are touched only when encounterStatus is non-zero. The requested visibility
        // is stored in every case and applies on the next call.
        if (PlayerDataHolder.playerData.encounterStatus != 0) //非预约状态
        {
            OnHookWindowPanel onHookWindowPanel = UIManager.GetUIPanel<OnHookWindowPanel>();
            if (onHookWindowPanel.eUIState == EUIState.Open)
            {
                onHookWindowPanel.m_Obj_Main.SetActive(isShow);
            }

            if (!isShow)
            {
                OnHookEfficiencyPanel onHookeEfficiencyPanel = UIManager.GetUIPanel<OnHookEfficiencyPanel>();
                if (onHookeEfficiencyPanel.eUIState == EUIState.Open)
                {
                    onHookeEfficiencyPanel.Close();
                }

                OnHookAwardPanel onHookAwardPanel = UIManager.GetUIPanel<OnHookAwardPanel>();
                if (onHookAwardPanel.eUIState == EUIState.Open)
                {
                    onHookAwardPanel.Close();
                }
            }
        }

        isShowOrHideOnHookWindow = isShow;
    }

    /// <summary>
    /// Caches reward-view replies, opens the hook window for other main-player replies except the
    /// stop type, and always dispatches AUTO_BATTLE.
    /// </summary>
    private void OnAutoBattleCallback(byte[] data)
    {
        var protoData = NetManager.ReadMsg<Proto_SC_AutoBattle>(data);
        // Only a reward-view reply is cached. It replaces the previous list and start time for
        // that uid.
        if (protoData.Type == "奖励查看")
        {
            // The rewards are copied into a new list, so the cache does not share the message's
            // collection.
            List<Proto_AutoBattle_Reward> rewardList = new List<Proto_AutoBattle_Reward>(protoData.RewardList);
            if (m_rewardListInfo.ContainsKey(protoData.KUid))
            {
                m_rewardListInfo[protoData.KUid] = rewardList;
            }
            else
            {
                m_rewardListInfo.Add(protoData.KUid, rewardList);
            }

            if (OnHookStartTime.ContainsKey(protoData.KUid))
            {
                OnHookStartTime[protoData.KUid] = protoData.StartTime;
            }
            else
            {
                OnHookStartTime.Add(protoData.KUid, protoData.StartTime);
            }
        }
        else if (protoData.KUid == PlayerDataHolder.MainPlayerUid && protoData.Type != "停止挂机")
        {
            // Replies for other uids, and the stop reply, never open the window. They only reach
            // listeners through the event below.
            OnHookWindowPanel onHookWindowPanel = UIManager.GetUIPanel<OnHookWindowPanel>();
            if(onHookWindowPanel.eUIState != EUIState.Open)
            {
                onHookWindowPanel.Open();
            }
        }

        // Dispatched for every reply type, after the cache or the window is updated, so listeners
        // can read the new rewards at once.
        OnEvent.Dispatch(ROLE_TYPE_EVENT.AUTO_BATTLE, protoData);
    }


    /// <summary>
    /// Returns null, not an empty list, when no reward view has been received for the uid.
    /// </summary>
    public List<Proto_AutoBattle_Reward> GetRewardListInfoByUid(string uid)
    {
        if (m_rewardListInfo.TryGetValue(uid, out var list))
        {
            return list;
        }

        return null;
    }

    /// <summary>
    /// An unknown uid reads as not asked.
    /// </summary>
    public bool GetOnHookHasAskedByUid(string uid)
    {
        if (m_onHookHasAsked.TryGetValue(uid, out var s))
        {
            return s;
        }

        return false;
    }

    /// <summary>
    /// Adds the uid on first use and overwrites it afterwards.
    /// </summary>
    public void SetOnHookHasAskedByByUid(string uid, bool hasAsk)
    {
        if (m_onHookHasAsked.ContainsKey(uid))
        {
            m_onHookHasAsked[uid] = hasAsk;
        }
        else
        {
            m_onHookHasAsked.Add(uid, hasAsk);
        }
    }

    /// <summary>
    /// Resets every known uid to not-asked. Uids never set stay absent and read as false anyway.
    /// </summary>
    public void SetOnHookAskedState()
    {
        // The keys are copied first because assigning values while enumerating the dictionary
        // would invalidate the enumerator.
        var keys = m_onHookHasAsked.Keys.ToList();
        // Every value is set to false, but no key is removed, so the dictionary keeps the same
        // uids.
        foreach (var key in keys)
        {
            m_onHookHasAsked[key] = false;
        }
    }

    #endregion

    private void OnSpeedUpCallback(byte[] data)
    {
    }

    #region 安全码

    private void OnSafeCodeCallback(byte[] data)
    {
        Proto_SC_Lock protoData = NetManager.ReadMsg<Proto_SC_Lock>(data);
        // The flag is stored from the sync message. OpenSecurityCode later reads it, so a set or
        // verify prompt uses the most recent synced flag.
        if (protoData.Type == "同步二级密码")
        {
            CurrSecurityCodeInfo = protoData;
            // The raw Newflag integer is cast straight to SecurityCodeFlag. OpenSecurityCode
            // ignores any value that matches none of its cases.
            CurrSecurityCodeFlag = (SecurityCodeFlag) protoData.Newflag;
        }

        if (protoData.Type == "设置密码" || protoData.Type == "验证密码")
        {
            // If a sync message has never arrived, this uses the flag's default value.
            OpenSecurityCode();
        }

        if (protoData.Type == "设置密码成功" || protoData.Type == "验证密码成功")
        {
            // Both success types close the security-code panel. The event below still fires for
            // them.
            UIManager.GetUIPanel<SecurityCodePanel>().Close();
        }

        // The event is dispatched for every type, after the panel handling above.
        OnEvent.Dispatch(ROLE_TYPE_EVENT.SAFECODE, protoData);
    }

    #endregion

    /// <summary>
    /// Fills a RechargeTip of the battleSpeed type for the main player, with a fixed amount, id and
    /// label, and hands it to RechargeManager.
    /// </summary>
    void OnMessageBoxCallback()
    {
        RechargeTip tip = default(RechargeTip);
        tip.MoneyNum = 28;
        tip.ID = 26;
        tip.Type = RechargeTipType.battleSpeed;
        tip.Uid = PlayerDataHolder.MainPlayerUid;
        tip.Info = "加速权益卡(30天)";
        Manager<RechargeManager>.Instance.SendS2CGetPlats(PlayerDataHolder.MainPlayerUid, tip);
    }

    /// <summary>
    /// Sends a battle-speed request of the given type for the uid.
    /// </summary>
    public void SendSetSpeedFlg(string type, string uid)
    {
        Proto_CS_BattleSpeed info = new Proto_CS_BattleSpeed();
        info.Type = type;
        info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC, info);
    }

    #region 货币互转

    /// <summary>
    /// Calls Open on every reply, whether or not the panel is already open. There is no event path
    /// for refreshing it.
    /// </summary>
    private void OnCurrencyExchangeCallback(byte[] data)
    {
        Proto_SC_CurrencyExchange protoData = NetManager.ReadMsg<Proto_SC_CurrencyExchange>(data);
        // The uid from the reply is passed to the panel along with the data.
        UIManager.GetUIPanel<CurrencyExchangePanel>().Open(protoData.KUid, protoData);
    }

    /// <summary>
    /// Sends the exchange amount and currency type under the given type string.
    /// </summary>
    public void SendCurrencyExchange(string uid, string type, PROTO_CURRENCY currency_type, int num)
    {
        Proto_CS_CurrencyExchange info = new Proto_CS_CurrencyExchange();
        info.KUid = uid;
        info.Type = type;
        info.CurrencyType = currency_type;
        info.ExchangeAmount = num;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, info);
    }

    #endregion

    #region 服务器列表

    /// <summary>
    /// Caches the online-line list, sorted by line id, and notifies listeners with no payload.
    /// </summary>
    private void OnOnLineInfoCallback(byte[] data)
    {
        Proto_SC_OnLineInfo protoData = NetManager.ReadMsg<Proto_SC_OnLineInfo>(data);

        // A separate copy is sorted because the message's own list is emptied before being
        // refilled.
        List<LineInfo> lineInfoList = new List<LineInfo>(protoData.LineInfos);
        // Lines are sorted by LineId ascending and written back into the received message, which
        // becomes the cached OnLineInfo.
        lineInfoList.Sort((x, y) =>
        {
            return x.LineId.CompareTo(y.LineId);
        });
        // The received message itself becomes the cache, so its other fields are kept unchanged.
        OnLineInfo = protoData;
        // The sorted copy was taken before this Clear, so clearing the shared list does not lose
        // entries.
        OnLineInfo.LineInfos.Clear();
        OnLineInfo.LineInfos.AddRange(lineInfoList);

        // Listeners read the sorted list from OnLineInfo, because the event carries nothing.
        OnEvent.Dispatch(ROLE_TYPE_EVENT.ONLINEINFO);
    }

    /// <summary>
    /// Sends the chosen line id for the uid.
    /// </summary>
    public void SendSwitchServer(string uid, int id)
    {
        Proto_CS_OnLineInfo info = new Proto_CS_OnLineInfo();
        info.KUid = uid;
        info.LineId = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, info);
    }

    #endregion

    #region ShadowAvatar

    /// <summary>
    /// Maps an animation id to a head id through the head-image config.
    /// </summary>
    public int GetHeadidByAnimId(int animId)
    {
        // GetOrDefault gives null for an unknown id, which the check below handles.
        cfg.Other.RoleHeadImageConfig config = Manager<cfg.ConfigManager>.Instance.GetTbRoleHeadImageConfig().GetOrDefault(animId);
        if(config != null)
        {
            return config.Headid;
        }
        // This value is returned when no head-image config exists for animId.
        return 100000;
    }
    #endregion

    public void OpenSecurityCode()
    {
        // The panel is fetched before the switch, so it is obtained even for flags that only show
        // a tip.
        var panel = UIManager.GetUIPanel<SecurityCodePanel>();
        // Setting and Submit refresh an already open panel instead of reopening it. Lock and
        // Exceptional only show a tip.
        switch (CurrSecurityCodeFlag)
        {
            // Both prompt cases use the Uid of the current player data, not a uid passed in.
            case SecurityCodeFlag.Setting:
                if (panel.eUIState == EUIState.Open)
                {
                    panel.RefreshData(PlayerDataHolder.playerData.Uid, SecurityCodeType.Setting);
                }
                else
                {
                    panel.Open(PlayerDataHolder.playerData.Uid, SecurityCodeType.Setting);
                }

                break;
            case SecurityCodeFlag.Submit:
                if (panel.eUIState == EUIState.Open)
                {
                    panel.RefreshData(PlayerDataHolder.playerData.Uid, SecurityCodeType.Submit);
                }
                else
                {
                    panel.Open(PlayerDataHolder.playerData.Uid, SecurityCodeType.Submit);
                }

                break;
            // Lock and Exceptional only show a tip and never open the panel.
            case SecurityCodeFlag.Lock:
                Manager<NotifyManager>.Instance.Tip("当前账号已锁定，请联系客服");
                break;
            case SecurityCodeFlag.Exceptional:
                Manager<NotifyManager>.Instance.Tip("未知错误，请联系客服");
                break;
            default:
                break;
        }
    }

    //勇者勋章升级处理
    public void SendUpGradeHonour(string type,string uid)
    {
        // Sends the upgrade request of the given type for the uid on the honour protocol id.
        var request = new Proto_CS_SoldierOfHonor();
        request.Type = type;
        request.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SOLDIER_OF_HONOR_FUNC,request);
    }

    /// <summary>
    /// Returns the server's level cap once an echo has set it, otherwise the config fallback.
    /// </summary>
    public int GetServerMaxLevel()
    {
        // The value from the server's echo wins. Before any echo arrives, the level of the last
        // exp-config row is used, which needs a non-empty table.
        if (ServerMaxLevel > 0)
        {
            return ServerMaxLevel;
        }

        var relis = Manager<cfg.ConfigManager>.Instance.GetTbExpConfig().DataList;
        // Uses the final row's Level, not the largest one, so table order decides the result.
        // Example: rows with levels 1, 2 and 99, in that order, give 99.
        return relis[relis.Count - 1].Level;
    }
    /// <summary>
    /// Starts empty. OnSelectPlayerNoCallback fills it with the main uid only while it is empty,
    /// and OnDestroy sets it to null.
    /// </summary>
    public string currentMapRoleUID = string.Empty;
}
