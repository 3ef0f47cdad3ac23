/*
 * Reads a one-int row from the ByteBuf and exposes that value as Id; the row is immutable once
 * built.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the EasterEggBaseConfig table.
/// </summary>
public sealed class EasterEggBaseConfig :  Bright.Config.BeanBase 
{
    public EasterEggBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads the row's only value, moving the shared buffer forward by one int.
        Id = _buf.ReadInt();
    }

    public static EasterEggBaseConfig DeserializeEasterEggBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1522197197;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// For Id 1 this returns "{ Id:1,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
