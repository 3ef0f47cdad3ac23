/*
 * Holds one row whose only field is an int Count read from the buffer. It has no Id, and Resolve
 * and TranslateText change nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PrayCostConfig table.
/// </summary>
public sealed class PrayCostConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Consumes one int per row from the buffer.
    /// </summary>
    public PrayCostConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Count = _buf.ReadInt();
    }

    public static PrayCostConfig DeserializePrayCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PrayCostConfig(_buf);
    }

    public int Count { get; private set; }

    public const int __ID__ = -1562776065;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Example: Count 20 prints "{ Count:20,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Count:" + Count + ","
        + "}";
    }
}
}
