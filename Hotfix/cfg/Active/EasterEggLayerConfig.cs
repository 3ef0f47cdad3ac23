/*
 * Holds a single int Id read from the buffer when the row is built; GetTypeId returns the __ID__
 * constant.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the EasterEggLayerConfig table.
/// </summary>
public sealed class EasterEggLayerConfig :  Bright.Config.BeanBase 
{
    public EasterEggLayerConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads one int at the buffer's current position, so calls must follow the stored row
        // order.
        Id = _buf.ReadInt();
    }

    public static EasterEggLayerConfig DeserializeEasterEggLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggLayerConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1326268858;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing: no field of this row is a string.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
