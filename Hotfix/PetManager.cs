/*
 * Keeps the client's pet state in step with the server and builds pet lookups from config tables.
 * OnInit registers one handler per pet opcode with NetManager. Each handler decodes the raw bytes
 * with NetManager.ReadMsg and then does one of three things: it patches the pet lists held by
 * PlayerDataHolder and calls RefreshData, it re-dispatches the message through OnEvent, or it
 * opens a UI panel. The Send methods go the other way, packing their arguments into a client proto
 * and sending it under the matching opcode. OnInit also groups the enemy config table into the
 * encyclopedia structures and splits bond rows into AllBondDic, so those members and OnEvent are
 * usable only between OnInit and OnDestroy. Per-uid encyclopedia unlock state comes only from
 * server replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using cfg;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
using Hotfix.Core;
using Moli;
using cfg.Pet;

/// <summary>
/// Lifecycle comes from the Manager base through the OnInit and OnDestroy overrides. Everything
/// OnInit allocates is released in OnDestroy, so OnInit must run again before any member is used
/// after a destroy.
/// </summary>
public class PetManager : Manager<PetManager>
{
    /// <summary>
    /// Listeners receive the decoded server message as object, so each must cast it to the proto
    /// type dispatched with its event. For example, REPLACE, RESET_FILE and PET_POLISHING all carry
    /// a Proto_SC_PetReset. This field is null before OnInit and after OnDestroy.
    /// </summary>
    public MEvent<PET_TYPE_EVENT, object> OnEvent;

    /// <summary>
    /// Holds one group per tribe 0-8, in tribe order, each listing the pet types of that tribe that
    /// have a short-name config. petBookData also holds tribe 9, but tribe 9 gets no group here.
    /// </summary>
    private List<PetItemData> m_PetBookList;
    public List<PetItemData> PetBookList
    {
        // The getter collapses the first nine tribe groups every time it is read, so callers
        // always start from a folded list.
        get
        {
            for (int i = 0; i < 9; i++)
            {
                m_PetBookList[i].IsExpanded = false;
            }
            return m_PetBookList;
        }
    }

    public Proto_PetInfo PointerPetData;
    public Proto_TechData PointerSkillPetData;
    /// <summary>
    /// Maps tribe, then pet type, to every enemy config of that type with a positive album number.
    /// Keys 0-9 always exist after InitPetBookData, so a tribe with no pets has an empty inner map
    /// rather than a missing key.
    /// </summary>
    public Dictionary<int, Dictionary<int, List<EnemyCommBaseConfig>>> petBookData;
    /// <summary>
    /// Unlock state per player uid as sent by the server. The inner keys and values are stored
    /// exactly as received and are read back through GetPetBoodUnlockData.
    /// </summary>
    public Dictionary<string, Dictionary<int, int>> petBookUnlockData;
    /// <summary>
    /// Public and also exposed through PetBookTreeView; reading this field directly before the
    /// property's first access sees null.
    /// </summary>
    public TreeViewItemCountMgr<TreePageData> m_PetBookTreeView;
    private Dictionary<int, EnemyCommBaseConfig> enemyData;
    /// <summary>
    /// Built on first access as a copy of the config map, so changes to it do not touch the config
    /// table.
    /// </summary>
    public Dictionary<int, EnemyCommBaseConfig> EnemyData
    {
        get
        {
            if (enemyData == null)
            {
                // Only the map is new. The config objects in it are the same instances as in the
                // table, so editing a config's fields still shows in the table.
                enemyData = new Dictionary<int, EnemyCommBaseConfig>(Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().DataMap);
            }
            return enemyData;
        }
    }

    /// <summary>
    /// The tree is built lazily; petBookData must already be filled by OnInit.
    /// </summary>
    public TreeViewItemCountMgr<TreePageData> PetBookTreeView
    {
        get
        {
            if (m_PetBookTreeView == null)
            {
                // InitPetBookItem is public, so calling it directly builds a fresh tree and
                // replaces the one this property returns.
                InitPetBookItem();
            }
            return m_PetBookTreeView;
        }
    }

    /// <summary>
    /// Created empty in OnInit and cleared then nulled in OnDestroy; the outer key is a string and
    /// the inner key an int.
    /// </summary>
    public Dictionary<string, Dictionary<int, MagicData>> SolderMagicDataDic;
    public Dictionary<int, MagicData> SolderAllMagic;

    private Dictionary<int, PetAdvAttrAListConfig> petPresonality;
    public Dictionary<int, PetAdvAttrAListConfig> PetPresonality
    {
        get
        {
            if (petPresonality == null)
            {
                // Unlike EnemyData, this stores the table's own DataMap, so adding or removing
                // entries here changes the config table's map.
                petPresonality = Manager<ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap;
            }
            return petPresonality;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<PET_TYPE_EVENT, object>.Create();
        // Each opcode is bound to one private handler taking the raw message bytes. A handler runs
        // whenever NetManager delivers its opcode, so every field the handlers touch must be set
        // up before this method returns.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PETBOOK_FUNC, OnPetBookCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, OnUpdatePetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_TECH_FUNC, OnPetTechCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_RESET_FUNC, OnPetResetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_POINT_FUNC, OnPetPointCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, OnPetUpStarCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, OnPetSelectWindowsCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CODE_PET_WINDOWS_FUNC, OnPetRecycleCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, OnRidePetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PRAY_FUNC, OnPetPrayCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE, OnPetExchangeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_REFORM_MUTATION_FUNC, OnRrfromCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE, OnPetCollectCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_EQUIP_FUNC, OnPetEquipCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_SKIN_FUNC, OnPetSkinCallback);
        // The collections are created before the builders below, which write into them.
        // InitBondData adds to AllBondDic, and the encyclopedia handler indexes petBookUnlockData.
        SolderAllMagic = new Dictionary<int, MagicData>();
        SolderMagicDataDic = new Dictionary<string, Dictionary<int, MagicData>>();
        AllBondDic = new Dictionary<int, PetBondData>();
        petBookUnlockData = new Dictionary<string, Dictionary<int, int>>();
        BondConfig = Manager<ConfigManager>.Instance.GetTbPetBondListConfig().DataMap;
        // InitPetBookData fills petBookData and m_PetBookList, which PetBookList, PetBookTreeView
        // and OnDestroy all index without null checks, so it has to run during init.
        InitPetBookData();
        SetAllSolerMagicData();
        // InitBondData depends on AllBondDic, created above, being non-null.
        InitBondData();
    }

    protected override void OnDestroy()
    {
        // Handlers are unregistered before OnEvent is destroyed, so the unregistered handlers
        // cannot dispatch on a destroyed event during teardown.
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PETBOOK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_TECH_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_RESET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_POINT_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_RIDE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PRAY_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_REFORM_MUTATION_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_EQUIP_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_SKIN_FUNC);

        OnEvent.Destroy();
        OnEvent = null;


        if (PointerPetData !=null)
        {
            PointerPetData = null;
        }
        if (PointerSkillPetData != null)
        {
            PointerSkillPetData = null;
        }
        // Once these are nulled, any method that touches them throws until OnInit runs again.
        SolderAllMagic.Clear();
        SolderAllMagic = null;
        SolderMagicDataDic.Clear();
        SolderMagicDataDic = null;
        // Assumes the list built at init, which always holds nine groups.
        for (int i = 0; i < 9; i++)
        {
            // The sub-item lists are emptied in place, so any other code still holding one of
            // these group objects sees its list emptied too.
            m_PetBookList[i].SubItems.Clear();
        }
        m_PetBookList.Clear();
        m_PetBookList = null;
        // BondConfig is only dropped, while AllBondDic, built from the same table, is cleared and
        // then dropped.
        BondConfig = null;
        AllBondDic.Clear();
        AllBondDic = null;
    }

    protected override void OnDisConnect()
    {

    }

    /// <summary>
    /// Asks the player to pick one pet from the slots the server lists, then sends the choice back
    /// under the same opcode. Every listed slot goes to PetSelectPanel marked as selected, and the
    /// panel's callback builds the reply.
    /// </summary>
    private void OnPetSelectWindowsCallback(byte[] data)
    {
        Proto_SC_PetSelectWindows msg = NetManager.ReadMsg<Proto_SC_PetSelectWindows>(data);
        List<SelectPetData> showPets = new List<SelectPetData>();
        for (int i = 0; i < msg.List.Count; i++)
        {
            SelectPetData spd = new SelectPetData();
            // Each list entry is a pet slot index, and the panel receives them in the order the
            // server sent them.
            spd.Index = msg.List[i];
            spd.IsSelected = true;
            showPets.Add(spd);
        }
        PetSelectStruct selectStruct = new PetSelectStruct();
        selectStruct.uid = msg.KUid;
        // The reply echoes the server's type and uid with the slot the player picks.
        selectStruct.callback = (index) =>
        {
            Proto_CS_PetSelectWindows rep = new Proto_CS_PetSelectWindows();
            // Type and KUid are read from the captured msg, so the reply matches the request that
            // opened the panel.
            rep.Type = msg.Type;
            rep.PetIndex = index;
            rep.KUid = msg.KUid;
            // Sending happens inside the callback, so the reply goes out only when the panel
            // invokes it with a choice.
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, rep);
        };
        selectStruct.type = EPetSelectType.INDEX;
        selectStruct.showPetTogs = showPets;
        UIManager.GetUIPanel<PetSelectPanel>().Open(selectStruct);
    }
    public MagicData GetSolderMagicData(string kuid,int index)
    {
        return null;
    }

    /// <summary>
    /// The same decoded message goes out under one of three events chosen by its Type string, so
    /// listeners for all three read a Proto_SC_PetReset.
    /// </summary>
    private void OnPetResetCallback(byte[] data)
    {
        Proto_SC_PetReset data1 = NetManager.ReadMsg<Proto_SC_PetReset>(data);
        switch (data1.Type)
        {
            // Routes by the server's type string; unknown types are ignored.
            case "替换洗档":
                OnEvent.Dispatch(PET_TYPE_EVENT.REPLACE, data1);
                break;
            case "宠物洗档":
                OnEvent.Dispatch(PET_TYPE_EVENT.RESET_FILE, data1);
                break;
            case "宠物补档":
                OnEvent.Dispatch(PET_TYPE_EVENT.PET_POLISHING, data1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Types other than the two listed fall through the switch, and nothing is dispatched for them.
    /// </summary>
    private void OnPetPointCallback(byte[] data)
    {
        Proto_SC_PetPoint rep = NetManager.ReadMsg<Proto_SC_PetPoint>(data);
        switch (rep.Type)
        {
            case "加点":
                OnEvent.Dispatch(PET_TYPE_EVENT.BP_ADD, rep);
                break;
            case "重置BP":
                OnEvent.Dispatch(PET_TYPE_EVENT.BP_RESET, rep);
                break;
        }
    }

    /// <summary>
    /// Replaces the pet's skill list with the server's. The list is cleared before AddRange, so
    /// skills dropped on the server disappear. It then refreshes with the PetSkill kind for that
    /// uid.
    /// </summary>
    private void OnPetTechCallback(byte[] data)
    {
        Proto_SC_PetTech rep = NetManager.ReadMsg<Proto_SC_PetTech>(data);
        // The returned pet list is indexed by rep.Petindex directly, with no range check.
        PetData pd = PlayerDataHolder.GetPetDatasFromUid(rep.KUid)[rep.Petindex];
        pd.data.PetSkills.Clear();
        pd.data.PetSkills.AddRange(rep.Skills);
        PlayerDataHolder.RefreshData(DataRefreshType.PetSkill,rep.KUid);
    }

    /// <summary>
    /// Same flow as OnPetSelectWindowsCallback, but the reply carries the pick in Index rather than
    /// PetIndex.
    /// </summary>
    private void OnPetUpStarCallback(byte[] data)
    {
        Proto_SC_PetUpStar msg = NetManager.ReadMsg<Proto_SC_PetUpStar>(data);
        PetSelectPanel panel = UIManager.GetUIPanel<PetSelectPanel>();
        List<SelectPetData> showPets = new List<SelectPetData>();
        for (int i = 0; i < msg.List.Count; i++)
        {
            SelectPetData spd = new SelectPetData();
            spd.Index = msg.List[i];
            spd.IsSelected = true;
            showPets.Add(spd);
        }
        PetSelectStruct selectStruct = new PetSelectStruct();
        selectStruct.uid = msg.KUid;
        selectStruct.callback = (index) =>
        {
            Proto_CS_PetUpStar rep = new Proto_CS_PetUpStar();
            // The reply Type is this fixed string rather than the type the server sent, unlike the
            // select-window reply.
            rep.Type = "宠物升星";
            rep.Index = index;
            rep.KUid = msg.KUid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, rep);
        };
        selectStruct.type = EPetSelectType.INDEX;
        selectStruct.showPetTogs = showPets;
        panel.Open(selectStruct);
    }

    /// <summary>
    /// Chooses by Type. The list form opens PetSelectPanel with the listed slots, the panel form is
    /// re-dispatched as RESETMUTATION, and other types are ignored.
    /// </summary>
    private void OnPetMutationCallback(byte[] data)
    {
        Proto_SC_PetMutation msg = NetManager.ReadMsg<Proto_SC_PetMutation>(data);
        if (msg.Type == "变异列表")
        {
            PetSelectPanel panel = UIManager.GetUIPanel<PetSelectPanel>();
            List<SelectPetData> showPets = new List<SelectPetData>();
            for (int i = 0; i < msg.List.Count; i++)
            {
                SelectPetData spd = new SelectPetData();
                spd.Index = msg.List[i];
                spd.IsSelected = true;
                showPets.Add(spd);
            }
            PetSelectStruct selectStruct = new PetSelectStruct();
            selectStruct.uid = msg.KUid;
            selectStruct.callback = (index) =>
            {
                Proto_CS_PetMutation rep = new Proto_CS_PetMutation();
                rep.Type = "宠物变异";
                rep.Index = index;
                rep.KUid = msg.KUid;
            };
            selectStruct.type = EPetSelectType.INDEX;
            selectStruct.showPetTogs = showPets;
            panel.Open(selectStruct);
        }
        else if (msg.Type == "面板宠物变异")
        {
            // The message is passed on untouched, so listeners cast it to Proto_SC_PetMutation.
            OnEvent.Dispatch(PET_TYPE_EVENT.RESETMUTATION, msg);
        }
    }

    /// <summary>
    /// Applies a partial update to one pet slot. The reply names the slot and the player, and each
    /// entry changes one field, so a reply may hold as little as one stat.
    /// </summary>
    private void OnUpdatePetCallback(byte[] data)
    {
        Proto_SC_UpdatePet rep = NetManager.ReadMsg<Proto_SC_UpdatePet>(data);
        // Only pet slots 0-4 exist; updates for any other index are dropped before indexing the
        // pet list.
        if (rep.Index < 0 || rep.Index >= 5)
            return;

        // The pet list and the player are both looked up by KUid; the player is needed for
        // battlePetID below.
        PetData pd = PlayerDataHolder.GetPetDatasFromUid(rep.KUid)[rep.Index];
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(rep.KUid);
        // Useflg false means the slot is now empty: clear its use and battle status, and release
        // battlePetID if it pointed at this slot.
        if (rep.Useflg == false)
        {
            pd.useFlag = 0;
            pd.data.DepartureBattleStatus = 0;
            if (player.battlePetID == rep.Index)
            {
                player.battlePetID = -1;
            }
            // The refresh happens before the early return, so listeners see the emptied slot.
            PlayerDataHolder.RefreshData(DataRefreshType.PetData, rep.KUid);
            return;
        }
        // Each entry in rep.Pets carries one changed field, named by pp.Type; fields not listed
        // keep their previous values.
        pd.useFlag = 1;
        // Index is rewritten from the message so the stored data always names the slot it sits in.
        pd.data.Index = rep.Index;
        for (int i = 0; i < rep.Pets.Count; i++)
        {
            Proto_PetData pp = rep.Pets[i];
            // Types without a case here are skipped, leaving the field at its old value.
            switch (pp.Type)
            {
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ID:
                    pd.data.Id = pp.Pet.Id;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ANIMATIONDATAID:
                    pd.data.AnimationDataID = pp.Pet.AnimationDataID;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_TRIBE:
                    pd.data.Tribe = pp.Pet.Tribe;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HP:
                    pd.data.Hp = pp.Pet.Hp;
                    break;
                // Several stat cases copy a second ValRand field along with the stat, so one entry
                // keeps both in step. For example, a MAXHP entry updates MaxHp and ValRandVital
                // together.
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXHP:
                    pd.data.MaxHp = pp.Pet.MaxHp;
                    pd.data.ValRandVital = pp.Pet.ValRandVital;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MP:
                    pd.data.Mp = pp.Pet.Mp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXMP:
                    pd.data.MaxMp = pp.Pet.MaxMp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EXP:
                    pd.data.Exp = pp.Pet.Exp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXEXP:
                    pd.data.MaxExp = pp.Pet.MaxExp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_LEVEL:
                    pd.data.Level = pp.Pet.Level;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ATTACKPOWER:
                    pd.data.AttackPower = pp.Pet.AttackPower;
                    pd.data.ValRandAttack = pp.Pet.ValRandAttack;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEFENCEPOWER:
                    pd.data.DefencePower = pp.Pet.DefencePower;
                    pd.data.ValRandDefense = pp.Pet.ValRandDefense;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AGILITY:
                    pd.data.Agility = pp.Pet.Agility;
                    pd.data.ValRandAgile = pp.Pet.ValRandAgile;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAGICPOWER:
                    pd.data.MagicPower = pp.Pet.MagicPower;
                    pd.data.ValRandSprit = pp.Pet.ValRandSprit;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RECOVERY:
                    pd.data.Recovery = pp.Pet.Recovery;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AI:
                    pd.data.Ai = pp.Pet.Ai;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EARTH:
                    pd.data.Earth = pp.Pet.Earth;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WATER:
                    pd.data.Water = pp.Pet.Water;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_FIRE:
                    pd.data.Fire = pp.Pet.Fire;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WIND:
                    pd.data.Wind = pp.Pet.Wind;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXSKILL:
                    pd.data.Slot = pp.Pet.Slot;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HASCHANGEDNAME:
                    pd.data.HasChangedName = pp.Pet.HasChangedName;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NAME:
                    pd.data.Name = pp.Pet.Name;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_FREENAME:
                    pd.data.FreeName = pp.Pet.FreeName;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEPARTUREBATTLESTATUS:
                    pd.data.DepartureBattleStatus = pp.Pet.DepartureBattleStatus;
                    // battlePetID tracks the slot in FIGHT; leaving FIGHT releases it, and
                    // entering FIGHT claims it for this slot.
                    if (player.battlePetID == rep.Index
                        && pd.data.DepartureBattleStatus != (int)CHAR_PET_BATTLE.FIGHT)
                    {
                        player.battlePetID = -1;
                    }
                    // Example: with battlePetID 2, an entry moving slot 2 to STANDBY sets
                    // battlePetID to -1. An entry moving slot 3 to FIGHT sets it to 3, and slot
                    // 2's own status is left for its own update.
                    if (pd.data.DepartureBattleStatus == (int)CHAR_PET_BATTLE.FIGHT)
                    {
                        player.battlePetID = (short)rep.Index;
                    }
                    // This refresh runs inside the loop, so a reply with a battle-status entry
                    // refreshes once here and again after the loop.
                    PlayerDataHolder.RefreshData(DataRefreshType.PetData,rep.KUid);
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INJURY:
                    pd.data.Injury = pp.Pet.Injury;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_LOCKSTATUS:
                    pd.data.LockStatus = pp.Pet.LockStatus;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HEADID:
                    pd.data.Headid = pp.Pet.Headid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POWER:
                    pd.data.Power = pp.Pet.Power;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HALO:
                    pd.data.Halo = pp.Pet.Halo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MATID:
                    pd.data.Matid = pp.Pet.Matid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_VITAL:
                    pd.data.Vital = pp.Pet.Vital;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ATK:
                    pd.data.Atk = pp.Pet.Atk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEF:
                    pd.data.Def = pp.Pet.Def;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_QUICK:
                    pd.data.Quick = pp.Pet.Quick;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAGIC:
                    pd.data.Magic = pp.Pet.Magic;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODCRITICAL:
                    pd.data.ModCritical = pp.Pet.ModCritical;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODCOUNTER:
                    pd.data.ModCounter = pp.Pet.ModCounter;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODHITRATE:
                    pd.data.ModHitRate = pp.Pet.ModHitRate;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODAVOID:
                    pd.data.ModAvoid = pp.Pet.ModAvoid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POISON:
                    pd.data.Poison = pp.Pet.Poison;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_SLEEP:
                    pd.data.Sleep = pp.Pet.Sleep;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_STONE:
                    pd.data.Stone = pp.Pet.Stone;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DRUNK:
                    pd.data.Drunk = pp.Pet.Drunk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CONFUSION:
                    pd.data.Confusion = pp.Pet.Confusion;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AMNESIA:
                    pd.data.Amnesia = pp.Pet.Amnesia;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_SEQNO:
                    pd.data.SeqNo = pp.Pet.SeqNo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITBASE:
                    pd.data.Initbase = pp.Pet.Initbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALBASE:
                    pd.data.Nowvitalbase = pp.Pet.Nowvitalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXVITALBASE:
                    pd.data.Maxvitalbase = pp.Pet.Maxvitalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWSTRBASE:
                    pd.data.Nowstrbase = pp.Pet.Nowstrbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXSTRBASE:
                    pd.data.Maxstrbase = pp.Pet.Maxstrbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWTGHBASE:
                    pd.data.Nowtghbase = pp.Pet.Nowtghbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXTGHBASE:
                    pd.data.Maxtghbase = pp.Pet.Maxtghbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWQUICKBASE:
                    pd.data.Nowquickbase = pp.Pet.Nowquickbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXQUICKBASE:
                    pd.data.Maxquickbase = pp.Pet.Maxquickbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWMAGICBASE:
                    pd.data.Nowmagicbase = pp.Pet.Nowmagicbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXMAGICBASE:
                    pd.data.Maxmagicbase = pp.Pet.Maxmagicbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_TOTALBASE:
                    pd.data.Totalbase = pp.Pet.Totalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALSTAR:
                    pd.data.NowVitalStar = pp.Pet.NowVitalStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWSTRSTAR:
                    pd.data.NowStrStar = pp.Pet.NowStrStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWTGHSTAR:
                    pd.data.NowTghStar = pp.Pet.NowTghStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWQUICKSTAR:
                    pd.data.NowQuickStar = pp.Pet.NowQuickStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWMAGICSTAR:
                    pd.data.NowMagicStar = pp.Pet.NowMagicStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POINTVALUE:
                    pd.data.Pointvalue = pp.Pet.Pointvalue;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESETTIME:
                    pd.data.PetResetTime = pp.Pet.PetResetTime;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO:
                    pd.data.ResetInfo = pp.Pet.ResetInfo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RARE:
                    pd.data.Rare = pp.Pet.Rare;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITVITALSTAR:
                    pd.data.Initvitalstar = pp.Pet.Initvitalstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITSTRSTAR:
                    pd.data.Initstrstar = pp.Pet.Initstrstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITTGHSTAR:
                    pd.data.Inittghstar = pp.Pet.Inittghstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITQUICKSTAR:
                    pd.data.Initquickstar = pp.Pet.Initquickstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITMAGICSTAR:
                    pd.data.Initmagicstar = pp.Pet.Initmagicstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WILD:
                    pd.data.Wild = pp.Pet.Wild;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPVITAL:
                    pd.data.BpVital = pp.Pet.BpVital;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPATK:
                    pd.data.BpAtk = pp.Pet.BpAtk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPDEF:
                    pd.data.BpDef = pp.Pet.BpDef;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPQUICK:
                    pd.data.BpQuick = pp.Pet.BpQuick;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPMAGIC:
                    pd.data.BpMagic = pp.Pet.BpMagic;
                    break;
                // Equips are replaced wholesale rather than merged, so equipment removed on the
                // server disappears here too.
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EQUIPMENT:
                    pd.data.Equips.Clear();
                    foreach (KeyValuePair<int, Proto_PetEquipInfo> keyValue in pp.Pet.Equips)
                    {
                        pd.data.Equips.Add(keyValue.Key, keyValue.Value);
                    }
                    // Called after Equips is rebuilt, so it works from the new set.
                    pd.UpdatePetEquipData();
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ENTRY_ATT:
                    // The three entries arrive under one type and are written together.
                    pd.data.Entry1 = pp.Pet.Entry1;
                    pd.data.Entry2 = pp.Pet.Entry2;
                    pd.data.Entry3 = pp.Pet.Entry3;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POTENTIAL:
                    pd.data.Potential = pp.Pet.Potential;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CAN_RIDE:
                    pd.data.CanRide = pp.Pet.CanRide;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_REFORM_MUTATION:
                    // Reform, Mutation and their Back fields are replaced together as a group of
                    // four.
                    pd.data.ReformBack = pp.Pet.ReformBack;
                    pd.data.Reform = pp.Pet.Reform;
                    pd.data.Mutation = pp.Pet.Mutation;
                    pd.data.MutationBack = pp.Pet.MutationBack;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO:
                    pd.data.ResetBaseInfo = pp.Pet.ResetBaseInfo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BOND_INFO:
                    pd.data.BondInfo = pp.Pet.BondInfo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CNT_RAND:
                    pd.data.RefRandomCount = pp.Pet.RefRandomCount;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAX_CREST:
                    // MaxCrestFlg1 and MaxCrestUseId travel under one type and are written
                    // together.
                    pd.data.MaxCrestFlg1 = pp.Pet.MaxCrestFlg1;
                    pd.data.MaxCrestUseId = pp.Pet.MaxCrestUseId;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CNT_MERGE:
                    pd.data.CntMergeCrest = pp.Pet.CntMergeCrest;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAX_LOYALTY:
                    pd.data.MaxLoyalty = pp.Pet.MaxLoyalty;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_UUID:
                    pd.data.Uuid = pp.Pet.Uuid;
                    break;
            }
        }
        // A single refresh after all fields are applied, so listeners see a consistent pet.
        PlayerDataHolder.RefreshData(DataRefreshType.PetData,rep.KUid);
    }

    private void OnPetBookCallback(byte[] data)
    {
        Proto_SC_PetBook rep = NetManager.ReadMsg<Proto_SC_PetBook>(data);
        // A full snapshot replaces the unlock map for this uid; an incremental update only touches
        // keys it carries.
        if (rep.Type == "发送宠物图鉴全量")
        {
            // ToDictionary copies Data2 into a separate map, so later increments edit this copy
            // and not the decoded message.
            Dictionary<int, int> dic = rep.Data2.ToDictionary(kv => kv.Key, kv => kv.Value);
            petBookUnlockData[rep.KUid] = dic;
        }
        else if (rep.Type == "发送宠物图鉴增量")
        {
            // Increments arriving before any full snapshot for this uid are discarded, as there is
            // no map to merge into.
            if(petBookUnlockData.ContainsKey(rep.KUid))
            {
                foreach (var item in rep.Data2)
                {
                    petBookUnlockData[rep.KUid][item.Key] = item.Value;
                }
            }

        }
        // Mission data is refreshed and BOOK is dispatched for every reply, including types that
        // match neither branch, and listeners get the raw message.
        MissionDataHolder.RefreshData(rep.KUid);

        OnEvent.Dispatch(PET_TYPE_EVENT.BOOK, rep);
    }

    /// <summary> 发送宠物图鉴请求 </summary>
    public void SendPetBook(string uid, string type, int id = 0)
    {
        Proto_CS_PetBook msg = new Proto_CS_PetBook();
        msg.Type = type;
        msg.Id = id;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PETBOOK_FUNC, msg); 
    }

    /// <summary> 宠物状态操作接口 </summary>
    public void SendPetOperation(string uid, int status1, int status2, int status3, int status4, int status5)
    {
        Proto_CS_OperationPet msg = new Proto_CS_OperationPet();
        msg.KUid = uid;
        msg.Pet1 = status1;
        msg.Pet2 = status2;
        msg.Pet3 = status3;
        msg.Pet4 = status4;
        msg.Pet5 = status5;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OPERATION_PET_FUNC, msg);
    }

    public void SendChangePetName(string uid, int index, string name)
    {
        Proto_CS_ChangePetName msg = new Proto_CS_ChangePetName();
        msg.Havepetindex = index;
        msg.Name = name;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CHANGE_PET_NAME_FUNC, msg);
    }

    public void ShowPet(Proto_PetInfo info, Vector2 anchoredPosition = default, PET_INFO_CLICK_TYPE type = PET_INFO_CLICK_TYPE.NONE, Action<PET_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {
        PetInfoData data = new PetInfoData();
        data.info = info;
        data.type = type;
        data._callback = _callback;
        data._hidecallback = _hidecallback;
        data.anchoredPosition = anchoredPosition;
        var panel = UIManager.GetUIPanel<PetInfoPanel>();
        // An already open panel is updated by event rather than reopened.
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.SHOW_PETINFO, data);
        }
        else
        {
            panel.Open(data);
        }
    }

    /// <summary>
    /// Same as the overload above, except that it unwraps PetData.data and its position has no
    /// default.
    /// </summary>
    public void ShowPet(PetData info, Vector2 anchoredPosition, PET_INFO_CLICK_TYPE type = PET_INFO_CLICK_TYPE.NONE, Action<PET_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {
        PetInfoData data = new PetInfoData();
        data.info = info.data;
        data.type = type;
        data._callback = _callback;
        data._hidecallback = _hidecallback;
        data.anchoredPosition = anchoredPosition;
        var panel = UIManager.GetUIPanel<PetInfoPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.SHOW_PETINFO, data);
        }
        else
        {
            panel.Open(data);
        }
    }

    public void ShowPetTemplate(int petId, Action closeCallback = null)
    {
        // For an unknown pet id GetOrDefault returns null, so nothing opens and closeCallback is
        // never called.
        EnemyCommBaseConfig ecbc = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        if (ecbc != null)
        {
            UIManager.GetUIPanel<PetInfoTemplatePanel>().Open(ecbc, closeCallback);
        }
    }

    public void ShowPetTrade(Proto_PetInfo info, TradeData tradeData, bool buy)
    {
        PetInfoData data = new PetInfoData();
        data.info = info;
        // buy picks TRADE_BUY, otherwise TRADE_SELL. The click and hide callbacks are left unset
        // here, unlike in ShowPet.
        data.type = buy ? PET_INFO_CLICK_TYPE.TRADE_BUY : PET_INFO_CLICK_TYPE.TRADE_SELL;
        data.anchoredPosition = Vector2.zero;
        var panel = UIManager.GetUIPanel<PetInfoPanel>();
        // The trade view is closed and reopened so the new trade data reaches Open.
        if (panel.eUIState == EUIState.Open)
        {
            panel.Close();
        }
        panel.Open(data, tradeData);
    }

    /// <summary>
    /// Injury bands: 0 or less, 1-25, 26-50, 51-75, 76 and up; these must stay in step with
    /// GetHealthyWord.
    /// </summary>
    public string GetHealthyStatus(int value)
    {
        // The empty default is never returned, because the five bands cover every int. Example: 30
        // falls in 26-50 and yields the jk_huang sprite path.
        string status = "";
        if (value <= 0)
        {
            status = "assets/res/art/ui/atlastex/commoniconresource/jk_lv.png";
        }
        else if (value >= 1 && value <= 25)
        {
            status = "assets/res/art/ui/atlastex/commoniconresource/jk_hui.png";
        }
        else if (value >= 26 && value <= 50)
        {
            status = "assets/res/art/ui/atlastex/commoniconresource/jk_huang.png";
        }
        else if (value >= 51 && value <= 75)
        {
            status = "assets/res/art/ui/atlastex/commoniconresource/jk_zi.png";
        }
        else if (value >= 76)
        {
            status = "assets/res/art/ui/atlastex/commoniconresource/jk_hong.png";
        }
        return status;
    }

    /// <summary>
    /// Uses the same bands as GetHealthyStatus.
    /// </summary>
    public string GetHealthyWord(int value)
    {
        // Same coverage as the icon bands: 30 gives 大伤, matching the icon GetHealthyStatus picks
        // for it.
        string status = "";
        if (value <= 0)
        {
            status = "健康";
        }
        else if (value >= 1 && value <= 25)
        {
            status = "轻伤";
        }
        else if (value >= 26 && value <= 50)
        {
            status = "大伤";
        }
        else if (value >= 51 && value <= 75)
        {
            status = "重伤";
        }
        else if (value >= 76)
        {
            status = "濒死";
        }
        return status;
    }

    /// <summary>
    /// Remaining headroom: the sum of the five max base stats minus the sum of the five current
    /// ones. Example: maxima totalling 150 and currents totalling 120 give 30.
    /// </summary>
    public int GetPetFileValue(Proto_PetInfo info)
    {
        int value = info.Maxvitalbase + info.Maxstrbase + info.Maxtghbase + info.Maxquickbase + info.Maxmagicbase -
            (info.Nowvitalbase + info.Nowstrbase + info.Nowtghbase + info.Nowquickbase + info.Nowmagicbase);
        return value;
    }

    /// <summary>
    /// Current bases plus current stars, less the initial stars, so only stars gained since
    /// creation count.
    /// </summary>
    public int GetPetNowBaseValue(Proto_PetInfo info)
    {
        // Example: current bases totalling 100, current stars totalling 12 and initial stars
        // totalling 10 give 102.
        int value = info.Nowvitalbase + info.Nowstrbase + info.Nowtghbase + info.Nowquickbase + info.Nowmagicbase
            + info.NowVitalStar + info.NowStrStar + info.NowTghStar + info.NowQuickStar + info.NowMagicStar
            - (info.Initvitalstar + info.Initstrstar + info.Inittghstar + info.Initquickstar + info.Initmagicstar);
        return value;
    }

    /// <summary>
    /// Same star adjustment as GetPetNowBaseValue, but applied to the max bases.
    /// </summary>
    public int GetPetTotalBaseValue(Proto_PetInfo info)
    {
        // Example: max bases totalling 150 with the same stars (12 now, 10 initial) give 152.
        // Subtracting GetPetNowBaseValue therefore leaves the max-minus-current bases, the same as
        // GetPetFileValue.
        int value = info.Maxvitalbase + info.Maxstrbase + info.Maxtghbase + info.Maxquickbase + info.Maxmagicbase
            + info.NowVitalStar + info.NowStrStar + info.NowTghStar + info.NowQuickStar + info.NowMagicStar
            - (info.Initvitalstar + info.Initstrstar + info.Inittghstar + info.Initquickstar + info.Initmagicstar);
        return value;
    }

    /// <summary>
    /// index must be 0-9; other values throw from the array lookup. Order must match
    /// GetTribeIconName.
    /// </summary>
    public string GetTribe(int index)
    {
        // The array is rebuilt on every call, and an index outside it throws.
        string[] strs = { "人形系", "龙形系", "不死系", "飞行系", "昆虫系", "植物系", "野兽系", "特殊系", "金属系", "邪魔系" };
        return strs[index];
    }
    /// <summary>
    /// Same order as GetTribe, so a tribe index yields both its name and icon.
    /// </summary>
    public string GetTribeIconName(int index)
    {
        string[] strs = { "renxing", "long", "busi", "feixing", "kunchong", "zhiwu", "yeshou", "teshu", "jinshu", "xiemoz" };
        return strs[index];
    }

    public void OpenPetMain(string uid = "", int index = -1, int openPage = -1)
    {
        OpenPetData data = new OpenPetData();
        // An empty or null uid falls back to the main player.
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        // With no index given, opens on the first slot in use; if none is in use the index stays
        // -1.
        if (index == -1)
        {
            List<PetData> pds = PlayerDataHolder.GetPetDatasFromUid(uid);
            for (int i = 0; i < pds.Count; i++)
            {
                if (pds[i].useFlag == 1)
                {
                    index = i;
                    break;
                }
            }
        }
        data.uid = uid;
        data.index = index;
        // openPage is passed through unchanged and is -1 by default.
        data.openPage = openPage;
        UIManager.GetUIPanel<PetMainPanel>().Open(data);
    }
    /// <summary>
    /// Builds the full five-slot status array the server expects, predicting the result of putting
    /// pet index into state type, and sends it only when the prediction is allowed.
    /// </summary>
    public void ChangePetStatus( string uid, int index, int type)
    {
        //预测返回
        PetData pd;
        // One entry per pet slot; empty or unused slots stay 0 in the message.
        int[] typeStatus = new int[5];
        // sendOver stays false unless one of the switch cases below sets it.
        bool sendOver = false;
        int count = 0;
        int fightCount = 0;
        List<PetData> lists = PlayerDataHolder.GetPetDatasFromUid(uid);
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        // lists must hold at least five entries, because every slot 0-4 is read here.
        for (int i = 0; i < 5; i++)
        {
            pd = lists[i];
            typeStatus[i] = 0;
            if (pd != null && pd.useFlag == 1)
            {
                typeStatus[i] = pd.data.DepartureBattleStatus;
                // fightCount counts pets currently in STANDBY, despite its name; the limits below
                // compare against it.
                if (typeStatus[i] == (int)CHAR_PET_BATTLE.STANDBY)
                {
                    fightCount++;
                }
            }
        }
        // When a pet is sent to FIGHT, any pet already fighting is demoted so only one fights: to
        // STANDBY if fewer than two pets are on standby, otherwise to REST.
        if (type == (int)CHAR_PET_BATTLE.FIGHT)
        {
            // Example: slot 0 is FIGHT, slot 1 is STANDBY and the rest are unused, and slot 2 is
            // asked to FIGHT. fightCount is 1, so slot 0 drops to STANDBY. fightCount is not
            // recounted after this demotion, so the FIGHT case below, reached with 1, sends.
            for (int j = 0; j < typeStatus.Length; j++)
            {
                if (typeStatus[j] == (int)CHAR_PET_BATTLE.FIGHT)
                {
                    if (fightCount < 2)
                    {
                        typeStatus[j] = (int)CHAR_PET_BATTLE.STANDBY;
                    }
                    else
                    {
                        typeStatus[j] = (int)CHAR_PET_BATTLE.REST;
                    }
                }
            }
        }
        // pd now holds the target slot. Its DepartureBattleStatus is still the pre-change status,
        // which the FIGHT case reads, while typeStatus already holds the predicted array.
        pd = lists[index];
        typeStatus[index] = type;
        // Values of 3 and above are clamped to 3 before the switch; types outside the switch's
        // cases leave sendOver false and nothing is sent.
        if (typeStatus[index] >= 3)
        {
            typeStatus[index] = 3;
        }
        switch ((CHAR_PET_BATTLE)typeStatus[index])
        {
            case CHAR_PET_BATTLE.REST:
                sendOver = true;
                break;
            // The standby limit depends on the current battle pet: with none, or when this pet is
            // the battle pet, up to two others may already be on standby; otherwise only one.
            case CHAR_PET_BATTLE.STANDBY:
                // Example: with no battle pet and two pets on standby, asking a third to STANDBY
                // is allowed because fightCount 2 is not above 2. With a battle pet in another
                // slot, the same request is refused, since 2 is above 1.
                if (player.battlePetID == -1)
                {
                    if (fightCount > 2)
                    {
                        sendOver = false;
                    }
                    else
                    {
                        sendOver = true;
                    }
                }
                else if (player.battlePetID == index)
                {

                    if (fightCount > 2)
                    {
                        sendOver = false;
                    }
                    else
                    {
                        sendOver = true;
                    }
                }
                else
                {
                    if (fightCount > 1)
                    {
                        sendOver = false;
                    }
                    else
                    {
                        sendOver = true;
                    }
                }
                break;
            // With more than two pets on standby, a pet may move to FIGHT only from STANDBY, so
            // the standby count does not grow.
            case CHAR_PET_BATTLE.FIGHT:
                if (fightCount > 2)
                {
                    if (pd.data.DepartureBattleStatus == (int)CHAR_PET_BATTLE.STANDBY)
                    {
                        sendOver = true;
                    }
                    else
                    {
                        sendOver = false;
                    }
                }
                else
                {
                    sendOver = true;
                }
                break;
            case CHAR_PET_BATTLE.FIELD:
                sendOver = true;
                break;
        }
        if (sendOver)
        {
            // The whole predicted array is sent, so the demotions made above go out in the same
            // message as the requested change.
            SendPetOperation(uid, typeStatus[0], typeStatus[1], typeStatus[2], typeStatus[3], typeStatus[4]);
        }
    }
    /// <summary>
    /// type picks the point operation, and the five amounts are 0 when omitted.
    /// </summary>
    public void SendResetPoint(string uid, string type, int index, int vital = 0, int str = 0, int tgh = 0, int quick = 0, int magic = 0)
    {
        Proto_CS_PetPoint msg = new Proto_CS_PetPoint();
        msg.KUid = uid;
        msg.Type = type;
        msg.Havepetindex = index;
        msg.Vital = vital;
        msg.Str = str;
        msg.Tgh = tgh;
        msg.Quick = quick;
        msg.Magic = magic;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_POINT_FUNC, msg);
    }

    /// <summary>
    /// Shares its proto and opcode with SendResetPoint, filling Fromindex and Toindex instead of
    /// the five amounts.
    /// </summary>
    public void SendPetHeadExchange(string type, int fromIndex, int toIndex, string uid, int haveIndex = -1)
    {
        Proto_CS_PetPoint msg = new Proto_CS_PetPoint();
        msg.Type = type;
        msg.Fromindex = fromIndex;
        msg.Toindex = toIndex;
        msg.KUid = uid;
        // Havepetindex is set only for non-negative indices, so its field keeps its default
        // otherwise.
        if(haveIndex>-1)
        {
            msg.Havepetindex = haveIndex;
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_POINT_FUNC, msg);
    }

    /// <summary>
    /// With no optional arguments, every lock is false and every auto value is -2.
    /// </summary>
    public void SendResetFile(string uid, string type, int index, bool vital_lock = false, bool str_lock = false, bool tgh_lock = false, bool quick_lock = false, bool magic_lock = false,
        int vital_auto = -2, int str_auto = -2, int tgh_auto = -2, int quick_auto = -2, int magic_auto = -2)
    {
        Proto_CS_PetReset msg = new Proto_CS_PetReset();
        msg.KUid = uid;
        msg.Type = type;
        msg.Index = index;
        msg.VitalLock = vital_lock;
        msg.StrLock = str_lock;
        msg.TghLock = tgh_lock;
        msg.QuickLock = quick_lock;
        msg.MagicLock = magic_lock;
        msg.VitalAuto = vital_auto;
        msg.StrAuto = str_auto;
        msg.TghAuto = tgh_auto;
        msg.QuickAuto = quick_auto;
        msg.MagicAuto = magic_auto;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESET_FUNC, msg);
    }
    /// <summary>
    /// Same proto and opcode as SendResetFile, carrying CostIndex and AttrIndex instead of locks
    /// and auto values.
    /// </summary>
    public void SendResetFileT(string uid, string type, int index, int costIndex = 0, int attrInsex = 0)
    {
        Proto_CS_PetReset msg = new Proto_CS_PetReset();
        msg.KUid = uid;
        msg.Type = type;
        msg.Index = index;
        msg.CostIndex = costIndex;
        msg.AttrIndex = attrInsex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESET_FUNC, msg);
    }
    public void SendDropPet(string uid,int index)
    {
        Proto_CS_DropPet msg = new Proto_CS_DropPet();
        msg.KUid = uid;
        //获取角色X,Y坐标
        msg.X = PlayerDataHolder.location.x;
        // The position comes from PlayerDataHolder.location whatever uid is passed.
        msg.Y = PlayerDataHolder.location.y;
        msg.Petindex = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DROP_PET_FUNC, msg);
    }
    private void InitPetBookData()
    {
        // 初始化图鉴数据
        var lists = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().DataMap;
        petBookData = new Dictionary<int, Dictionary<int, List<EnemyCommBaseConfig>>>();
        // Tribes 0-9 are pre-created so petBookData[i] can be indexed without checks; other tribe
        // values from config are added on demand.
        for (int i = 0; i < 10; i++)
        {
            petBookData.Add(i, new Dictionary<int, List<EnemyCommBaseConfig>>());
        }
        foreach (EnemyCommBaseConfig baseConfig in lists.Values)
        {
            // Only configs with a positive album number appear in the encyclopedia.
            if (baseConfig.ETALBUMNO > 0 )
            {
                //宠物图鉴 种族
                Dictionary<int, List<EnemyCommBaseConfig>> tribeData;
                // Tribe values outside 0-9 get their own map here. They appear in petBookData and
                // in the tree, but not in m_PetBookList.
                if (!petBookData.ContainsKey(baseConfig.ETTRIBE))
                {
                    tribeData = new Dictionary<int, List<EnemyCommBaseConfig>>();
                    petBookData.Add(baseConfig.ETTRIBE, tribeData);
                }
                else
                {
                    tribeData = petBookData[baseConfig.ETTRIBE];
                }
                //宠物图鉴 名字
                List<EnemyCommBaseConfig> nameData;
                // Within a tribe, configs are grouped by PetTypes, and each list keeps the order
                // in which DataMap.Values yields them.
                if (!tribeData.ContainsKey(baseConfig.PetTypes))
                {
                    nameData = new List<EnemyCommBaseConfig>();
                    tribeData.Add(baseConfig.PetTypes, nameData);
                }
                else
                {
                    nameData = tribeData[baseConfig.PetTypes];
                }
                nameData.Add(baseConfig);
            }
        }
        // Rebuilding replaces any earlier list. Groups start collapsed and are collapsed again by
        // the PetBookList getter.
        m_PetBookList = new List<PetItemData>();
        // 矫正(左边标签根表字段里不一致)
        for (int i = 0; i < 9; i++)
        {
            PetItemData petItemData = new PetItemData();
            // The title comes from GetTribe, so the tribe index also selects the display name.
            petItemData.Title = GetTribe(i);
            petItemData.IsExpanded = false;
            petItemData.Tribe = i;
            petItemData.SubItems = new List<SubPetItemData>();
            // Subgroups whose pet type has no short-name config are left out of the list.
            foreach (var kv in petBookData[i])
            {
                int petType = kv.Key;
                //短名称
                var name = Manager<ConfigManager>.Instance.GetTbPetTypesNameConfig().GetOrDefault(petType);
                // GetOrDefault returns null for a pet type with no short-name config, which is how
                // such types are skipped.
                if (name != null)
                {
                    SubPetItemData subPetItemData = new SubPetItemData();
                    subPetItemData.Title = name.Name;
                    subPetItemData.Configs = kv.Value;
                    petItemData.SubItems.Add(subPetItemData);
                }
            }
            m_PetBookList.Add(petItemData);
        }
    }
    /// <summary> 注册Tree </summary>
    public void InitPetBookItem()
    {
        // Each call builds a new tree; the property calls this only while the field is null.
        m_PetBookTreeView = new TreeViewItemCountMgr<TreePageData>();
        var showName = Manager<ConfigManager>.Instance.GetTbPetTypesNameConfig().DataMap;
        foreach (var kv in petBookData)
        {
            // A tribe node's item count is its number of pet types, which matches the child
            // entries added in the loop below.
            if (kv.Value.Count > 0)
            {
                TreePageData treePageData = default;
                treePageData.index = kv.Key;
                treePageData.name = GetTribe(kv.Key);
                // Tribes with no pets get no tree node; tribe 0's node is the one passed true.
                var item = m_PetBookTreeView.AddTreeItem(kv.Value.Count, kv.Key == 0, treePageData);
                foreach (var _kv in kv.Value)
                {
                    //短名称
                    TreePageData treePageData1 = default;
                    // The name table is fetched once before the loops and queried with
                    // TryGetValue, so a missing type falls to the generic label instead of being
                    // dropped as in InitPetBookData.
                    if (showName.TryGetValue(_kv.Key,out PetTypesNameConfig ptnc))
                    {
                        treePageData1.name = ptnc.Name;
                    }
                    else
                    {
                        // The tree keeps pet types without a name config, under a generic label.
                        treePageData1.name = "未分类";
                    }
                    // index is the pet type and fatherIndex is the tribe, so a child addresses
                    // petBookData[fatherIndex][index].
                    treePageData1.index = _kv.Key;
                    treePageData1.fatherIndex = kv.Key;
                    item.AddChildData(treePageData1);
                }
            }
        }
    }
    /// <summary>
    /// 刷新装备上的技能
    /// </summary>
    void RefreshSolderMagicData(string kuid)
    {

    }
    /// <summary>
    /// 初始话所有装备技能
    /// </summary>
    public void SetAllSolerMagicData()
    {
    }
    private void OnPetRecycleCallback(byte[] data)
    {
    }

    private void OnRidePetCallback(byte[] data)
    {
        Proto_SC_Pet_Ride rep = NetManager.ReadMsg<Proto_SC_Pet_Ride>(data);
        // Ride results are shown only when the ride child panel is fully open; in any other state
        // they are dropped.
        switch (UIManager.GetChildPanel<PetRideChildPanel>().eUIState)
        {
            case EUIState.Open:
                OnEvent.Dispatch(PET_TYPE_EVENT.RIDE_PET_STATE, rep);
                break;
            case EUIState.PreOpen:
            case EUIState.Init:
            case EUIState.Closing:
            case EUIState.Close:
                break;
        }
    }

    private void OnPetPrayCallback(byte[] data)
    {
        Proto_SC_Pray msg = NetManager.ReadMsg<Proto_SC_Pray>(data);
        var panel = UIManager.GetUIPanel<PrayPanel>();
        // An open pray panel is refreshed by event; otherwise the message opens it.
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.PET_PRAY, msg);
        }
        else
        {
            panel.Open(msg);
        }
    }


    /// <summary>
    /// Only the type is sent; no uid field is set on this message.
    /// </summary>
    public void SendPetRecycle(string type)
    {
        Proto_CS_PetCodeWindows msg = new Proto_CS_PetCodeWindows();
        msg.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CODE_PET_WINDOWS_FUNC, msg);
    }
    /// <summary>The pet that the pet-equipment screen has picked to wear equipment, -1 for none.</summary>
    public int suitUpEquipPet = -1;

    /// <summary>
    /// Sends under the same opcode whose replies OnPetUpStarCallback handles.
    /// </summary>
    public void SendPetUpStarMessage(string type, int index, string uid)
    {
        Proto_CS_PetUpStar msg = new Proto_CS_PetUpStar();
        msg.Type = type;
        msg.Index = index;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, msg);
    }

    /// <summary>The attributes a pet skin gives, by the skin's item id; null when no skin has that id.</summary>
    public Dictionary<string, double> GetPetSkinAttrData(int skinId)
    {
        // Linear scan of DataList in which the first row with a matching SkinId wins.
        foreach (var config in Manager<ConfigManager>.Instance.GetTbPetSkinConfig().DataList)
        {
            if (config.SkinId == skinId)
                return config.Attr;
        }
        return null;
    }
    /// <summary> 宠物装备 </summary>
    public void SendPetEquip(string type, int itemIndex, int petIndex, string uid)
    {
        Proto_CS_PetEquip msg = new Proto_CS_PetEquip();
        // itemIndex goes into EquipPos and petIndex into Havepetindex; the reply is handled by
        // OnPetEquipCallback.
        msg.Type = type;
        msg.EquipPos = itemIndex;
        msg.Havepetindex = petIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_EQUIP_FUNC, msg);
    }

    /// <summary>
    /// The worn pieces of one pet, by slot (ChildPetEquipPanel's six), as the answer to SendPetEquip.
    /// </summary>
    private void OnPetEquipCallback(byte[] data)
    {
        Proto_SC_PetEquip msg = NetManager.ReadMsg<Proto_SC_PetEquip>(data);
        // The array belongs to the stored pet, so writing into it updates PlayerDataHolder's data
        // directly. Havepetindex indexes the pet list without a range check.
        Proto_ItemData[] equips = PlayerDataHolder.GetPetDatasFromUid(msg.KUid)[msg.Havepetindex].petEquips;
        for (int i = 0; i < equips.Length; i++)
        {
            // Example: with six slots and four pieces returned, slots 0-3 take the pieces and
            // slots 4 and 5 become null. Pieces beyond the array's length are ignored.
            equips[i] = i < msg.Equips.Count ? msg.Equips[i] : null;
        }
        PlayerDataHolder.RefreshData(DataRefreshType.PetData, msg.KUid);
    }

    /// <summary>
    /// 宠物皮肤: type is 激活皮肤, 穿戴皮肤, 卸下皮肤, 穿戴属性 or 卸下属性; the answer keeps the pet's skins.
    /// </summary>
    public void SendPetSkinData(string type, int petIndex, int skinIndex, int petId, string uid)
    {
        Proto_CS_PetSkin msg = new Proto_CS_PetSkin();
        msg.Type = type;
        msg.Index = petIndex;
        msg.SkinIndex = skinIndex;
        msg.PetId = petId;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_SKIN_FUNC, msg);
    }

    private void OnPetSkinCallback(byte[] data)
    {
        Proto_SC_PetSkin msg = NetManager.ReadMsg<Proto_SC_PetSkin>(data);
        // The whole reply is kept as the pet's skinData, replacing the previous one rather than
        // merging. Index selects the pet without a range check.
        PlayerDataHolder.GetPetDatasFromUid(msg.KUid)[msg.Index].skinData = msg;
        PlayerDataHolder.RefreshData(DataRefreshType.PetData, msg.KUid);
    }
    /// <summary>
    /// 发送请求骑乘消息
    /// </summary>
    public void SendRidePetMsg(string type, string uid, int tribe = -2, int petIndex = -1)
    {
        // With no optional arguments, tribe is -2 and the pet index is -1.
        Proto_CS_Pet_Ride msg = new Proto_CS_Pet_Ride();
        msg.Type = type;
        msg.Tribe = tribe;
        msg.Index = petIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, msg);
    }
    public void SendPrayMsg(string type, string uid, int attrId = -1)
    {
        Proto_CS_Pray msg = new Proto_CS_Pray();
        msg.Type = type;
        // attrId goes into Id and is -1 when omitted.
        msg.Id = attrId;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PRAY_FUNC, msg);
    }
    public void SendResetBaseAttr(string type, int index, string uid, int vitalSet = 0, int strSet = 0, int tghSet = 0, int quickSet = 0, int magicSet = 0)
    {
        // The five set values go into the Auto fields and are 0 when omitted.
        Proto_CS_PetResetBase msg = new Proto_CS_PetResetBase();
        msg.Type = type;
        msg.Index = index;
        msg.KUid = uid;
        msg.VitalAuto = vitalSet;
        msg.StrAuto = strSet;
        msg.TghAuto = tghSet;
        msg.QuickAuto = quickSet;
        msg.MagicAuto = magicSet;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC, msg);
    }
    #region 羁绊相关
    /// <summary>
    /// BondConfig is keyed by the full BondId, while AllBondDic is keyed by the group part only, as
    /// InitBondData splits it.
    /// </summary>
    public Dictionary<int, PetBondListConfig> BondConfig;
    public Dictionary<int, PetBondData> AllBondDic;
    void InitBondData()
    {
        var bondDatas = Manager<ConfigManager>.Instance.GetTbPetBondListConfig().DataList;
        // Rows are handled in DataList order, which decides which row is kept when a group and
        // level repeat.
        for (int i = 0; i < bondDatas.Count; i++)
        {
            // Config bond ids encode group and level as group*100+level; for example 1203 splits
            // into bondId 12 and level 3. Level is therefore assumed to stay below 100.
            int bondId = Mathf.FloorToInt(bondDatas[i].BondId / 100f);
            int level = bondDatas[i].BondId - (bondId * 100);
            // The first row seen for a group creates its PetBondData; later rows add levels to it,
            // and a repeated group/level pair keeps the first row and ignores the rest.
            if (!AllBondDic.ContainsKey(bondId))
            {
                PetBondData pd = new PetBondData();
                PetBondSubData pbsd = new PetBondSubData();
                pbsd.Level = level;
                pbsd.Attr = bondDatas[i].Attr;
                pbsd.PetList = bondDatas[i].List;
                pbsd.NeedLevel = bondDatas[i].NeedLevel;
                pbsd.NeedPoint = bondDatas[i].NeedPoint;
                pbsd.costNums = bondDatas[i].CostNums;
                pd.Id = bondId;
                // SubData starts with this row's level, so every group in AllBondDic has at least
                // one level.
                pd.SubData = new Dictionary<int, PetBondSubData>() { { level, pbsd } };
                AllBondDic.Add(bondId, pd);
            }
            else if (!AllBondDic[bondId].SubData.ContainsKey(level))
            {
                PetBondSubData pbsd = new PetBondSubData();
                pbsd.Level = level;
                pbsd.Attr = bondDatas[i].Attr;
                pbsd.PetList = bondDatas[i].List;
                pbsd.NeedLevel = bondDatas[i].NeedLevel;
                pbsd.NeedPoint = bondDatas[i].NeedPoint;
                pbsd.costNums = bondDatas[i].CostNums;
                AllBondDic[bondId].SubData.Add(level, pbsd);
            }
        }
    }
    private void OnPetBondCallback(byte[] data)
    {
    }
    public void SendPetBond(string uid, string type, int petIndex, int bondPetIndex, int costPetIndex, int level)
    {
        // The three pet indices and the level are sent as given: petIndex as Index, plus the bond
        // and cost indices.
        Proto_CS_PetBond msg = new Proto_CS_PetBond();
        msg.KUid = uid;
        msg.Type = type;
        msg.Index = petIndex;
        msg.CostPetIndex = costPetIndex;
        msg.BondPetIndex = bondPetIndex;
        msg.Level = level;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PETBOND_FUNC, msg);
    }
    #endregion
    /// <summary>
    /// 宠物图鉴解锁情况
    /// </summary>
    public Dictionary<int, int> GetPetBoodUnlockData(string uid)
    {
        if (petBookUnlockData.ContainsKey(uid))
        {
            return petBookUnlockData[uid];
        }
        // Unknown uids get a fresh empty map, so additions to it are not stored.
        return new Dictionary<int, int>();
    }
    public int GetPerfectPetSkin(int nowAnimid)
    {
        // Falls back to the animation id passed in when no skin mapping exists.
        var magicEffect = Manager<ConfigManager>.Instance.GetTbPefectPetSkinConfig().GetOrDefault(nowAnimid);
        if (magicEffect != null)
        {
            return magicEffect.SkinId;
        }

        return nowAnimid;
    }
    public void SendUsePetEffect(string uid, string type, int petIndex, int Id)
    {
        // petIndex goes into Index and Id is sent as given.
        Proto_CS_PetMaxCrestEffect msg = new Proto_CS_PetMaxCrestEffect();
        msg.KUid = uid;
        msg.Type = type;
        msg.Index = petIndex;
        msg.Id = Id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_MAX_CREST_EFFECT, msg);
    }
    /// <summary>
    /// 宠物兑换
    /// </summary>
    private void OnPetExchangeCallback(byte[] data)
    {
        Proto_SC_PetExchangeOrMerge msg = NetManager.ReadMsg<Proto_SC_PetExchangeOrMerge>(data);
        // Only this type is handled. An open panel refreshes its left side in place, and a closed
        // one is opened without the message.
        if (msg.Type == "兑换宠物")
        {
            var panel = UIManager.GetUIPanel<PetExchangePanel>();
            if (panel.eUIState == EUIState.Open)
            {
                panel.RefreshLeft();
            }
            else
            {
                panel.Open();
            }
        }
    }
    /// <summary>Pet compounds (合成): the exchange-or-merge request with no pets given up.</summary>
    public List<PetCompoundConfig> CompoundList => Manager<ConfigManager>.Instance.GetTbPetCompoundConfig().DataList;
    /// <summary>
    /// A compound goes out as an exchange with an empty cost list, under the same opcode as
    /// SendPetExchange.
    /// </summary>
    public void SendPetCompound(string uid, string type, int id)
    {
        SendPetExchange(uid, type, id, new List<int>());
    }
    public void SendPetExchange(string uid, string type, int id, List<int> cost)
    {
        Proto_CS_PetExchangeOrMerge msg = new Proto_CS_PetExchangeOrMerge();
        msg.KUid = uid;
        msg.Type = type;
        msg.Id = id;
        // Cost entries are copied in order into the message's repeated field.
        foreach (var item in cost)
        {
            msg.Cost.Add(item);
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE, msg);
    }
    /// <summary>
    /// 改造
    /// </summary>
    private void OnRrfromCallback(byte[] data)
    {
        Proto_SC_ReformMutation msg = NetManager.ReadMsg<Proto_SC_ReformMutation>(data);
        // Each of the two Type strings maps to its own event, and any other type is ignored.
        if (msg.Type == "宠物改造")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.PET_REFORM, msg);
        }
        else if (msg.Type == "替换改造")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.PET_REFORM_REPLACE, msg);
        }
    }
    public void SendRrfrom(string type, int gird, string uid, bool backUp)
    {
        // gird goes into Gird, and Backup carries backUp as given.
        Proto_CS_ReformMutation msg = new Proto_CS_ReformMutation();
        msg.Gird = gird;
        msg.Type = type;
        msg.Backup = backUp;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_REFORM_MUTATION_FUNC, msg);
    }
    /// <summary>
    /// 获取改造数据
    /// </summary>
    public MutationReform GetMutationReformData(int value)
    {
        // Packs five signed six-bit fields into one int: vit in bits 24-29, str 18-23, tou 12-17,
        // qui 6-11, mag 0-5; each field's top bit is its sign, so each value lies in -31..31.
        MutationReform data = new MutationReform
        {
            vit = GetBitValue(value, 24, 29),
            str = GetBitValue(value, 18, 23),
            tou = GetBitValue(value, 12, 17),
            qui = GetBitValue(value, 6, 11),
            mag = GetBitValue(value, 0, 5),
        };
        // Example: a value with 5 in bits 24-28 and bit 29 clear gives vit 5, and with no other
        // bits set every other field is 0.
        return data;
    }
    /// <summary>
    /// Decodes the field occupying bits flg1..flg2 of value as sign-and-magnitude: bits
    /// flg1..flg2-1 hold the magnitude and bit flg2 is the sign. Example with flg1=0, flg2=5: mask
    /// is (1&lt;&lt;5)-1 = 31, so value 0b100011 (35) gives magnitude 3 with the sign bit set,
    /// returning -3.
    /// </summary>
    private int GetBitValue(int value, byte flg1, byte flg2)
    {
        // The mask spans flg2-flg1 bits, one fewer than the field width, because the top bit of
        // the field is the sign and is read separately below.
        int mask = (1 << (flg2 - flg1)) - 1;
        // The shift brings the field down to bit 0, and the mask keeps only its magnitude bits.
        // Example with flg1=6 and flg2=11: bits 6-11 holding 100010 give magnitude 2 with the sign
        // bit set, so the result is -2.
        int fs = (value >> flg1) & mask;
        if (((value >> flg2) & 1) == 1)
        {
            // A set sign bit with magnitude 0 returns 0, so negative zero reads the same as zero.
            return -fs;
        }
        return fs;
    }
    /// <summary>
    /// 回收
    /// </summary>
    /// <param name="itemIndex">物品栏位</param>
    public void SendPetCollectMsg(string type, string uid, int petIndex = -1, int itemIndex = -1, int useItemNum = 0)
    {
        // petIndex and itemIndex are -1 and useItemNum is 0 when omitted.
        Proto_CS_PetRecycleExchange msg = new Proto_CS_PetRecycleExchange();
        msg.Type = type;
        msg.PetIndex = petIndex;
        msg.ItemGrid = itemIndex;
        msg.UseCount = useItemNum;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE, msg);
    }

    private void OnPetCollectCallback(byte[] data)
    {
        Proto_SC_PetRecycleExchange msg = NetManager.ReadMsg<Proto_SC_PetRecycleExchange>(data);
        // Only the open-collection type is handled, and other replies are ignored.
        if(msg.Type== "打开收藏界面")
        {
            // Collection always shows the main player, so the selected uid is reset before
            // opening.
            PlayerDataHolder.SelectPlayerUid = PlayerDataHolder.MainPlayerUid;
            var panel = UIManager.GetUIPanel<PetCollectPanel>();
            // An open panel receives the message through the PET_COLLECT event; a closed one is
            // opened with it.
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(PET_TYPE_EVENT.PET_COLLECT, msg);
            }
            else
            {
                panel.Open(msg);
            }
        }
    }


}
