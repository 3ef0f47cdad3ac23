/*
 * Reads one material record from a binary buffer into read-only properties. The record is the
 * material's Index, Name and Id, then 24 stat groups, each of three ints in a fixed order: an add
 * flag, a From value and a To value. The constructor consumes the fields strictly in that order,
 * so it must match the layout of the serialized data exactly. Resolve and TranslateText are empty
 * here, and ToString prints every field in the same order it was read.
 */
namespace cfg.Item
{
/// <summary>
/// Every property has a private setter and is assigned only in the constructor, so an instance does
/// not change after it is read from the buffer.
/// </summary>
public sealed class ItemMaterialConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// The type id is a fixed constant of this record type. It is exposed both as this public const
    /// and through GetTypeId.
    /// </summary>
    public const int __ID__ = -837240841;
    /// <summary>
    /// Returns the same constant for every instance, so callers can identify the record type
    /// without checking the runtime type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads 75 values back to back: 74 ints and one string. There is no length prefix or field
    /// tag, so inserting, removing or reordering a read shifts every later field onto the wrong
    /// bytes.
    /// </summary>
    public ItemMaterialConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Index is the first int in the record. Id is read two values later, after Name.
        Index = _buf.ReadInt();
        // Name is the only string in the record. Every other value is an int.
        Name = _buf.ReadString();
        // Id is read after Name, so it is the second int in the record.
        Id = _buf.ReadInt();
        // First of the 24 stat triples. Each triple is read as Addflg, then From, then To.
        // Durability's triple holds ints 3 to 5 of the record.
        DurabilityAddflg = _buf.ReadInt();
        DurabilityFrom = _buf.ReadInt();
        DurabilityTo = _buf.ReadInt();
        // Attack is the second triple, so AttackAddflg is the sixth int read and AttackTo is the
        // eighth.
        AttackAddflg = _buf.ReadInt();
        AttackFrom = _buf.ReadInt();
        AttackTo = _buf.ReadInt();
        // Triple k, counting from 1, starts at int 3k. Defence is triple 3, so DefenceAddflg is
        // int 9.
        DefenceAddflg = _buf.ReadInt();
        DefenceFrom = _buf.ReadInt();
        DefenceTo = _buf.ReadInt();
        // Agility is triple 4 and covers ints 12 to 14.
        AgilityAddflg = _buf.ReadInt();
        AgilityFrom = _buf.ReadInt();
        AgilityTo = _buf.ReadInt();
        // Magic is triple 5. Its flag is read immediately after AgilityTo.
        MagicAddflg = _buf.ReadInt();
        MagicFrom = _buf.ReadInt();
        MagicTo = _buf.ReadInt();
        // Recovery is triple 6 and starts at int 18.
        RecoveryAddflg = _buf.ReadInt();
        RecoveryFrom = _buf.ReadInt();
        RecoveryTo = _buf.ReadInt();
        // Critical is triple 7 and covers ints 21 to 23.
        CriticalAddflg = _buf.ReadInt();
        CriticalFrom = _buf.ReadInt();
        CriticalTo = _buf.ReadInt();
        // Counter is triple 8. Like every triple, its From is read before its To.
        CounterAddflg = _buf.ReadInt();
        CounterFrom = _buf.ReadInt();
        CounterTo = _buf.ReadInt();
        // Hitrate is triple 9 and starts at int 27.
        HitrateAddflg = _buf.ReadInt();
        HitrateFrom = _buf.ReadInt();
        HitrateTo = _buf.ReadInt();
        // Avoid is triple 10 and covers ints 30 to 32.
        AvoidAddflg = _buf.ReadInt();
        AvoidFrom = _buf.ReadInt();
        AvoidTo = _buf.ReadInt();
        // Hp is triple 11. Its flag is int 33.
        HpAddflg = _buf.ReadInt();
        HpFrom = _buf.ReadInt();
        HpTo = _buf.ReadInt();
        // The Forcepoint triple is triple 12 and starts at int 36.
        ForcepointAddflg = _buf.ReadInt();
        ForcepointFrom = _buf.ReadInt();
        ForcepointTo = _buf.ReadInt();
        // Luck is triple 13 and covers ints 39 to 41.
        LuckAddflg = _buf.ReadInt();
        LuckFrom = _buf.ReadInt();
        LuckTo = _buf.ReadInt();
        // Fame is triple 14 and starts at int 42.
        FameAddflg = _buf.ReadInt();
        FameFrom = _buf.ReadInt();
        FameTo = _buf.ReadInt();
        // Charm is triple 15 and covers ints 45 to 47.
        CharmAddflg = _buf.ReadInt();
        CharmFrom = _buf.ReadInt();
        CharmTo = _buf.ReadInt();
        // Poison is triple 16 and starts at int 48. The Poison through Amnesia triples use the
        // same three-int pattern as the stats above them.
        PoisonAddflg = _buf.ReadInt();
        PoisonFrom = _buf.ReadInt();
        PoisonTo = _buf.ReadInt();
        // Sleep is triple 17 and covers ints 51 to 53.
        SleepAddflg = _buf.ReadInt();
        SleepFrom = _buf.ReadInt();
        SleepTo = _buf.ReadInt();
        // Stone is triple 18 and starts at int 54.
        StoneAddflg = _buf.ReadInt();
        StoneFrom = _buf.ReadInt();
        StoneTo = _buf.ReadInt();
        // Drunk is triple 19 and covers ints 57 to 59.
        DrunkAddflg = _buf.ReadInt();
        DrunkFrom = _buf.ReadInt();
        DrunkTo = _buf.ReadInt();
        // Confusion is triple 20 and starts at int 60.
        ConfusionAddflg = _buf.ReadInt();
        ConfusionFrom = _buf.ReadInt();
        ConfusionTo = _buf.ReadInt();
        // Amnesia is triple 21 and covers ints 63 to 65.
        AmnesiaAddflg = _buf.ReadInt();
        AmnesiaFrom = _buf.ReadInt();
        AmnesiaTo = _buf.ReadInt();
        // Stamina is triple 22 and starts at int 66.
        StaminaAddflg = _buf.ReadInt();
        StaminaFrom = _buf.ReadInt();
        StaminaTo = _buf.ReadInt();
        // Dex is triple 23 and covers ints 69 to 71.
        DexAddflg = _buf.ReadInt();
        DexFrom = _buf.ReadInt();
        DexTo = _buf.ReadInt();
        // Intelligence is the 24th and last triple. IntelligenceTo is int 74 and the final value
        // this constructor consumes, so the buffer position ends right after it.
        IntelligenceAddflg = _buf.ReadInt();
        IntelligenceFrom = _buf.ReadInt();
        IntelligenceTo = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that reads one record from the buffer's current position. Because it consumes
    /// exactly one record, a caller reading several records in sequence stays aligned with the
    /// data.
    /// </summary>
    public static ItemMaterialConfig DeserializeItemMaterialConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Simply runs the constructor. It adds no validation and does no caching.
        return new Item.ItemMaterialConfig(_buf);
    }

    /// <summary>
    /// 材质键值
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 材料名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 材质ID, item表, Index,
    /// 游戏中获取道具时参考
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 耐久[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DurabilityAddflg { get; private set; }
    /// <summary>
    /// 耐久
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DurabilityFrom { get; private set; }
    /// <summary>
    /// 耐久
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DurabilityTo { get; private set; }
    /// <summary>
    /// 攻击[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AttackAddflg { get; private set; }
    /// <summary>
    /// 攻击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AttackFrom { get; private set; }
    /// <summary>
    /// 攻击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AttackTo { get; private set; }
    /// <summary>
    /// 防御[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DefenceAddflg { get; private set; }
    /// <summary>
    /// 防御
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DefenceFrom { get; private set; }
    /// <summary>
    /// 防御
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DefenceTo { get; private set; }
    /// <summary>
    /// 敏捷[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AgilityAddflg { get; private set; }
    /// <summary>
    /// 敏捷
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AgilityFrom { get; private set; }
    /// <summary>
    /// 敏捷
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AgilityTo { get; private set; }
    /// <summary>
    /// 魔力[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int MagicAddflg { get; private set; }
    /// <summary>
    /// 魔力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int MagicFrom { get; private set; }
    /// <summary>
    /// 魔力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int MagicTo { get; private set; }
    /// <summary>
    /// 回复[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int RecoveryAddflg { get; private set; }
    /// <summary>
    /// 回复
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int RecoveryFrom { get; private set; }
    /// <summary>
    /// 回复
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int RecoveryTo { get; private set; }
    /// <summary>
    /// 暴击[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CriticalAddflg { get; private set; }
    /// <summary>
    /// 暴击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CriticalFrom { get; private set; }
    /// <summary>
    /// 暴击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CriticalTo { get; private set; }
    /// <summary>
    /// 反击[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CounterAddflg { get; private set; }
    /// <summary>
    /// 反击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CounterFrom { get; private set; }
    /// <summary>
    /// 反击
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CounterTo { get; private set; }
    /// <summary>
    /// 命中率[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HitrateAddflg { get; private set; }
    /// <summary>
    /// 命中率
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HitrateFrom { get; private set; }
    /// <summary>
    /// 命中率
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HitrateTo { get; private set; }
    /// <summary>
    /// 回避率[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AvoidAddflg { get; private set; }
    /// <summary>
    /// 回避率
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AvoidFrom { get; private set; }
    /// <summary>
    /// 回避率
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AvoidTo { get; private set; }
    /// <summary>
    /// HP[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HpAddflg { get; private set; }
    /// <summary>
    /// HP
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HpFrom { get; private set; }
    /// <summary>
    /// HP
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int HpTo { get; private set; }
    /// <summary>
    /// SP[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ForcepointAddflg { get; private set; }
    /// <summary>
    /// SP
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ForcepointFrom { get; private set; }
    /// <summary>
    /// SP
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ForcepointTo { get; private set; }
    /// <summary>
    /// 运[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int LuckAddflg { get; private set; }
    /// <summary>
    /// 运
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int LuckFrom { get; private set; }
    /// <summary>
    /// 运
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int LuckTo { get; private set; }
    /// <summary>
    /// 名声[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int FameAddflg { get; private set; }
    /// <summary>
    /// 名声
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int FameFrom { get; private set; }
    /// <summary>
    /// 名声
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int FameTo { get; private set; }
    /// <summary>
    /// 魅力[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CharmAddflg { get; private set; }
    /// <summary>
    /// 魅力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CharmFrom { get; private set; }
    /// <summary>
    /// 魅力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int CharmTo { get; private set; }
    /// <summary>
    /// 毒[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int PoisonAddflg { get; private set; }
    /// <summary>
    /// 毒
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int PoisonFrom { get; private set; }
    /// <summary>
    /// 毒
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int PoisonTo { get; private set; }
    /// <summary>
    /// 睡眠[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int SleepAddflg { get; private set; }
    /// <summary>
    /// 睡眠
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int SleepFrom { get; private set; }
    /// <summary>
    /// 睡眠
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int SleepTo { get; private set; }
    /// <summary>
    /// 石化[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StoneAddflg { get; private set; }
    /// <summary>
    /// 石化
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StoneFrom { get; private set; }
    /// <summary>
    /// 石化
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StoneTo { get; private set; }
    /// <summary>
    /// 醉[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DrunkAddflg { get; private set; }
    /// <summary>
    /// 醉
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DrunkFrom { get; private set; }
    /// <summary>
    /// 醉
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DrunkTo { get; private set; }
    /// <summary>
    /// 乱[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ConfusionAddflg { get; private set; }
    /// <summary>
    /// 乱
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ConfusionFrom { get; private set; }
    /// <summary>
    /// 乱
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int ConfusionTo { get; private set; }
    /// <summary>
    /// 封[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AmnesiaAddflg { get; private set; }
    /// <summary>
    /// 封
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AmnesiaFrom { get; private set; }
    /// <summary>
    /// 封
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int AmnesiaTo { get; private set; }
    /// <summary>
    /// 全恢复[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StaminaAddflg { get; private set; }
    /// <summary>
    /// 全恢复
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StaminaFrom { get; private set; }
    /// <summary>
    /// 全恢复
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int StaminaTo { get; private set; }
    /// <summary>
    /// 灵巧[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DexAddflg { get; private set; }
    /// <summary>
    /// 灵巧
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DexFrom { get; private set; }
    /// <summary>
    /// 灵巧
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int DexTo { get; private set; }
    /// <summary>
    /// 智力[0/1/2=无/增加/反映]
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int IntelligenceAddflg { get; private set; }
    /// <summary>
    /// 智力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int IntelligenceFrom { get; private set; }
    /// <summary>
    /// 智力
    /// [addflg]:["x=0","{columndata}"]
    /// </summary>

    public int IntelligenceTo { get; private set; }

    /// <summary>
    /// Has nothing to link. Every field is an int or a string, and none holds a nested bean.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Does nothing with the translator. Name is not passed through it, so its text stays as it was
    /// read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Builds a debug string of all 75 fields in constructor order.
    /// </summary>
    public override string ToString()
    {
        // Each field is written as Name:value followed by a comma, including the last one, so the
        // text ends with ",}". A null Name prints as an empty value, because string concatenation
        // treats null as empty.
        return "{ "
        + "Index:" + Index + ","
        + "Name:" + Name + ","
        + "Id:" + Id + ","
        + "DurabilityAddflg:" + DurabilityAddflg + ","
        + "DurabilityFrom:" + DurabilityFrom + ","
        + "DurabilityTo:" + DurabilityTo + ","
        + "AttackAddflg:" + AttackAddflg + ","
        + "AttackFrom:" + AttackFrom + ","
        + "AttackTo:" + AttackTo + ","
        + "DefenceAddflg:" + DefenceAddflg + ","
        + "DefenceFrom:" + DefenceFrom + ","
        + "DefenceTo:" + DefenceTo + ","
        + "AgilityAddflg:" + AgilityAddflg + ","
        + "AgilityFrom:" + AgilityFrom + ","
        + "AgilityTo:" + AgilityTo + ","
        + "MagicAddflg:" + MagicAddflg + ","
        + "MagicFrom:" + MagicFrom + ","
        + "MagicTo:" + MagicTo + ","
        + "RecoveryAddflg:" + RecoveryAddflg + ","
        + "RecoveryFrom:" + RecoveryFrom + ","
        + "RecoveryTo:" + RecoveryTo + ","
        + "CriticalAddflg:" + CriticalAddflg + ","
        + "CriticalFrom:" + CriticalFrom + ","
        + "CriticalTo:" + CriticalTo + ","
        + "CounterAddflg:" + CounterAddflg + ","
        + "CounterFrom:" + CounterFrom + ","
        + "CounterTo:" + CounterTo + ","
        + "HitrateAddflg:" + HitrateAddflg + ","
        + "HitrateFrom:" + HitrateFrom + ","
        + "HitrateTo:" + HitrateTo + ","
        + "AvoidAddflg:" + AvoidAddflg + ","
        + "AvoidFrom:" + AvoidFrom + ","
        + "AvoidTo:" + AvoidTo + ","
        + "HpAddflg:" + HpAddflg + ","
        + "HpFrom:" + HpFrom + ","
        + "HpTo:" + HpTo + ","
        + "ForcepointAddflg:" + ForcepointAddflg + ","
        + "ForcepointFrom:" + ForcepointFrom + ","
        + "ForcepointTo:" + ForcepointTo + ","
        + "LuckAddflg:" + LuckAddflg + ","
        + "LuckFrom:" + LuckFrom + ","
        + "LuckTo:" + LuckTo + ","
        + "FameAddflg:" + FameAddflg + ","
        + "FameFrom:" + FameFrom + ","
        + "FameTo:" + FameTo + ","
        + "CharmAddflg:" + CharmAddflg + ","
        + "CharmFrom:" + CharmFrom + ","
        + "CharmTo:" + CharmTo + ","
        + "PoisonAddflg:" + PoisonAddflg + ","
        + "PoisonFrom:" + PoisonFrom + ","
        + "PoisonTo:" + PoisonTo + ","
        + "SleepAddflg:" + SleepAddflg + ","
        + "SleepFrom:" + SleepFrom + ","
        + "SleepTo:" + SleepTo + ","
        + "StoneAddflg:" + StoneAddflg + ","
        + "StoneFrom:" + StoneFrom + ","
        + "StoneTo:" + StoneTo + ","
        + "DrunkAddflg:" + DrunkAddflg + ","
        + "DrunkFrom:" + DrunkFrom + ","
        + "DrunkTo:" + DrunkTo + ","
        + "ConfusionAddflg:" + ConfusionAddflg + ","
        + "ConfusionFrom:" + ConfusionFrom + ","
        + "ConfusionTo:" + ConfusionTo + ","
        + "AmnesiaAddflg:" + AmnesiaAddflg + ","
        + "AmnesiaFrom:" + AmnesiaFrom + ","
        + "AmnesiaTo:" + AmnesiaTo + ","
        + "StaminaAddflg:" + StaminaAddflg + ","
        + "StaminaFrom:" + StaminaFrom + ","
        + "StaminaTo:" + StaminaTo + ","
        + "DexAddflg:" + DexAddflg + ","
        + "DexFrom:" + DexFrom + ","
        + "DexTo:" + DexTo + ","
        + "IntelligenceAddflg:" + IntelligenceAddflg + ","
        + "IntelligenceFrom:" + IntelligenceFrom + ","
        + "IntelligenceTo:" + IntelligenceTo + ","
        + "}";
    }
}
}
