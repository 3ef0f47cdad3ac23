/*
 * A row that carries only an int Id, read by the constructor. DeserializeFpPoolItemConfig wraps
 * the constructor, TranslateText does nothing, and ToString prints forms like "{ Id:2,}".
 */
namespace cfg.HpFp
{
/// <summary>
/// Row of the FpPoolItemConfig table.
/// </summary>
public sealed class FpPoolItemConfig :  Bright.Config.BeanBase 
{
    public FpPoolItemConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FpPoolItemConfig DeserializeFpPoolItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new HpFp.FpPoolItemConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Type id that GetTypeId returns for this row class.
    /// </summary>
    public const int __ID__ = -820363551;
    public override int GetTypeId() => __ID__;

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
