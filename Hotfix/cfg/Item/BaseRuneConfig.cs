/*
 * Holds one read-only row of rune material settings read from a Bright ByteBuf: four string
 * fields, then four int ids. The public constructor reads the buffer in a fixed order, whether it
 * is called directly or through the static DeserializeBaseRuneConfig wrapper. The order of the
 * properties here must therefore match the order the data was written in. Resolve and
 * TranslateText do nothing, because no field refers to another bean.
 */
namespace cfg.Item {
public sealed class BaseRuneConfig :  Bright.Config.BeanBase 
{
    public BaseRuneConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The strings are read first and in this order; swapping any two reads shifts every later
        // value onto the wrong property.
        ReconstitutedStone = _buf.ReadString();
        FixedSourceStone = _buf.ReadString();
        CleaningDust = _buf.ReadString();
        DegreeRaising = _buf.ReadString();
        // The int ids are read only after all four strings, so data that interleaves ids and
        // strings would be misread without any error.
        ReconstitutedStoneID = _buf.ReadInt();
        FixedSourceStoneID = _buf.ReadInt();
        CleaningDustID = _buf.ReadInt();
        DegreeRaisingID = _buf.ReadInt();
    }

    public static cfg.Item.BaseRuneConfig DeserializeBaseRuneConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.BaseRuneConfig(_buf);
    }

    /// <summary>
    /// 重造石
    /// </summary>
    public string ReconstitutedStone { get; }
    /// <summary>
    /// 定源石
    /// </summary>
    public string FixedSourceStone { get; }
    /// <summary>
    /// 清洁粉
    /// </summary>
    public string CleaningDust { get; }
    /// <summary>
    /// 升好感
    /// </summary>
    public string DegreeRaising { get; }
    /// <summary>
    /// 重造石ID
    /// </summary>
    public int ReconstitutedStoneID { get; }
    /// <summary>
    /// 定源石ID
    /// </summary>
    public int FixedSourceStoneID { get; }
    /// <summary>
    /// 清洁粉ID
    /// </summary>
    public int CleaningDustID { get; }
    /// <summary>
    /// 升好感ID
    /// </summary>
    public int DegreeRaisingID { get; }
   

    public const int __ID__ = -2044670712;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Fields print in read order with a comma after each, the last one included, e.g. "{
    /// ...,DegreeRaisingID:5,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ReconstitutedStone:" + ReconstitutedStone + ","
        + "FixedSourceStone:" + FixedSourceStone + ","
        + "CleaningDust:" + CleaningDust + ","
        + "DegreeRaising:" + DegreeRaising + ","
        + "ReconstitutedStoneID:" + ReconstitutedStoneID + ","
        + "FixedSourceStoneID:" + FixedSourceStoneID + ","
        + "CleaningDustID:" + CleaningDustID + ","
        + "DegreeRaisingID:" + DegreeRaisingID + ","
        + "}";
    }
}
}
