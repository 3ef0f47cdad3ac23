/*
 * Reads one table row that holds only an int Id from a Bright ByteBuf, keeps it read-only, and
 * reports the fixed __ID__ constant through GetTypeId.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishDiffCostTinyPoolConfig table.
/// </summary>
public sealed class DrawBoxWishDiffCostTinyPoolConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Consumes one int at the buffer's current position, so the buffer must already sit at the
        // start of this row.
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishDiffCostTinyPoolConfig DeserializeDrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostTinyPoolConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -714795294;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 7 this yields "{ Id:7,}", with a trailing comma before the closing brace.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
