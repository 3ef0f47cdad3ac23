/*
 * Holds a row whose only field is an integer Id read from a ByteBuf; the static factory wraps the
 * constructor and GetTypeId reports a fixed code.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the BossBetaTestBossBattle table.
/// </summary>
public sealed class BossBetaTestBossBattle :  Bright.Config.BeanBase 
{
    public BossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static BossBetaTestBossBattle DeserializeBossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BossBetaTestBossBattle(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1504001257;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty, since the single integer field carries no text.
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
