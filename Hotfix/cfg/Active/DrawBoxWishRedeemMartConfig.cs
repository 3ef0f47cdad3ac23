/*
 * Builds one row from a single int read from the buffer and exposes it as a read-only Id; ToString
 * prints that value.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishRedeemMartConfig table.
/// </summary>
public sealed class DrawBoxWishRedeemMartConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishRedeemMartConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads exactly four bytes' worth of int, leaving the buffer at the next row.
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishRedeemMartConfig DeserializeDrawBoxWishRedeemMartConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishRedeemMartConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1587456888;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Leaves the row unchanged, since its only field is an int.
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
