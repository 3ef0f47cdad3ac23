/*
 * A row of three ints, Lv, Sjrate and Sjmb, which the constructor reads from the buffer in that
 * order. The static Deserialize method only calls the constructor.
 */
namespace cfg.Item
{
/// <summary>
/// Row of the GemCostConfig table.
/// </summary>
public sealed class GemCostConfig :  Bright.Config.BeanBase 
{
    public GemCostConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Lv = _buf.ReadInt();
        Sjrate = _buf.ReadInt();
        Sjmb = _buf.ReadInt();
    }

    public static GemCostConfig DeserializeGemCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.GemCostConfig(_buf);
    }

    public int Lv { get; private set; }
    public int Sjrate { get; private set; }
    public int Sjmb { get; private set; }

    public const int __ID__ = 1372353008;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing to resolve, since all three fields are plain ints.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Lv 3, Sjrate 50 and Sjmb 4 print as "{ Lv:3,Sjrate:50,Sjmb:4,}".
        return "{ "
        + "Lv:" + Lv + ","
        + "Sjrate:" + Sjrate + ","
        + "Sjmb:" + Sjmb + ","
        + "}";
    }
}
}
