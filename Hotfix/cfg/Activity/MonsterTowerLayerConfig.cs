/*
 * Holds one tower layer entry of ten plain fields: id, layer name, level, gold and crystal costs,
 * map id, floor, X and Y, and an int named Npcidx. The constructor reads them from a ByteBuf in
 * declaration order, and the static Deserialize method wraps it. Resolve and TranslateText are
 * empty because no field is a bean.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerLayerConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 657132357;
    public override int GetTypeId() => __ID__;

    public MonsterTowerLayerConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads run strictly in this order with no tags, so the sequence must match the data.
        Id = _buf.ReadInt();
        LayerName = _buf.ReadString();
        Lv = _buf.ReadInt();
        GoldCost = _buf.ReadInt();
        CrystalCost = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        // X and Y are read as two separate ints, not as a Vector2 like the positions in
        // HeroTrialsMonsterConfig.
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        Npcidx = _buf.ReadInt();
    }

    public static MonsterTowerLayerConfig DeserializeMonsterTowerLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerLayerConfig(_buf);
    }

    public int Id { get; private set; }
    public string LayerName { get; private set; }
    public int Lv { get; private set; }
    public int GoldCost { get; private set; }
    public int CrystalCost { get; private set; }
    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public int Npcidx { get; private set; }

    /// <summary>
    /// Empty because every field is a plain int or string. LayerName is not translated.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Every field, the last included, is followed by a comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "LayerName:" + LayerName + ","
        + "Lv:" + Lv + ","
        + "GoldCost:" + GoldCost + ","
        + "CrystalCost:" + CrystalCost + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Npcidx:" + Npcidx + ","
        + "}";
    }
}
}
