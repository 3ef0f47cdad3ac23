/*
 * Keeps the client copy of each character's items in step with the server and drives the item UI.
 * Handlers registered in OnInit decode server replies and write them into the per-uid ItemData
 * lists held by PlayerDataHolder. Changes are announced through OnEvent and
 * PlayerDataHolder.RefreshData, and the Send methods build the matching requests. While item
 * updates arrive, newly appraised backpack equipment is queued in FastEquipDict if the character
 * can wear it and it outscores what is worn, with one candidate per equip position. EquipRecord,
 * persisted to a per-uid text file, makes sure each piece is considered only once. The remaining
 * helpers classify item types, map them to worn slots, open item panels, jump to acquisition
 * sources, and turn config tables into equipment scores and grades.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cfg;
using cfg.Common;
using cfg.Item;
using cfg.Skill;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具管理器
/// </summary>
public class ItemManager : Manager<ItemManager>
{
    /// <summary>
    /// Event channel for item changes. FAST_EQUIP is sent when quick-equip candidates change and
    /// OTHER_EQUIP carries another character's item. CHOSE_ITEM_USE, CHOSE_USE_ITEM_TARGET and
    /// SHOW_ITEMINFO refresh panels that are already open. It is created in OnInit and destroyed in
    /// OnDestroy, so dispatching works only between those two calls.
    /// </summary>
    public MEvent<ITEM_TYPE_EVENT, object> OnEvent;
    /// <summary>
    /// The item config table's DataMap keyed by item id, taken as is from ConfigManager at init.
    /// </summary>
    public Dictionary<int, ItemConfig> ItemDic;
    /// <summary>
    /// Per uid, the set of "Time-Id" keys of appraised equipment already considered for quick
    /// equip; the int value is always 1 and only the key's presence matters. LoadFirstGetRecord
    /// fills it from disk, IsFirstTimeGetThisEquip adds to it, and SaveFirstGetRecord writes it
    /// back.
    /// </summary>
    Dictionary<string, Dictionary<string, int>> EquipRecord;
    /// <summary>
    /// Per uid, the quick-equip candidates: the key is the backpack index of the equipment and the
    /// value is the owner's uid. OnItemCallback keeps at most one entry per equip position from
    /// GetEquipPosByType, and the move and update handlers drop an entry when its item leaves that
    /// index.
    /// </summary>
    public Dictionary<string, Dictionary<int, string>> FastEquipDict;
    /// <summary>
    /// Quick-equip switch mirrored from the PlayerPrefs key "FastEquip", where 1 means on.
    /// </summary>
    public bool FastEquip;
    /// <summary>
    /// Weights copied from the equipment score weight table, in table order.
    /// </summary>
    public List<int> m_EquipScoreWeight;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<ITEM_TYPE_EVENT, object>.Create();
        // Server replies are routed by protocol id. OnDestroy unregisters the same six ids, so any
        // handler added here needs a matching Unregister there.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_FUNC, OnItemCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC, OnItemMoveCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC, OnItemRecipeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BACKPACK_FUNC, OnBackPackMessageCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, OnChoseItemCallBack);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_OTHER_EQUIP_FUNC, OnOtherEquipCallback);
        ItemDic = ConfigManager.Instance.GetTbItemConfig().DataMap;
        EquipRecord = new Dictionary<string, Dictionary<string, int>>();
        FastEquipDict = new Dictionary<string, Dictionary<int, string>>();
        // On a first run the preference does not exist yet, so quick equip defaults to on before
        // it is read into FastEquip.
        if (!PlayerPrefs.HasKey("FastEquip")) { PlayerPrefs.SetInt("FastEquip", 1); };
        FastEquip = PlayerPrefs.GetInt("FastEquip") == 1;
        m_EquipScoreWeight = new List<int>();
        System.Collections.Generic.List<EquipScoreWeightConfig> tb = ConfigManager.Instance.GetTbEquipScoreWeightConfig().DataList;
        for (int i = 0; i < tb.Count; i++)
        {
            m_EquipScoreWeight.Add(tb[i].Weight);
        }
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BACKPACK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_OTHER_EQUIP_FUNC);
        OnEvent.Destroy();
        OnEvent = null;

        ItemDic = null;

        foreach (var dict in FastEquipDict.Values)
        {
            dict.Clear();
        }
        FastEquipDict.Clear();
        FastEquipDict = null;

        foreach (var dict in EquipRecord.Values)
        {
            dict.Clear();
        }
        EquipRecord.Clear();
        EquipRecord = null;
        m_EquipScoreWeight.Clear();
        m_EquipScoreWeight = null;
    }

    #region Tcp回调

    void OnItemRecipeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_ItemRecipe>(data);
    }

    /// <summary>
    /// Applies a server-confirmed move by swapping two slots in the uid's item list, so a move onto
    /// an occupied slot becomes an exchange. An index of -1 on either side means there is nothing
    /// to apply, and the list is left untouched.
    /// </summary>
    void OnItemMoveCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_ItemMove>(data);
        if (msg.Fromindex == -1 || msg.Toindex == -1) { return; }
        int fromindex = msg.Fromindex;
        int toindex = msg.Toindex;
        string uid = msg.KUid;
        List<ItemData> lItemData = PlayerDataHolder.GetItemDatasFromUid(uid);

        // After the swap, temp is the item that came from fromindex and now sits at toindex. The
        // destination is always marked used. The source stays used only if the swap brought an
        // item into it, and then that item is renumbered to fromindex.
        var temp = lItemData[fromindex];
        lItemData[fromindex] = lItemData[toindex];
        lItemData[toindex] = temp;
        lItemData[toindex].useFlag = 1;
        if (lItemData[fromindex].data != null)
        {
            lItemData[fromindex].data.Index = fromindex;
        }
        else
        {
            lItemData[fromindex].useFlag = 0;
        }

        // temp.data.Index still holds the old slot here, because the destination is renumbered
        // only afterwards. That is exactly the key the candidate was stored under. Only moves out
        // of the backpack range touch candidates, since only backpack items are ever added.
        if (FastEquipDict.ContainsKey(uid) && fromindex >= CharacterDefine.PACK_ITEM_START_INDEX && IsEquip(temp.data))
        {
            int realIndex = temp.data.Index;
            FastEquipDict[uid].Remove(realIndex);
            OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
        }
        // The moved item takes its new slot number, and RefreshData then lets views of this uid's
        // items redraw.
        lItemData[toindex].data.Index = toindex;
        PlayerDataHolder.RefreshData(DataRefreshType.ItemData, msg.KUid);
    }

    /// <summary>
    /// Applies a batch of per-slot updates for one uid. Each entry either empties its slot (UseFlag
    /// false) or overwrites it with new data. Every change to the quick-equip candidates is
    /// announced with FAST_EQUIP, and a single RefreshData follows the whole batch.
    /// </summary>
    private void OnItemCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Item>(data);
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(msg.KUid);
        for (int i = 0; i < msg.Items.Count; i++)
        {
            Proto_ItemData item = msg.Items[i];
            // item.Index addresses the uid's full item list, with worn slots first and the
            // backpack from PACK_ITEM_START_INDEX, and must lie inside that list.
            int realIndex = item.Index;
            ItemData localItem = itemDatas[realIndex];
            // useFlag is reset first so an emptied slot reads as free. The previous data object
            // stays in place, and useFlag alone marks the slot as empty.
            localItem.useFlag = 0;
            if (!item.UseFlag)
            {
                // An emptied slot can no longer hold a quick-equip candidate, so its entry is
                // dropped and listeners are told.
                if (FastEquipDict.TryGetValue(msg.KUid, out var dict) && dict.ContainsKey(realIndex))
                {
                    dict.Remove(realIndex);
                    OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
                }
                continue;
            }
            localItem.useFlag = 1;
            localItem.data = item;
            // MaxDurable -1 marks an item without durability, which is shown as a full "1/1";
            // otherwise the text is current/max, for example 37 and 50 give "37/50".
            if (localItem.data.MaxDurable == -1)
            {
                localItem.damage = "1/1";
            }
            else
            {
                localItem.damage = string.Format("{0}/{1}", localItem.data.MinDurable, localItem.data.MaxDurable);
            }
            // A Target of 100 or more carries an extra flag in the hundreds: 103 is stored as
            // target 3 with deadTargetFlag 1, while a plain 3 stays 3 with the flag at 0.
            if (localItem.data.Target >= 100)
            {
                localItem.data.Target = localItem.data.Target % 100;
                localItem.deadTargetFlag = 1;
            }
            else
            {
                localItem.deadTargetFlag = 0;
            }

            //装备快速装配
            if (IsEquip(localItem.data))
            {
                // Only appraised equipment gets a score and can become a candidate. The score is
                // stored on the ItemData so that later comparisons against worn items and other
                // candidates reuse it.
                if (localItem.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                {
                    var score = CalCulateEquipScore(localItem.data);
                    localItem.score = score;
                    // The key joins the item's Time and Id, so one piece is considered only once
                    // per uid even if it is resent or moved.
                    var recordKey = $"{localItem.data.Time}-{localItem.data.Id}";
                    // The && order matters. IsFirstTimeGetThisEquip records and saves the key as a
                    // side effect, so it runs only for backpack slots, and worn equipment is never
                    // recorded. Once recorded, a piece is not offered again even if the map, job
                    // or score checks that follow reject it.
                    if (realIndex >= CharacterDefine.PACK_ITEM_START_INDEX && IsFirstTimeGetThisEquip(recordKey, msg.KUid))
                    {
                        TbCommonConfig commonConfig = ConfigManager.Instance.GetTbCommonConfig();
                        var floor = MapManager.instance.currentFloor;
                        // Floors listed in FastEquipExceptMap suppress quick equip, but the piece
                        // has already been recorded as seen.
                        if (!commonConfig.FastEquipExceptMap.ContainsKey(floor))
                        {
                            if (IsEquipCanDress(localItem.data, msg.KUid))
                            {
                                var curEquiped = GetEuqipedItem(localItem.data.Type, msg.KUid);
                                // A piece qualifies when nothing is worn in its slot group or when
                                // it outscores what GetEuqipedItem returns. For two-slot groups
                                // that is only the first occupied slot. An equal score does not
                                // qualify.
                                if (curEquiped == null || curEquiped != null && localItem.score > curEquiped.score)
                                {
                                    if (!FastEquipDict.ContainsKey(msg.KUid))
                                    {
                                        FastEquipDict.Add(msg.KUid, new Dictionary<int, string>());
                                    }
                                    var _dict = FastEquipDict[msg.KUid];
                                    // After the scan, -1 means no candidate shares this equip
                                    // position, so Remove(-1) changes nothing and the new piece is
                                    // simply added. A backpack index means that weaker candidate
                                    // is replaced. -2 means an existing candidate at this position
                                    // scores at least as much, so the new piece is dropped.
                                    int keyTodelate = -1;
                                    //在同栏位
                                    foreach (var kv in _dict)
                                    {
                                        // localItem is non-null and its useFlag was just set to 1,
                                        // so the test depends only on equip positions. Only the
                                        // first candidate at the same position is compared. The
                                        // loop breaks before the dictionary is changed, so it is
                                        // never modified while being enumerated.
                                        var itemData = itemDatas[kv.Key];
                                        if (localItem != null && localItem.useFlag == 1
                                        && GetEquipPosByType(itemData.data.Type) == GetEquipPosByType(localItem.data.Type))
                                        {
                                            if (localItem.score > itemData.score)
                                            {
                                                keyTodelate = kv.Key;
                                                break;
                                            }
                                            else
                                            {
                                                keyTodelate = -2;
                                                break;
                                            }
                                        }
                                    }
                                    if (keyTodelate != -2)
                                    {
                                        _dict.Remove(keyTodelate);
                                        // Indexer assignment, unlike Add, replaces an entry
                                        // already at this index instead of throwing.
                                        _dict[realIndex] = msg.KUid;
                                        OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        PlayerDataHolder.RefreshData(DataRefreshType.ItemData, msg.KUid);
    }

    /// <summary>
    /// Rebuilds another character's equipped item from the item and item-type config tables, since
    /// the message carries only the id, slot and durability. The rebuilt item is handed to
    /// listeners together with the request type and uid.
    /// </summary>
    private void OnOtherEquipCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_OtherEquip>(data);
        Proto_ItemData result = new Proto_ItemData();
        // If the message has no item or its id is missing from the config, an empty Proto_ItemData
        // is still dispatched, so listeners always receive a reply.
        if (msg.Item != null)
        {
            ItemConfig itemConfig = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(msg.Item.Itemid);
            if (itemConfig != null)
            {
                result.Index = msg.Gird;
                result.MinDurable = msg.Item.MinDurable;
                result.MaxDurable = msg.Item.MaxDurable;
                result.Name = itemConfig.Secretname;
                result.Grano = itemConfig.Imagenumber;
                result.Field = itemConfig.Fieldtype;
                result.Target = itemConfig.Target;
                result.Level = itemConfig.Level;
                // The rebuilt item is always marked appraised, and the logout and drop flags are
                // added from the config booleans. Pile is fixed at 1, and a type with no config
                // gets the name 未知.
                result.Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL;
                if (itemConfig.Dropatlogout)
                {
                    result.Flg |= PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS;
                }
                if (itemConfig.Vanishatdrop)
                {
                    result.Flg |= PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS;
                }
                result.Id = msg.Item.Itemid;
                result.Type = itemConfig.Type;
                result.Pile = 1;
                var typeConfig = ConfigManager.Instance.GetTbItemTypeConfig().GetOrDefault(itemConfig.Type);
                result.TypeName = typeConfig != null ? typeConfig.Name : "未知";
                result.UseFlag = true;
            }
        }
        OtherEquipStruct otherEquipStruct = new OtherEquipStruct()
        {
            itemData = result,
            type = msg.Type,
            uid = msg.KUid
        };
        OnEvent.Dispatch(ITEM_TYPE_EVENT.OTHER_EQUIP, otherEquipStruct);
    }

    /// <summary>
    /// Asks the server for the item in slot index of character uid; OnOtherEquipCallback handles
    /// the reply.
    /// </summary>
    public void SendOtherEquip(string type, string uid, int index)
    {
        Proto_CS_OtherEquip request = new Proto_CS_OtherEquip();
        request.Type = type;
        request.Gird = index;
        request.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_OTHER_EQUIP_FUNC, request);
    }

    /// <summary>
    /// The first reply opens the item choice panel with a title and position picked by ListType.
    /// List types other than 1 to 3 open it with the panel data's defaults. While the panel is
    /// open, later replies are dispatched as CHOSE_ITEM_USE so the panel refreshes in place.
    /// </summary>
    private void OnChoseItemCallBack(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_ItemList>(data);
        ChoseItemPanel choseItemPanel = UIManager.GetUIPanel<ChoseItemPanel>();
        if (choseItemPanel.eUIState != EUIState.Open)
        {
            ChoseItemPanelData data_ = new ChoseItemPanelData();
            data_.info = msg;
            if (msg.ListType == 1)
            {
                data_.title = "提升忠诚";
                data_.position = new Vector2(0, -10);
            }
            else if (msg.ListType == 2)
            {
                data_.title = "特殊采集";
                data_.position = new Vector2(263, 0);
            }
            else if (msg.ListType == 3)
            {
                data_.title = "选择灵装";
                data_.position = new Vector2(79, 0);
            }
            choseItemPanel.Open(data_);
        }
        else
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.CHOSE_ITEM_USE, msg);
        }
    }

    #endregion


    #region Send消息

    /// <summary>
    /// haveitemindex and toindex are slots in the item list of the character named by uid.
    /// selectIndex -1 and useNum 1 are sent when the caller passes nothing.
    /// </summary>
    public void SendUseItem(int x, int y, int haveitemindex, string uid, int toindex = 0, int selectIndex = -1, int useNum = 1)
    {
        Proto_CS_UseItem msg = new Proto_CS_UseItem();
        msg.X = x;
        msg.Y = y;
        msg.Haveitemindex = haveitemindex;
        msg.Toindex = toindex;
        msg.Selectindex = selectIndex;
        msg.Usecount = useNum;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_USE_ITEM_FUNC, msg);
    }

    /// <summary>
    /// Picking up names only the world object index and carries no uid.
    /// </summary>
    public void SendItemPickup(int objindex)
    {
        Proto_CS_PickupItem msg = new Proto_CS_PickupItem();
        msg.Objindex = objindex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PICKUP_ITEM_FUNC, msg);
    }

    public void SendItemDrop(int x, int y, int itemindex, string uid)
    {
        Proto_CS_DropItem msg = new Proto_CS_DropItem();
        msg.X = x;
        msg.Y = y;
        msg.Itemindex = itemindex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_DROP_ITEM_FUNC, msg);
    }

    public void SendItemMove(int fromindex, int toindex, string uid, int num = -1)
    {
        Proto_CS_MoveItem msg = new Proto_CS_MoveItem();
        msg.Fromindex = fromindex;
        msg.Toindex = toindex;
        // num defaults to -1 when the caller gives no count.
        msg.Num = num;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MOVE_ITEM_FUNC, msg);
    }

    public void SendItemRecipe(int haveskillindex, string uid)
    {
        Proto_CS_ItemRecipe msg = new Proto_CS_ItemRecipe();
        msg.Haveskillindex = haveskillindex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC, msg);
    }

    public void SendSafeCodeMessage(string type, string pwd, string uid)
    {
        Proto_CS_PlayerMgr msg = new Proto_CS_PlayerMgr();
        msg.Type = type;
        msg.Pass = pwd;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_FUNC, msg);
    }

    /// <summary>
    /// 掉落拦截: the items kept from dropping (blockMap) and whether the blocking is on, as
    /// DropBlacklistPanel leaves them.
    /// </summary>
    public void SendDropBlacklistMsg(string type, string uid, Proto_SC_DropItemBlock info)
    {
        Proto_CS_DropItemBlock msg = new Proto_CS_DropItemBlock();
        msg.Type = type;
        msg.Open = info.Open;
        msg.BlockMap.Add(info.BlockMap);
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_DROP_ITEM_BLOCK_FUNC, msg);
    }

    public void SendBackPackMessage(string type, string uid)
    {
        // Both overloads use the backpack protocol; the longer one also fills the item index and
        // count for type strings that act on one slot.
        Proto_CS_Backpack msg = new Proto_CS_Backpack();
        msg.Type = type;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, msg);
    }

    public void SendBackPackMessage(string type, int index, int num, string uid)
    {
        Proto_CS_Backpack msg = new Proto_CS_Backpack();
        msg.Type = type;
        msg.Haveitemindex = index;
        msg.Num = num;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, msg);
    }

    //修理单件物品
    public void SendRepairOneMessage(int index, string uid)
    {
        // Same backpack protocol as SendBackPackMessage, with the type string fixed and the item
        // index of the piece to repair.
        Proto_CS_Backpack msg = new Proto_CS_Backpack();
        msg.Type = "修理单件";
        msg.KUid = uid;
        msg.Haveitemindex = index;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, msg);
    }

    public void SendPetUpStarMessage(string type, int index, string uid)
    {
        Proto_CS_PetUpStar msg = new Proto_CS_PetUpStar();
        msg.Type = type;
        msg.Index = index;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, msg);
    }

    public void SendUseItemToTargetMessage(string type, int index, int targetIndex, string uid)
    {
        // Reuses the backpack protocol and puts the target into Objindex beside the item index.
        Proto_CS_Backpack msg = new Proto_CS_Backpack();
        msg.Type = type;
        msg.Haveitemindex = index;
        msg.Objindex = targetIndex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, msg);
    }

    public void OpenChoseItem(string mainType, int subTtype, string uid, int petIndex = -1)
    {
        // Requests a list of selectable items; the reply reaches OnChoseItemCallBack, which opens
        // or refreshes the choice panel.
        Proto_CS_ItemList msg = new Proto_CS_ItemList();
        msg.Type = mainType;
        msg.ListType = subTtype;
        msg.PetIndex = petIndex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, msg);
    }

    public void SendChoseItemUse(string mainType, int subTtype, string uid, int petIndex, int bagIndex)
    {
        // Same message as OpenChoseItem, with BagIndex added for the backpack slot the player
        // picked.
        Proto_CS_ItemList msg = new Proto_CS_ItemList();
        msg.Type = mainType;
        msg.ListType = subTtype;
        msg.PetIndex = petIndex;
        msg.BagIndex = bagIndex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, msg);
    }
    #endregion

    //获取快捷栏第一个空位置
    public int GetFirtEmptyCell(string uid)
    {
        // Scans from PACK_ITEM_START_INDEX up to the character's itemGridNum, so only unlocked
        // cells count, and a null entry or useFlag 0 counts as free. Returns 0 when every cell is
        // in use.
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < PlayerDataHolder.GetPlayerFromUid(uid).itemGridNum; i++)
        {
            if (itemDatas[i] == null || itemDatas[i].useFlag == 0)
            {
                return i;
            }
        }
        return 0;
    }

    public void OnBackPackMessageCallback(byte[] data)
    {
        // Acts only on the 选择对象数据 reply: it opens SelectPanel from the backpack when the reply
        // first arrives, or sends CHOSE_USE_ITEM_TARGET to the panel if it is already open. Other
        // reply types are not handled here.
        var msg = NetManager.ReadMsg<Proto_SC_Backpack>(data);

        if (msg.Type == "选择对象数据")
        {
            var panel = UIManager.GetUIPanel<SelectPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(SELECTPANEL_OPEN_FROM.BACK, msg);
            }
            else
            {
                OnEvent.Dispatch(ITEM_TYPE_EVENT.CHOSE_USE_ITEM_TARGET, msg);
            }
        }
    }

    public bool IsPetEquip(Proto_ItemData info)
    {
        // Pet equipment is item types 67 to 70 inclusive.
        if (info.Type >= 67 && info.Type <= 70)
        {
            return true;
        }
        return false;
    }

    public bool IsEquip(Proto_ItemData info)
    {
        // Equipment is every type below 23, the same 0 to 22 range that IsEquipCanDress has level
        // caps for. IsItem is its exact complement.
        if (info.Type < 23)
        {
            return true;
        }
        return false;
    }

    public bool IsItem(Proto_ItemData info)
    {
        return !IsEquip(info);
    }


    /// <summary>
    /// The pivot is fixed at the centre. If ItemInfoPanel is already open, the new data is
    /// dispatched as SHOW_ITEMINFO so the open panel swaps its content instead of being opened
    /// again. The other ShowItem and ShowItemTemplate overloads follow the same open-or-dispatch
    /// pattern.
    /// </summary>
    public void ShowItem(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, ITEM_INFO_PANEL_TYPE type = ITEM_INFO_PANEL_TYPE.NONE, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null, bool isOpenMask = false)
    {
        ItemInfoData data = new ItemInfoData()
        {
            info = info,
            type = type
            , _callback = _callback
            , Poinv = new Vector2(0.5f, 0.5f)
            , _hidecallback = _hidecallback
            , anchoredPosition = anchoredPosition
            , anchorMin = anchorMin
            , anchorMax = anchorMax
            , isOpenMask = isOpenMask
        };

        ItemInfoPanel ItemInfoPanel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (ItemInfoPanel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, data);
        }
        else
        {
            ItemInfoPanel.Open(data);
        }
    }

    /// <summary>
    /// Same as the overload above, but the caller chooses the pivot, and there is no mask option,
    /// so isOpenMask keeps its default.
    /// </summary>
    public void ShowItem(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 Poinv, ITEM_INFO_PANEL_TYPE type = ITEM_INFO_PANEL_TYPE.NONE, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {
        ItemInfoData data = new ItemInfoData()
        {
            info = info,
            type = type
            , _callback = _callback
            , _hidecallback = _hidecallback
            , anchoredPosition = anchoredPosition
            , anchorMin = anchorMin
            , anchorMax = anchorMax
            , Poinv = Poinv,
        };

        ItemInfoPanel ItemInfoPanel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (ItemInfoPanel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, data);
        }
        else
        {
            ItemInfoPanel.Open(data);
        }
    }

    /// <summary> The short form: centred on the screen, at anchoredPosition. </summary>
    public void ShowItem(Proto_ItemData info, Vector2 anchoredPosition = default)
    {
        ShowItem(info, anchoredPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }

    public void ShowItem(Proto_ItemData info, RectTransform trans, float offectX)
    {
        // Places the panel beside a UI element. The element's screen position is converted to UI
        // coordinates and shifted by offectX. The pivot is picked by height: above 500 it is
        // (0,1), below 250 it is (0,0), and in between it is (0,0.5), so y 320 gives (0,0.5).
        // Anchors at (0,0) measure the position from the parent's bottom-left corner.
        Vector3 anchoredPosition = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        anchoredPosition.x += offectX;//偏移量
        Vector2 Poinv;
        if (anchoredPosition.y > 500)
        {
            Poinv = new Vector2(0, 1);
        }
        else if (anchoredPosition.y < 250)
        {
            Poinv = new Vector2(0, 0);
        }
        else
        {
            Poinv = new Vector2(0, 0.5f);
        }

        ShowItem(info, new Vector2(anchoredPosition.x, anchoredPosition.y), new Vector2(0, 0), new Vector2(0, 0), Poinv
        , ITEM_INFO_PANEL_TYPE.NONE, null, null);
    }

    public void ShowItemTemplate(int id, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 Poinv, Action _hidecallback = null, bool isOpenMask = false, int num = 0)
    {
        // Shows an item by its config id instead of an owned item's data, using showType TEMPLATE
        // and an optional count num.
        ItemInfoData data = new ItemInfoData()
        {
            id = id,
            num = num,
            anchoredPosition = anchoredPosition,
            anchorMin = anchorMin,
            anchorMax = anchorMax,
            _hidecallback = _hidecallback,
            Poinv = Poinv,
            showType = ITEM_INFO_SHOW_TYPE.TEMPLATE,
            isOpenMask = isOpenMask
        };

        ItemInfoPanel ItemInfoPanel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (ItemInfoPanel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, data);
        }
        else
        {
            ItemInfoPanel.Open(data);
        }
    }

    public void ShowItemTemplate(int id, Vector2 anchoredPosition = default)
    {
        ShowItemTemplate(id, anchoredPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }

    public void ShowItemTemplateByTrans(int id, RectTransform trans, float offectX, float offectY, Vector2 poinv, int num = 0)
    {
        // Unlike ShowItem with a transform, the caller supplies both offsets and the pivot here.
        Vector3 anchoredPosition = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        anchoredPosition.x += offectX;//偏移量
        anchoredPosition.y += offectY;

        ShowItemTemplate(id, new Vector2(anchoredPosition.x, anchoredPosition.y), new Vector2(0, 0), new Vector2(0, 0), poinv, null, false, num);
    }

    public bool CanUseInBattle(Proto_ItemData info, string uid = "")
    {
        // An empty uid means the main player, whose pet count is checked below.
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }

        // Usable only when appraised and one of these holds: Battleuseflg is 1, the type is below
        // 8, or the type is 40 while the uid owns fewer than 5 pets. Since && binds tighter than
        // ||, the pet count matters only for type 40.
        bool flag = info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL)
        && (info.Battleuseflg == 1 || info.Type < 8 || info.Type == 40 && PlayerDataHolder.HavePetCount(uid) < 5);
        // In PVPSky battles, types 23, 42 and 43 are refused whatever the checks above decided.
        if (BattleDataHolder.BattleActivity == BattleActivityType.PVPSky)
        {
            if (info.Type == 23 || info.Type == 43 || info.Type == 42)
            {
                flag = false;
            }
        }
        return flag;
    }

    public void LoadSprite(Image img, uint picId, bool native = true)
    {
        // An external asset-bundle path for picId is preferred and loaded asynchronously.
        // Otherwise the icon ItemIcon/{picId}.png is loaded from the project, and native size is
        // applied only on that path.
        string staticPicPath = ExternalAbManager.GetStaticPicPath(picId);

        if (staticPicPath == null)
        {
            var imageFile = string.Format("assets/res/art/ui/atlastex/ItemIcon/{0}.png", picId);
            SpriteLoaderExtension.LoadSpriteFromProject(img, imageFile).SetNativeSize(native);
        }
        else
        {
            ExternalAbManager.LoadSpriteAsync(img, staticPicPath);
        }
    }

    public string GetQualityName(int quality)
    {
        // Quality 0 to 3 maps to green, purple, gold and orange; any value above 3 gives an empty
        // string.
        List<string> names = new List<string>() { "绿色", "紫色", "金色", "橙色" };
        if (quality > names.Count - 1) { return ""; }
        return names[quality];
    }

    public string GetQualityPath(int quality)
    {
        // Quality 0 and values outside 1 to 4 have no frame sprite and return null, so callers
        // must handle null.
        string titlePath = null;
        switch (quality)
        {
            case 0:
                titlePath = null;
                break;
            case 1:
                titlePath = "assets/res/art/ui/atlastex/Item/img_tipsquality01.png";
                break;
            case 2:
                titlePath = "assets/res/art/ui/atlastex/Item/img_tipsquality02.png";
                break;
            case 3:
                titlePath = "assets/res/art/ui/atlastex/Item/img_tipsquality03.png";
                break;
            case 4:
                titlePath = "assets/res/art/ui/atlastex/Item/img_tipsquality04.png";
                break;
            default:
                break;
        }
        return titlePath;
    }

    public void GoToSource(int resourceId, int itemId = -1)
    {
        // Jumps to where an item can be obtained, choosing the target by the resource config's
        // SourceId and passing its TypeId on. An unknown resource id or SourceId does nothing.
        // Several branches first check a condition and show a tip instead of jumping.
        ItemResourceConfig config = ConfigManager.Instance.GetTbItemResourceConfig().GetOrDefault(resourceId);
        if (config != null)
        {
            switch (config.SourceId)
            {
                case 0://跳商城
                case 11:
                    // Closing an open store first means ShopManager always opens the store fresh
                    // for config.TypeId and itemId.
                    var panel = UIManager.GetUIPanel<StoreMainPanel>();
                    if (panel.eUIState == EUIState.Open)
                    {
                        panel.Close();
                    }
                    ShopManager.Instance.Open(PlayerDataHolder.SelectPlayerUid, config.TypeId, itemId);
                    break;
                case 1://跳活动
                    ActivityManager.Instance.OpenActivity(config.TypeId);
                    break;
                case 2://跳营地
                    MakeManager.Instance.Open(config.TypeId, itemId);
                    break;
                case 3://弹出百科(方舟伊甸)
                    CollectionManager.Instance.Open(PlayerDataHolder.SelectPlayerUid);
                    break;
                case 4://常规活动
                    var task = UIManager.GetUIPanel<taskPanel>();
                    task.Open();
                    break;
                case 5://其他活动
                    ActivityManager.Instance.OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.AUTO_OPEN_ACTIVITY, config.TypeId);
                    break;
                case 6://跳地图
                    // Both guards end the jump. break leaves the switch, return leaves the method,
                    // and nothing follows the switch either way. WarpPoint must hold at least
                    // three values, each cast to ushort for MapPoint.
                    if (BattleDataHolder.IsInBattle)
                    {
                        NotifyManager.Instance.Tip("正在战斗中，无法前往");
                        break;
                    }
                    if (PlayerDataHolder.playerData.encounterStatus != 0)
                    {
                        NotifyManager.Instance.Tip("自动挂机中无法行动！");
                        return;
                    }
                    var pos = config.WarpPoint;
                    MapPoint des = new MapPoint((ushort)pos[0], (ushort)pos[1], (ushort)pos[2]);
                    PlayerManager.Instance.playerEntity.GeneralPointMoveTo(des);
                    break;
                case 7:
                    TradeManager.Instance.OpenExchange();
                    break;
                case 8:
                    PetManager.Instance.OpenPetMain(PlayerDataHolder.SelectPlayerUid, -1, config.TypeId);
                    break;
                case 9:
                    var info = UIManager.GetUIPanel<RoleInfoPanel>();
                    info.Open(false);
                    break;
                case 10:
                    UIManager.GetUIPanel<SkillLearnPanel>().Open();
                    break;
                case 12:
                    ShopManager.Instance.SendGetStoreList("商店列表", PlayerDataHolder.SelectPlayerUid, config.TypeId);
                    break;
                case 13:
                    if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
                    {
                        NotifyManager.Instance.Tip("你还没有工会哦！");
                        break;
                    }
                    FamilyManager.Instance.Open(config.TypeId);
                    break;
                case 14:
                    UIManager.GetUIPanel<PetBookPanel>().OpenPage(config.TypeId);
                    break;
                case 15:
                    var player = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
                    // Setting up a stall requires the selected character to be at mapId 0 and
                    // floor 1000.
                    if (player.mapId != 0 || player.floor != 1000)
                    {
                        NotifyManager.Instance.Tip("当前选中的角色不在法兰城，不能摆摊");
                        break;
                    }
                    StallManager.Instance.OpenStall(PlayerDataHolder.SelectPlayerUid);
                    break;
                case 16:
                    // The bounty feature opens only at or above the trust table's OpenLevel; below
                    // it the table's own tip text is shown.
                    if (PlayerDataHolder.playerData.level >= ConfigManager.Instance.GetTbTrustBaseConfig().OpenLevel)
                    {
                        BountyOfferedManager.Instance.OpenBountyOffered(PlayerDataHolder.SelectPlayerUid);
                    }
                    else
                    {
                        NotifyManager.Instance.Tip(ConfigManager.Instance.GetTbTrustBaseConfig().OpenLevelTip);
                    }
                    break;
                case 17:
                    UIManager.GetUIPanel<AutoBattleNavigationPanel>().Open();
                    break;
                case 18:
                    if (BattleDataHolder.IsInBattle)
                    {
                        NotifyManager.Instance.Tip("战斗下不允许操作哟！");
                        break;
                    }
                    UIManager.GetUIPanel<FastPunchPanel>().Open(PlayerDataHolder.MainPlayerUid);
                    break;
                case 19:
                    if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
                    {
                        NotifyManager.Instance.Tip("你还没有公会哦！");
                        break;
                    }
                    FamilyManager.Instance.SendFamily("NPC传送", 0, "3");
                    break;
                case 20:
                    PetManager.Instance.SendPrayMsg("获取数据", PlayerDataHolder.SelectPlayerUid);
                    break;
                case 21:
                    RoleManager.Instance.SendHpFp("获取血池道具", PlayerDataHolder.SelectPlayerUid);
                    break;
                case 22:
                    ActivityManager.Instance.SendBlindboxDraw("获取数据", PlayerDataHolder.SelectPlayerUid, null);
                    break;
                default:
                    break;
            }
        }
    }

    public ItemData GetEuqipedItem(int itemType, string uid)
    {
        // Maps an equipment type to the worn slot that would hold it: 0 to 7 uses slot 2 then 3, 8
        // to 9 slot 0, 10 to 12 slot 1, 13 to 14 slot 4, and 15 to 21 slot 5 then 6. For two-slot
        // groups the second slot is read only when the first is empty. Type 22 and above, or an
        // empty slot, yields null.
        ItemData equipped;
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        if (itemType <= 7)
        {
            equipped = itemDatas[2];
            if (equipped == null || equipped.useFlag == 0)
            {
                equipped = itemDatas[3];
            }
        }
        else if (itemType >= 8 && itemType <= 9)
        {
            equipped = itemDatas[0];
        }
        else if (itemType >= 10 && itemType <= 12)
        {
            equipped = itemDatas[1];
        }
        else if (itemType >= 13 && itemType <= 14)
        {
            equipped = itemDatas[4];
        }
        else if (itemType >= 15 && itemType <= 21)
        {
            equipped = itemDatas[5];
            if (equipped == null || equipped.useFlag == 0)
            {
                equipped = itemDatas[6];
            }
        }
        else
        {
            equipped = null;
        }
        if (equipped == null || equipped.useFlag == 0)
        {
            return null;
        }
        else
        {
            return equipped;
        }
    }
    int GetEquipPosByType(int equipType)
    {
        // Groups types into positions 1 to 5 with the same ranges GetEuqipedItem uses, and puts
        // everything else, type 22 included, into 6. For example, types 15 and 18 both give 5, so
        // OnItemCallback lets them compete for one candidate place.
        if (equipType <= 7)
        {
            return 1;
        }
        else if (equipType >= 8 && equipType <= 9)
        {
            return 2;
        }
        else if (equipType >= 10 && equipType <= 12)
        {
            return 3;
        }
        else if (equipType >= 13 && equipType <= 14)
        {
            return 4;
        }
        else if (equipType >= 15 && equipType <= 21)
        {
            return 5;
        }
        else
        {
            return 6;
        }
    }

    public void CleanFastEquipByUid(string uid)
    {
        // Clears the uid's candidates but keeps its inner dictionary; a uid that never had
        // candidates sends no event.
        if (FastEquipDict.ContainsKey(uid))
        {
            FastEquipDict[uid].Clear();
            OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
        }
    }

    public void ShowEuqipCompare(Proto_ItemData baseEquip, Proto_ItemData equiped, ITEM_INFO_PANEL_TYPE OpenFrom, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null)
    {
        // Does nothing when the compare panel is already open; unlike ShowItem, no refresh event
        // is sent.
        EquipComparePanel panel = UIManager.GetUIPanel<EquipComparePanel>();
        if (panel.eUIState != EUIState.Open)
        {
            panel.Open(baseEquip, equiped, OpenFrom, _callback);
        }
    }

    public void ShowTradePanel(Proto_ItemData item, TradeData tradeData, bool buy)
    {
        // Instead of the SHOW_ITEMINFO refresh that ShowItem uses, an open ItemInfoPanel is closed
        // and reopened so tradeData can be passed to Open.
        ItemInfoData data = new ItemInfoData()
        {
            info = item,
            anchoredPosition = new Vector2(-210, 0),
            showType = buy ? ITEM_INFO_SHOW_TYPE.TRADE_BUY : ITEM_INFO_SHOW_TYPE.TRADE_SELL,
            isOpenMask = true,
        };

        ItemInfoPanel ItemInfoPanel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (ItemInfoPanel.eUIState == EUIState.Open)
        {
            ItemInfoPanel.Close();
        }
        ItemInfoPanel.Open(data, tradeData);
    }

    public void GotoItemDefaultSource(int itemId)
    {
        // Only the first entry of the item's Resource list is used; a missing config or an empty
        // list does nothing.
        ItemConfig itemConfig = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(itemId);
        if (itemConfig != null)
        {
            List<int> sourceIds = itemConfig.Resource;
            if (sourceIds.Count > 0)
            {
                GoToSource(sourceIds[0], itemId);
            }
        }
    }

    #region 道具选择逻辑
    public List<ItemData> GetItemByType(string uid, int itemType)
    {
        // Collects used backpack slots, from PACK_ITEM_START_INDEX to the end of the list, whose
        // type equals itemType. Worn slots are skipped.
        List<ItemData> result = new List<ItemData>();
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < itemDatas.Count; i++)
        {
            ItemData item = itemDatas[i];
            if (item != null && item.useFlag == 1 && item.data.Type == itemType)
            {
                result.Add(item);
            }
        }
        return result;
    }
    public int GetItemNumByUid(string uid, int itemId)
    {
        // Sums Pile over matching backpack stacks, so stacks of 5 and 3 of one id give 8; the
        // result is 0 when there are none.
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        int res = 0;
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < itemDatas.Count; i++)
        {
            ItemData item = itemDatas[i];
            if (item != null && item.useFlag == 1 && item.data.Id == itemId)
            {
                res = res + item.data.Pile;
            }
        }
        return res;
    }
    #endregion

    #region 装备自动分析
    int CalCulateEquipScore(Proto_ItemData item)
    {
        // Base stats are weighted and divided by 3, the four Mod values are weighted by 10 each,
        // and the six status values count once each. For example, Hp 100 and AttackPower 10 give
        // (98.5 + 32.1) / 3 ≈ 43.53, and ModCritical 2 adds 20, so 63.53 truncates to 63.
        Proto_EquipData equip = item.Equip;
        float value = (equip.Hp * 0.985f + equip.Forcepoint * 0.522f + equip.AttackPower * 3.21f + equip.DefencePower * 1.71f + equip.Agility * 2.9f + equip.MagicPower * 7.0f + equip.Recovery * 5.2f + equip.Rss * 9.6f + equip.Adm * 3.0f) / 3.0f;
        float change = (equip.ModAvoid + equip.ModCounter + equip.ModCritical + equip.ModHitrate) * 10f;
        float sp = (equip.Poison + equip.Sleep + equip.Stone + equip.Drunk + equip.Confusion + equip.Amnesia) * 1.0f;
        return (int)(value + change + sp);
    }

    bool IsFirstTimeGetThisEquip(string recordkey, string uid)
    {
        //recordkey => $"{item.Time}-{item.Id}" 可以保证每个菜单打造的装备是有效新鉴定的装备
        if (EquipRecord.TryGetValue(uid, out var dict))
        {
            if (dict.ContainsKey(recordkey))
            {
                return false;
            }
            else
            {
                dict.Add(recordkey, 1);
                SaveFirstGetRecord(uid);
                return true;
            }
        }
        else
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            dictionary.Add(recordkey, 1);
            EquipRecord.Add(uid, dictionary);
            SaveFirstGetRecord(uid);
            return true;
        }
    }
    void SaveFirstGetRecord(string uid)
    {
        // Rewrites the uid's file under FileUtil.TempPath with one key per line. StreamWriter
        // opened on a path overwrites the file, so it always matches the in-memory set. The int
        // values are not written.
        if (EquipRecord.ContainsKey(uid))
        {
            string savePath = FileUtil.TempPath + @"/FastEquip_" + uid + ".txt";
            var dict = EquipRecord[uid];
            using (StreamWriter outputFile = new StreamWriter(savePath))
            {
                foreach (var kv in dict)
                {
                    outputFile.WriteLine(kv.Key);
                }
            }
        }

    }
    public void LoadFirstGetRecord(string uid)
    {
        // Reads saved keys only when nothing is held for the uid yet, and a missing file counts as
        // an empty set. Because uids already present are skipped, this must run before the first
        // item update for that uid. Otherwise IsFirstTimeGetThisEquip starts a fresh set and the
        // next save rewrites the file with only the new keys.
        if (!EquipRecord.ContainsKey(uid))
        {
            string readPath = FileUtil.TempPath + @"/FastEquip_" + uid + ".txt";
            var dict = new Dictionary<string, int>();
            if (File.Exists(readPath))
            {
                using (StreamReader sr = new StreamReader(readPath))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        dict[line] = 1;
                    }
                }
            }
            EquipRecord.Add(uid, dict);
        }
    }


    public bool IsEquipCanDress(Proto_ItemData equipData, string uid)
    {
        // Wearable when the item's Level is at or below the cap that the character's job config
        // gives for its type, one JobsConfig field for each type from 0 to 22. For example, a
        // level 5 piece of type 0 needs ITEMSWORD of at least 5. An unknown job or any other type
        // returns false.
        int jobId = PlayerDataHolder.GetPlayerFromUid(uid).Job;
        JobsConfig tJob = ConfigManager.Instance.GetTbJobsConfig().GetOrDefault(jobId);
        if (tJob == null) return false;
        bool flag = false;
        switch (equipData.Type)
        {
            case 0:
                flag = equipData.Level <= tJob.ITEMSWORD;
                break;
            case 1:
                flag = equipData.Level <= tJob.ITEMAXE;
                break;
            case 2:
                flag = equipData.Level <= tJob.ITEMSPEAR;
                break;
            case 3:
                flag = equipData.Level <= tJob.ITEMSTAFF;
                break;
            case 4:
                flag = equipData.Level <= tJob.ITEMBOW;
                break;
            case 5:
                flag = equipData.Level <= tJob.ITEMKNIFE;
                break;
            case 6:
                flag = equipData.Level <= tJob.ITEMBOOMERANG;
                break;
            case 7:
                flag = equipData.Level <= tJob.ITEMSHIELD;
                break;
            case 8:
                flag = equipData.Level <= tJob.ITEMHELM;
                break;
            case 9:
                flag = equipData.Level <= tJob.ITEMHAT;
                break;
            case 10:
                flag = equipData.Level <= tJob.ITEMARMOUR;
                break;
            case 11:
                flag = equipData.Level <= tJob.ITEMCLOTHES;
                break;
            case 12:
                flag = equipData.Level <= tJob.ITEMROBE;
                break;
            case 13:
                flag = equipData.Level <= tJob.ITEMBOOTS;
                break;
            case 14:
                flag = equipData.Level <= tJob.ITEMSHOES;
                break;
            case 15:
                flag = equipData.Level <= tJob.ITEMBRACELET;
                break;
            case 16:
                flag = equipData.Level <= tJob.ITEMMUSIC;
                break;
            case 17:
                flag = equipData.Level <= tJob.ITEMNECKLACE;
                break;
            case 18:
                flag = equipData.Level <= tJob.ITEMRING;
                break;
            case 19:
                flag = equipData.Level <= tJob.ITEMBELT;
                break;
            case 20:
                flag = equipData.Level <= tJob.ITEMEARRING;
                break;
            case 21:
                flag = equipData.Level <= tJob.ITEMAMULET;
                break;
            case 22:
                flag = equipData.Level <= tJob.ITEMCRYSTAL;
                break;
            default:
                break;
        }
        return flag;
    }

    public int GetEquipScoreLevel(int maxWeight, List<float> weightRecord, List<int> scoreRecord)
    {
        // Turns per-attribute results into one grade. The two lists are read in step by index, and
        // only their products are summed and divided by maxWeight. Ratios 0.5 and 1.0 with weights
        // 2 and 2 and maxWeight 4 give 0.25 + 0.5 = 0.75, so the score is 75. The grade is the Id
        // of the first level row whose Score exceeds that; if none does, it stays 0.
        List<EquipScoreLevelConfig> tb = ConfigManager.Instance.GetTbEquipScoreLevelConfig().DataList;
        int level = 0;
        if (maxWeight > 0)
        {
            float ratio = 0;
            for (int i = 0; i < scoreRecord.Count; i++)
            {
                ratio += scoreRecord[i] * weightRecord[i] / maxWeight;
            }
            int score = (int)(ratio * 100);//小于这个分数落于这个评级

            //显示相应评级
            for (int i = 0; i < tb.Count; i++)
            {
                if (score < tb[i].Score)
                {
                    level = tb[i].Id;
                    break;
                }
            }
        }
        else
        {
            // A maxWeight of 0 or less skips the sum and takes the last row's Id.
            level = tb[tb.Count - 1].Id;
        }
        return level;
    }

    public bool CaculateEquipSingleScore(EquipSingleScoreData data, List<float> scoreRecord, List<int> weightRecord, ref int totleWeight)
    {
        // Scores one attribute against its range and fills the lists that GetEquipScoreLevel
        // reads. The weight goes into totleWeight and weightRecord, and the value's position
        // inside min..max goes into scoreRecord. maxValue and minValue may arrive in either order.
        // Returns true when the value reaches the top of the range.
        var max = Mathf.Max(data.maxValue, data.minValue);
        var min = Mathf.Min(data.maxValue, data.minValue);
        totleWeight += data.weight;
        weightRecord.Add(data.weight);
        var value = 0;
        int gemPercentValue = Mathf.Max(data.gemMax, data.gemMin);
        // When a gem value is present it is removed first, using the larger of gemMax and gemMin.
        // With isPercent 0 the value is scaled back, so 120 with gem 20 gives ceil(12000 / 120) =
        // 100. Otherwise the gem amount is subtracted, so 30 with gem 5 gives 25.
        if (gemPercentValue != 0)
        {
            if (data.isPercent == 0)//原值
            {
                value = (int)Mathf.Ceil((float)(data.value * 100) / (float)(100 + gemPercentValue));
            }
            else
            {
                value = data.value - gemPercentValue;
            }
        }
        else
        {
            value = data.value;
        }
        // For example, min 80, max 120 and value 100 give 0.5; values outside the range give
        // ratios below 0 or above 1.
        var errorRate = (float)(value - min) / (float)(max - min);
        scoreRecord.Add(errorRate);
        return value >= max;
    }

    public ItemMaterialConfig GetGemAttrConfig(string gemName, int equiptype)
    {
        // Resolves a gem name to the material config for an equipment type. The name gives a gem
        // id through the gem-name table, and the id gives an item config. That config supplies the
        // weapon material for types below 8, armour for 8 to 14, and accessory for 15 and up.
        // Empty names and failed lookups return null.
        if (string.IsNullOrEmpty(gemName))
        {
            return null;
        }
        if (gemName.StartsWith("【"))
        {
            // A name starting with 【 loses its first four characters before the lookup.
            gemName = gemName.Substring(4);
        }
        GemNameFindIdConfig gemNameFindIdConfig = ConfigManager.Instance.GetTbGemNameFindIdConfig().Get(gemName);
        if (gemNameFindIdConfig == null)
        {
            return null;
        }
        ItemConfig gemConfig = ConfigManager.Instance.GetTbItemConfig().Get(gemNameFindIdConfig.Gemid);
        if (gemConfig == null)
        {
            return null;
        }
        int matId;
        if (equiptype < 8)
        {
            matId = gemConfig.MatWeapon;
        }
        else if (equiptype < 15)
        {
            matId = gemConfig.MatArmour;
        }
        else
        {
            matId = gemConfig.MatAccessory;
        }
        return ConfigManager.Instance.GetTbItemMaterialConfig().Get(matId);
    }
    #endregion

}
