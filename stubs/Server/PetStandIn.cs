// Stand-in for the game server's pet answers (not the game server): it keeps each role's pets, by the role's uid and
// the pet's slot, and answers the BP requests on them (LSSPROTO_PET_POINT_FUNC): "加点" spends the pet's points on
// its five BP values, "重置BP" gives them all back. Each change goes out as the pet update the client reads
// (LSSPROTO_UPDATE_PET_FUNC), then the request's answer; a request the pet's points do not cover changes nothing and gets no answer.
// It also answers, each as the pet update of the pets it changed: the five slots' fight/wait states
// (LSSPROTO_OPERATION_PET_FUNC, as the request gives them), a rename (LSSPROTO_CHANGE_PET_NAME_FUNC, the pet's own
// name) and a drop (LSSPROTO_DROP_PET_FUNC, the slot empties); and the ride requests (LSSPROTO_PET_RIDE_FUNC) with the
// role's ride state: the ride pets it has unlocked and the one it rides, which "改变骑乘状态" sets to the slot's pet
// (if it can be ridden) or takes off again.
// Refinement, reform and exchange are answered from the role's pets and the shipped tables (pet_tbpetresetpriceconfig:
// the costs, taken from the role's money; pet_tbpetexchangeconfig: what is given up and got; pet_tbcommenemybaseconfig:
// the new pet's grades): the money's player update, each changed slot's pet update, then the request's answer; a
// request the role cannot do (too little money, a pet missing) changes nothing and gets no answer.
// LSSPROTO_PET_RESET_FUNC: "宠物锁档" keeps the locks (no answer); "宠物洗档" rolls the unlocked grades into the pet's
// ResetInfo, each within four of its maximum (a locked one keeps the pet's), for the price row's GroomCost;
// "替换洗档" makes them the pet's; "宠物补档" gives the pet the chosen grade (AttrIndex 1-5) of a pet of its kind
// (CostIndex, of the ResetInfo's SupplementLevel and a higher grade there), which is given up, for SupplementCost coins.
// LSSPROTO_PET_REFORM_MUTATION_FUNC: "宠物改造" rolls ReformBack (ten points spread over the five grades) for the first
// ReformCost (ReformCostBackup when Backup); "替换改造" makes it the pet's Reform, its grades moving by the difference.
// LSSPROTO_PET_EXCHANGE_OR_MERGE: "兑换宠物" takes the exchange row's pets (Cost: pet id and count) from the slots
// given and gives a pet drawn by PetWgt into the first free slot, its grades less a number drawn by GearWgt.
// "合并宠物" (pet_tbpetmergemabyconfig: the target's row) takes two other full-grade pets of the target's grade total
// (less mutation) from a full-grade target below its List's count of merges, for the row's Cost; its maxima rise by the
// List's entry of this merge (the stand-in's rule: each point to a grade drawn at random), and its CntMergeCrest by one.
// Base re-roll (LSSPROTO_PET_RESETBASE_FUNC, into the pet's ResetBaseInfo): "宠物洗档" rolls the five grades' temp for the
// reset-base table's ResetBasePointCost coins (pet_tbpetresetbaseconfig), counting it (Count, RefRandomCount) (the stand-in's
// rule: ten points spread over the five grades, the total the screen's targets share); "替换洗档" makes a roll its base;
// "设置连续" keeps the targets (its Auto). Exp pills (LSSPROTO_PET_RECYCLE_EXCHANGE "使用经验丹"): UseCount pills taken from
// the bag slot, each its item effect row's exp to the pet, whose level and MaxExp are the exp table's (player_tbexpconfig,
// which the pet screen's bar reads) at its exp: the pet update, then the bag's. Loyalty (LSSPROTO_ITEM_LIST_FUNC): the
// items in LoyaltyItems (put in; no table says) raise it; "筛选道具" lists the bag's, "使用道具" takes one and raises the
// pet's Ai by its amount: the pet update, the bag's, then the list again. Pray (LSSPROTO_PRAY_FUNC) "获取数据" is answered.
// LSSPROTO_PET_EQUIP_FUNC (item_tbpetequip*: a piece's level rows are its quality's; a pet's Equips are keyed by the
// piece's item type less 67): "穿戴装备" puts the bag's piece (EquipPos) on the pet (Havepetindex), the piece worn there
// going back to its bag slot; "升级装备" raises the pet's piece in slot EquipPos a level for its level row's Cost, not
// past the last row; "分解装备" takes the bag's piece for its row's DecomposeAwards and the item costs of its levels.
// The money's player update, the pet's equipment update, then the bag's item update; what cannot be done gets none.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Proto;

