/*
 * Builds an immutable row from one int in the ByteBuf and exposes it as Id, with a fixed type id.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the EasterEggShopConfig table.
/// </summary>
public sealed class EasterEggShopConfig :  Bright.Config.BeanBase 
{
    public EasterEggShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Consumes just this row's int and leaves the buffer at the next row.
        Id = _buf.ReadInt();
    }

    public static EasterEggShopConfig DeserializeEasterEggShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggShopConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 545728845;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Formats the row as "{ Id:20,}" when Id is 20.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
