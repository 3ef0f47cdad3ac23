/*
 * A row whose only field is an int Id read from the buffer. It has no strings, so TranslateText is
 * empty, and ToString gives text like "{ Id:1,}".
 */
namespace cfg.HpMpPool
{
/// <summary>
/// Row of the HpMpPoolNoticeConfig table.
/// </summary>
public sealed class HpMpPoolNoticeConfig :  Bright.Config.BeanBase 
{
    public HpMpPoolNoticeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static HpMpPoolNoticeConfig DeserializeHpMpPoolNoticeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new HpMpPool.HpMpPoolNoticeConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Constant id that the GetTypeId override returns.
    /// </summary>
    public const int __ID__ = -1343578366;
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