public class PetStandIn
{
    readonly GameServerStandIn m_Server;

    /// <summary>Each role's pets as last sent, by the role's uid, then by slot index.</summary>
    public readonly Dictionary<string, Dictionary<int, Proto_PetInfo>> Pets = new Dictionary<string, Dictionary<int, Proto_PetInfo>>();
    /// <summary>Each role's ride state by its uid: the ride pets unlocked (pet id, level) and the pet ridden (RideId).</summary>
    public readonly Dictionary<string, Proto_SC_Pet_Ride> Rides = new Dictionary<string, Proto_SC_Pet_Ride>();

    public PetStandIn(GameServerStandIn server)
    {
        m_Server = server;
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body =>
        {
            var ask = Proto_CS_PetPoint.Parser.ParseFrom(body);
            lock (Pets) return Update(ask.KUid, ApplyPoint(ask));
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body => GameServerStandIn.s_Before == null ? null : new Proto_SC_PetPoint { Type = Proto_CS_PetPoint.Parser.ParseFrom(body).Type });
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            server.Answer(LSSPROTO.LSSPROTO_OPERATION_PET_FUNC, body =>
            {
                var ask = Proto_CS_OperationPet.Parser.ParseFrom(body);
                int state = new[] { ask.Pet1, ask.Pet2, ask.Pet3, ask.Pet4, ask.Pet5 }[index];
                lock (Pets)
                {
                    if (!PetsOf(ask.KUid).TryGetValue(index, out var pet) || pet.DepartureBattleStatus == state)
                        return null;
                    pet.DepartureBattleStatus = state;
                    return Update(ask.KUid, index, PROTO_PET_TYPE.PROTO_PET_TYPE_DEPARTUREBATTLESTATUS);
                }
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
        server.Answer(LSSPROTO.LSSPROTO_CHANGE_PET_NAME_FUNC, body =>
        {
            var ask = Proto_CS_ChangePetName.Parser.ParseFrom(body);
            lock (Pets)
            {
                if (!PetsOf(ask.KUid).TryGetValue(ask.Havepetindex, out var pet))
                    return null;
                pet.FreeName = ask.Name;
                return Update(ask.KUid, ask.Havepetindex, PROTO_PET_TYPE.PROTO_PET_TYPE_FREENAME);
            }
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_DROP_PET_FUNC, body =>
        {
            var ask = Proto_CS_DropPet.Parser.ParseFrom(body);
            lock (Pets) return PetsOf(ask.KUid).Remove(ask.Petindex) ? new Proto_SC_UpdatePet { KUid = ask.KUid, Index = ask.Petindex, Useflg = false } : null;
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, body => Ride(Proto_CS_Pet_Ride.Parser.ParseFrom(body)));
        AnswerChange(LSSPROTO.LSSPROTO_PET_RESET_FUNC, body => Reset(Proto_CS_PetReset.Parser.ParseFrom(body)));
        AnswerChange(LSSPROTO.LSSPROTO_PET_REFORM_MUTATION_FUNC, body => Reform(Proto_CS_ReformMutation.Parser.ParseFrom(body)));
        AnswerChange(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE, body => Exchange(Proto_CS_PetExchangeOrMerge.Parser.ParseFrom(body)));
        AnswerEach(LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC, body => ResetBase(Proto_CS_PetResetBase.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        AnswerEach(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE, body => UsePills(Proto_CS_PetRecycleExchange.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, LSSPROTO.LSSPROTO_ITEM_FUNC);
        AnswerEach(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, body => Loyalty(Proto_CS_ItemList.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, LSSPROTO.LSSPROTO_ITEM_FUNC, LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PRAY_FUNC, body => Proto_CS_Pray.Parser.ParseFrom(body).Type == "获取数据" ? new Proto_SC_Pray() : null);
        AnswerEach(LSSPROTO.LSSPROTO_PET_EQUIP_FUNC, body => Equip(Proto_CS_PetEquip.Parser.ParseFrom(body)) is { } c
            ? new IMessage[] { c.Money, c.Slots.Keys.Select(i => Update(c.Uid, i, PROTO_PET_TYPE.PROTO_PET_TYPE_EQUIPMENT)).FirstOrDefault(), c.Answer } : null,
            LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, LSSPROTO.LSSPROTO_ITEM_FUNC);
    }

    // What the request being answered changed (each connection is read on its own thread): the role, the player update
    // of the money taken, the slots changed with the fields sent (none: the whole pet, or the slot emptied), the answer.
    [ThreadStatic] static Change s_Change;
    class Change
    {
        public string Uid;
        public IMessage Money, Answer;
        public readonly Dictionary<int, PROTO_PET_TYPE[]> Slots = new Dictionary<int, PROTO_PET_TYPE[]>();
    }

    void AnswerChange(LSSPROTO id, Func<byte[], Change> change)
    {
        m_Server.Answer(id, body => { lock (Pets) return (s_Change = change(body))?.Money; }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(id, _ =>
            {
                lock (Pets)
                    if (s_Change == null || s_Change.Answer == null || !s_Change.Slots.TryGetValue(index, out var types)) return null;
                    else return PetsOf(s_Change.Uid).ContainsKey(index) ? Update(s_Change.Uid, index, types) : new Proto_SC_UpdatePet { KUid = s_Change.Uid, Index = index, Useflg = false };
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
            m_Server.Answer(id, _ =>
            {
                lock (Pets) return s_Change?.Answer != null && s_Change.Slots.TryGetValue(index, out var types) && types.Length == 0 && PetsOf(s_Change.Uid).TryGetValue(index, out var pet) ? Tech(s_Change.Uid, pet) : null;
            }, LSSPROTO.LSSPROTO_PET_TECH_FUNC);
        }
        m_Server.Answer(id, _ => s_Change?.Answer);
    }

    static readonly string[] s_Grades = { "vital", "str", "tgh", "quick", "magic" };
    static readonly Random s_Random = new Random();

    static object Value(IMessage message, string field) => message.Descriptor.FindFieldByName(field).Accessor.GetValue(message);
    static int Get(IMessage message, string field) => (int)Value(message, field);
    static void Set(IMessage message, string field, object value) => message.Descriptor.FindFieldByName(field).Accessor.SetValue(message, value);
    static PROTO_PET_TYPE Type(string field) => Enum.Parse<PROTO_PET_TYPE>("PROTO_PET_TYPE_" + field.ToUpperInvariant());
    internal static T Table<T>(string name, Func<Bright.Serialization.ByteBuf, T> read) =>
        read(new Bright.Serialization.ByteBuf(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "assets/res/config/excelgeneral", name + ".bytes"))));
    static cfg.Pet.PetResetPriceConfig Price(int petId) => Table("pet_tbpetresetpriceconfig", b => new cfg.Pet.TbPetResetPriceConfig(b)).GetOrDefault(petId);

    // The money a cost of the tables takes (a currency, type 3), into the change; false when the role has too little.
    bool Pay(Change change, cfg.Award_s cost) => cost?.Type == 3 && Pay(change, (PROTO_CURRENCY)cost.Id, cost.Count);
    bool Pay(Change change, PROTO_CURRENCY currency, int count) => (change.Money = m_Server.Pay(change.Uid, currency, count)) != null;

    Change Reset(Proto_CS_PetReset ask)
    {
        var change = new Change { Uid = ask.KUid, Answer = new Proto_SC_PetReset { Type = ask.Type } };
        if (!PetsOf(ask.KUid).TryGetValue(ask.Index, out var pet) || Price(pet.Id) is not { } price)
            return null;
        var reset = pet.ResetInfo ??= new Proto_PetInfo.Types.ResetInfo();
        switch (ask.Type)
        {
            case "宠物锁档":
                foreach (var grade in s_Grades)
                    Set(reset, grade + "Lock", Value(ask, grade + "Lock"));
                change.Answer = null;
                return change;
            case "宠物洗档" when reset.SupplementCost <= 0 && Pay(change, price.GroomCost):
                foreach (var grade in s_Grades)
                {
                    int max = Get(pet, "max" + grade + "base");
                    Set(reset, grade + "base", (bool)Value(reset, grade + "Lock") ? Get(pet, "now" + grade + "base") : s_Random.Next(Math.Max(0, max - 4), max + 1));
                }
                reset.UseFlag = true;
                change.Slots[ask.Index] = new[] { PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO };
                return change;
            case "替换洗档" when reset.UseFlag:
                foreach (var grade in s_Grades)
                    Set(pet, "now" + grade + "base", Get(reset, grade + "base"));
                reset.UseFlag = false;
                change.Slots[ask.Index] = s_Grades.Select(g => Type("now" + g + "base")).Append(PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO).ToArray();
                return change;
            case "宠物补档" when reset.SupplementCost > 0 && ask.AttrIndex >= 1 && ask.AttrIndex <= 5 && ask.CostIndex != ask.Index
                && PetsOf(ask.KUid).TryGetValue(ask.CostIndex, out var given) && given.Id == pet.Id && given.Level >= reset.SupplementLevel:
                string field = "now" + s_Grades[ask.AttrIndex - 1] + "base";
                if (Get(given, field) <= Get(pet, field) || !Pay(change, PROTO_CURRENCY.PROTO_CURRENCY_COINS, reset.SupplementCost))
                    return null;
                Set(pet, field, Get(given, field));
                PetsOf(ask.KUid).Remove(ask.CostIndex);
                change.Slots[ask.Index] = new[] { Type(field) };
                change.Slots[ask.CostIndex] = new PROTO_PET_TYPE[0];
                return change;
        }
        return null;
    }

    Change Reform(Proto_CS_ReformMutation ask)
    {
        var change = new Change { Uid = ask.KUid, Answer = new Proto_SC_ReformMutation { Type = ask.Type } };
        if (!PetsOf(ask.KUid).TryGetValue(ask.Gird, out var pet) || Price(pet.Id) is not { } price)
            return null;
        var types = new[] { PROTO_PET_TYPE.PROTO_PET_TYPE_REFORM_MUTATION };
        if (ask.Type == "宠物改造" && Pay(change, (ask.Backup ? price.ReformCostBackup : price.ReformCost).FirstOrDefault()))
        {
            var points = new int[5];
            for (int i = 0; i < 10; i++)
                points[s_Random.Next(5)]++;
            pet.ReformBack = points.Select((p, i) => p << (24 - 6 * i)).Sum();
        }
        else if (ask.Type == "替换改造" && pet.ReformBack > 0)
        {
            for (int i = 0; i < 5; i++)
                foreach (var field in new[] { "now" + s_Grades[i] + "base", "max" + s_Grades[i] + "base" })
                    Set(pet, field, Get(pet, field) + Grade(pet.ReformBack, i) - Grade(pet.Reform, i));
            pet.Reform = pet.ReformBack;
            pet.ReformBack = 0;
            types = s_Grades.SelectMany(g => new[] { Type("now" + g + "base"), Type("max" + g + "base") }).Concat(types).ToArray();
        }
        else
            return null;
        change.Slots[ask.Gird] = types;
        return change;
    }

    // A grade of a reform's packed grades: six bits each, vital's highest, the top bit the sign.
    static int Grade(int packed, int i)
    {
        int bits = packed >> (24 - 6 * i);
        return (bits & 31) * ((bits & 32) != 0 ? -1 : 1);
    }

    Change Exchange(Proto_CS_PetExchangeOrMerge ask)
    {
        if (ask.Type == "合并宠物")
            return Merge(ask);
        var row = Table("pet_tbpetexchangeconfig", b => new cfg.Pet.TbPetExchangeConfig(b)).DataList.FirstOrDefault(r => r.Id == ask.Id);
        var pets = PetsOf(ask.KUid);
        var given = ask.Cost.Distinct().ToList();
        if (ask.Type != "兑换宠物" || row == null || !given.All(pets.ContainsKey) || given.Count != row.Cost.Values.Sum()
            || row.Cost.Any(cost => given.Count(i => pets[i].Id == cost.Key) != cost.Value))
            return null;
        int id = Draw(row.PetWgt);
        var template = Table("pet_tbcommenemybaseconfig", b => new cfg.Pet.TbCommEnemyBaseConfig(b)).GetOrDefault(id);
        if (template == null || given.Count == 0)
            return null;
        var change = new Change { Uid = ask.KUid, Answer = new Proto_SC_PetExchangeOrMerge { Type = ask.Type } };
        foreach (var index in given)
        {
            pets.Remove(index);
            change.Slots[index] = new PROTO_PET_TYPE[0];
        }
        int slot = Enumerable.Range(0, 5).First(i => !pets.ContainsKey(i));
        var pet = new Proto_PetInfo { Index = slot, Id = id, Name = template.ETNAME, Level = 1, Tribe = template.ETTRIBE, Rare = template.ETRARE, Slot = template.ETSLOT,
            BondInfo = new Proto_PetInfo.Types.BondInfo { Level = 1 }, ResetInfo = new Proto_PetInfo.Types.ResetInfo() };
        var grades = new[] { template.ETBASEVITAL, template.ETBASESTR, template.ETBASETGH, template.ETBASEQUICK, template.ETBASEMAGIC };
        for (int i = 0; i < 5; i++)
        {
            Set(pet, "max" + s_Grades[i] + "base", grades[i]);
            Set(pet, "now" + s_Grades[i] + "base", grades[i]);
        }
        for (int lost = Draw(row.GearWgt); lost > 0; lost--)
        {
            string field = "now" + s_Grades[s_Random.Next(5)] + "base";
            Set(pet, field, Math.Max(0, Get(pet, field) - 1));
        }
        pets[slot] = pet;
        change.Slots[slot] = new PROTO_PET_TYPE[0];
        return change;
    }

    // A pet's grade total as the client counts it (PetManager.GetPetNowBaseValue/GetPetTotalBaseValue, "now" or "max").
    static int Total(Proto_PetInfo pet, string side) =>
        s_Grades.Sum(g => Get(pet, side + g + "base") + Get(pet, "now" + char.ToUpper(g[0]) + g[1..] + "Star") - Get(pet, "init" + g + "star"));
    static int Mutation(Proto_PetInfo pet) => Enumerable.Range(0, 5).Sum(i => Grade(pet.Mutation, i));

    Change Merge(Proto_CS_PetExchangeOrMerge ask)
    {
        var pets = PetsOf(ask.KUid);
        var given = ask.Cost.Distinct().Where(i => i != ask.Id && pets.ContainsKey(i)).ToList();
        if (!pets.TryGetValue(ask.Id, out var pet) || Table("pet_tbpetmergemabyconfig", b => new cfg.Pet.TbPetMergeMabyConfig(b)).DataMap.GetValueOrDefault(pet.Id) is not { } row
            || Total(pet, "now") < Total(pet, "max") || pet.CntMergeCrest >= row.List.Count || given.Count != 2
            || given.Select(i => pets[i]).Any(p => s_Grades.Any(g => Get(p, "now" + g + "base") < Get(p, "max" + g + "base")) || Total(p, "now") - Mutation(p) != Total(pet, "now") - Mutation(pet)))
            return null;
        var change = new Change { Uid = ask.KUid, Answer = new Proto_SC_PetExchangeOrMerge { Type = ask.Type } };
        if (!Pay(change, row.Cost))
            return null;
        foreach (var index in given)
        {
            pets.Remove(index);
            change.Slots[index] = new PROTO_PET_TYPE[0];
        }
        for (int point = row.List[pet.CntMergeCrest++]; point > 0; point--)
        {
            string field = "max" + s_Grades[s_Random.Next(5)] + "base";
            Set(pet, field, Get(pet, field) + 1);
        }
        change.Slots[ask.Id] = s_Grades.Select(g => Type("max" + g + "base")).Append(PROTO_PET_TYPE.PROTO_PET_TYPE_CNT_MERGE).ToArray();
        return change;
    }

    // An item's row, and a piece's level rows (its quality's).
    internal static cfg.Item.ItemConfig Item(int id) => Table("item_tbitemconfig", b => new cfg.Item.TbItemConfig(b)).GetOrDefault(id);
    static List<cfg.Item.PetEquipLevelUpConfig> Levels(int id) => Item(id) is { } item
        ? Table("item_tbpetequiplevelupconfig", b => new cfg.Item.TbPetEquipLevelUpConfig(b)).DataList.Where(r => r.Quality == item.Quality).ToList() : new List<cfg.Item.PetEquipLevelUpConfig>();

    Change Equip(Proto_CS_PetEquip ask)
    {
        var bag = m_Server.Bags.GetValueOrDefault(ask.KUid) ?? new List<Proto_ItemData>();
        var piece = bag.FirstOrDefault(i => i.Index == ask.EquipPos && i.Type >= 67 && i.Type <= 70 && i.PetEquipAttr != null);
        var items = new Proto_SC_Item { KUid = ask.KUid };
        var change = new Change { Uid = ask.KUid, Answer = items };
        PetsOf(ask.KUid).TryGetValue(ask.Havepetindex, out var pet);
        if (ask.Type == "穿戴装备" && piece != null && pet != null)
        {
            bag.Remove(piece);
            var back = pet.Equips.TryGetValue(piece.Type - 67, out var worn)
                ? new Proto_ItemData { Index = piece.Index, Id = worn.Id, Type = piece.Type, Name = Item(worn.Id)?.Name ?? "", Pile = 1, UseFlag = true, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL, PetEquipAttr = worn.Attr } : null;
            if (back != null) bag.Add(back);
            items.Items.Add(back ?? new Proto_ItemData { Index = piece.Index });
            pet.Equips[piece.Type - 67] = new Proto_PetEquipInfo { Id = piece.Id, Attr = piece.PetEquipAttr };
        }
        else if (ask.Type == "升级装备" && pet != null && pet.Equips.TryGetValue(ask.EquipPos, out var equip) && Levels(equip.Id) is var levels
            && levels.FirstOrDefault(r => r.Level == equip.Attr.Level) is { } row && row.Level < levels.Count && Pay(change, row.Cost.FirstOrDefault()))
        {
            equip.Attr.Level++;
            change.Answer = null;
        }
        else if (ask.Type == "分解装备" && piece != null && Table("item_tbpetequipbaseconfig", b => new cfg.Item.TbPetEquipBaseConfig(b)).GetOrDefault(piece.Id) is { } baseRow)
        {
            var awards = baseRow.DecomposeAwards.Concat(Levels(piece.Id).Where(r => r.Level < piece.PetEquipAttr.Level).SelectMany(r => r.Cost).Where(c => c.Type == 1)).ToList();
            var given = m_Server.Sell(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, awards.Where(a => a.Type == 1 && Item(a.Id) != null)
                .Select(GameServerStandIn.AwardItem));
            if (given == null)
                return null;
            foreach (var money in awards.Where(a => a.Type == 3))
                change.Money = m_Server.Pay(ask.KUid, (PROTO_CURRENCY)money.Id, -money.Count);
            bag.Remove(piece);
            items.Items.Insert(0, new Proto_ItemData { Index = piece.Index });
            items.Items.Add(given.Items);
            return change;
        }
        else
            return null;
        change.Slots[pet.Index] = new PROTO_PET_TYPE[0];
        return change;
    }

    // A key drawn by the weights.
    static int Draw(Dictionary<int, int> weights)
    {
        int roll = s_Random.Next(weights.Values.Sum());
        foreach (var weight in weights)
            if ((roll -= weight.Value) < 0)
                return weight.Key;
        return 0;
    }

    /// <summary>The items that raise a pet's loyalty (its Ai), by item id: by how much.</summary>
    public readonly Dictionary<int, int> LoyaltyItems = new Dictionary<int, int>();

    // A request answered at once with a message for each of ids, the bags and pets held meanwhile.
    void AnswerEach(LSSPROTO id, Func<byte[], IMessage[]> answer, params LSSPROTO[] ids) =>
        m_Server.AnswerEach(id, body => { lock (m_Server.Bags) lock (Pets) return answer(body); }, ids);

    IMessage[] ResetBase(Proto_CS_PetResetBase ask)
    {
        if (!PetsOf(ask.KUid).TryGetValue(ask.Index, out var pet))
            return null;
        var info = pet.ResetBaseInfo ??= new Proto_PetResetBaseInfo();
        IMessage money = null;
        var types = new List<PROTO_PET_TYPE> { PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO };
        if (ask.Type == "宠物洗档" && (money = m_Server.Pay(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, Table("pet_tbpetresetbaseconfig", b => new cfg.Pet.TbPetResetBaseConfig(b)).ResetBasePointCost)) != null)
        {
            var points = new int[5];
            for (int i = 0; i < 10; i++)
                points[s_Random.Next(5)]++;
            for (int i = 0; i < 5; i++)
                Set(info, s_Grades[i] + "temp", points[i]);
            info.Count++;
            pet.RefRandomCount++;
            types.Add(PROTO_PET_TYPE.PROTO_PET_TYPE_CNT_RAND);
        }
        else if (ask.Type == "替换洗档" && s_Grades.Any(g => Get(info, g + "temp") > 0))
            foreach (var grade in s_Grades)
            {
                Set(info, grade + "base", Get(info, grade + "temp"));
                Set(info, grade + "temp", 0);
            }
        else if (ask.Type == "设置连续")
            foreach (var grade in s_Grades)
                Set(info, grade + "Auto", Value(ask, grade + "Auto"));
        else
            return null;
        return new[] { money, Update(ask.KUid, ask.Index, types.ToArray()) };
    }

    IMessage[] UsePills(Proto_CS_PetRecycleExchange ask)
    {
        var bag = m_Server.Bags.GetValueOrDefault(ask.KUid);
        var pills = bag?.FirstOrDefault(i => i.Index == ask.ItemGrid);
        double exp = 0;
        if (ask.Type != "使用经验丹" || pills == null || ask.UseCount < 1 || ask.UseCount > pills.Pile || !PetsOf(ask.KUid).TryGetValue(ask.PetIndex, out var pet)
            || Table("item_tbitemeffectconfig", b => new cfg.Item.TbItemEffectConfig(b)).GetOrDefault(pills.Id)?.MapNum.TryGetValue("exp", out exp) != true)
            return null;
        pet.Exp += (long)exp * ask.UseCount;
        var levels = Table("player_tbexpconfig", b => new cfg.Player.TbExpConfig(b)).DataList;
        pet.Level = levels.Last(l => l.Exp <= pet.Exp).Level;
        pet.MaxExp = (int)(levels.FirstOrDefault(l => l.Level == pet.Level + 1)?.Exp ?? -1);
        return new IMessage[] { Update(ask.KUid, ask.PetIndex, PROTO_PET_TYPE.PROTO_PET_TYPE_EXP, PROTO_PET_TYPE.PROTO_PET_TYPE_MAXEXP, PROTO_PET_TYPE.PROTO_PET_TYPE_LEVEL),
            new Proto_SC_Item { Items = { GameServerStandIn.Take(bag, pills.Index, ask.UseCount) }, KUid = ask.KUid } };
    }

    IMessage[] Loyalty(Proto_CS_ItemList ask)
    {
        var bag = m_Server.Bags.GetValueOrDefault(ask.KUid) ?? new List<Proto_ItemData>();
        var replies = new IMessage[3];
        var list = new Proto_SC_ItemList { ListType = ask.ListType, PetIndex = ask.PetIndex, KUid = ask.KUid };
        if (!PetsOf(ask.KUid).TryGetValue(ask.PetIndex, out var pet) || ask.Type != "筛选道具" && ask.Type != "使用道具")
            return null;
        if (ask.Type == "使用道具")
        {
            var item = bag.FirstOrDefault(i => i.Index == ask.BagIndex);
            if (item == null || !LoyaltyItems.TryGetValue(item.Id, out var raise))
                return null;
            pet.Ai += raise;
            replies[0] = Update(ask.KUid, ask.PetIndex, PROTO_PET_TYPE.PROTO_PET_TYPE_AI);
            replies[1] = new Proto_SC_Item { Items = { GameServerStandIn.Take(bag, item.Index, 1) }, KUid = ask.KUid };
            // one used up stays in the list at none (the chooser lets its choice go then)
            if (!bag.Contains(item)) list.List.Add(new Proto_ItemData(item) { Pile = 0 });
        }
        list.List.Add(bag.Where(i => LoyaltyItems.ContainsKey(i.Id)).Select(i => i.Clone()));
        replies[2] = list;
        return replies;
    }

    /// <summary>
    /// Entering with a role: each of its five pet slots follows the enter reply, the empty ones as empty (so a role
    /// without pets has none fighting).
    /// </summary>
    public void AnswerEntering()
    {
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Pets) return PetsOf(uid).ContainsKey(index) ? Update(uid, index) : new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = false };
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
        // then the skills of each pet it has
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Pets) return PetsOf(uid).TryGetValue(index, out var pet) ? Tech(uid, pet) : null;
            }, LSSPROTO.LSSPROTO_PET_TECH_FUNC);
        }
    }

    /// <summary>Sends a role's pet to the client whole (every field of the pet update, then its skills), and keeps it.</summary>
    public void SendPet(string uid, Proto_PetInfo pet)
    {
        Proto_SC_UpdatePet update;
        lock (Pets)
        {
            PetsOf(uid)[pet.Index] = pet.Clone();
            update = Update(uid, pet.Index);
        }
        m_Server.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, update);
        m_Server.Push(LSSPROTO.LSSPROTO_PET_TECH_FUNC, Tech(uid, pet));
    }

    // A pet's skills as the client reads them: one entry a slot of the ten-slot skill bar (PetInfoPanel's, Com_PetSkill's),
    // each skill at its Index, the other slots empty (not in use).
    static Proto_SC_PetTech Tech(string uid, Proto_PetInfo pet)
    {
        var tech = new Proto_SC_PetTech { KUid = uid, Petindex = pet.Index };
        for (int slot = 0; slot < 10; slot++)
            tech.Skills.Add(pet.PetSkills.FirstOrDefault(s => s.Index == slot) ?? new Proto_TechData { Index = slot });
        return tech;
    }

    Dictionary<int, Proto_PetInfo> PetsOf(string uid) => Pets.TryGetValue(uid, out var pets) ? pets : Pets[uid] = new Dictionary<int, Proto_PetInfo>();

    // The slot whose pet the request changed, or -1 when nothing changed.
    int ApplyPoint(Proto_CS_PetPoint req)
    {
        if (!PetsOf(req.KUid).TryGetValue(req.Havepetindex, out var pet))
            return -1;
        if (req.Type == "加点")
        {
            int sum = req.Vital + req.Str + req.Tgh + req.Quick + req.Magic;
            if (sum == 0 || sum > pet.Pointvalue)
                return -1;
            pet.BpVital += req.Vital;
            pet.BpAtk += req.Str;
            pet.BpDef += req.Tgh;
            pet.BpQuick += req.Quick;
            pet.BpMagic += req.Magic;
            pet.Pointvalue -= sum;
        }
        else if (req.Type == "重置BP")
        {
            pet.Pointvalue += pet.BpVital + pet.BpAtk + pet.BpDef + pet.BpQuick + pet.BpMagic;
            pet.BpVital = pet.BpAtk = pet.BpDef = pet.BpQuick = pet.BpMagic = 0;
        }
        else
            return -1;
        return pet.Index;
    }

    Proto_SC_Pet_Ride Ride(Proto_CS_Pet_Ride ask)
    {
        lock (Pets)
        {
            if (!Rides.TryGetValue(ask.KUid, out var ride))
                Rides[ask.KUid] = ride = new Proto_SC_Pet_Ride();
            if (ask.Type == "改变骑乘状态" && PetsOf(ask.KUid).TryGetValue(ask.Index, out var pet) && pet.CanRide)
                ride.RideId = ride.RideId == pet.Id ? 0 : pet.Id;
            return new Proto_SC_Pet_Ride(ride) { Type = ask.Type, Tribe = ask.Tribe, KUid = ask.KUid };
        }
    }

    // The pet update for a role's slot: the given fields of the kept pet, or every field (none when index is -1).
    Proto_SC_UpdatePet Update(string uid, int index, params PROTO_PET_TYPE[] types)
    {
        if (index < 0) return null;
        // A whole pet carries its refinement price (the price row's GroomCost), but for one topped up instead.
        if (types.Length == 0 && Price(Pets[uid][index].Id) is { } price && (Pets[uid][index].ResetInfo ??= new Proto_PetInfo.Types.ResetInfo()) is { SupplementCost: <= 0 } reset)
        {
            (reset.GroomCostType, reset.GroomCostId, reset.GroomCostCount) = (price.GroomCost.Type, price.GroomCost.Id, price.GroomCost.Count);
        }
        // and its random grades (the re-roll tab's), none rolled yet.
        if (types.Length == 0) Pets[uid][index].ResetBaseInfo ??= new Proto_PetResetBaseInfo();
        var msg = new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = true };
        foreach (PROTO_PET_TYPE type in types.Length > 0 ? types : Enum.GetValues(typeof(PROTO_PET_TYPE)))
            msg.Pets.Add(new Proto_PetData { Type = type, Pet = Pets[uid][index] });
        return msg;
    }
}
