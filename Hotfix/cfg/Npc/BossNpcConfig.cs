/*
 * Holds one BossNpcConfig row, a single int Id read from a ByteBuf; TbBossNpcConfig creates one
 * per row through the static factory.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the BossNpcConfig table.
/// </summary>
public sealed class BossNpcConfig :  Bright.Config.BeanBase 
{
    public BossNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static BossNpcConfig DeserializeBossNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.BossNpcConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 510041242;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// No text fields exist, so the translator is ignored.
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
