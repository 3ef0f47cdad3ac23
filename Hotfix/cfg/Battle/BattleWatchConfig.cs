/*
 * A row with a single integer Id read from a ByteBuf, built via DeserializeBattleWatchConfig and
 * identified by a constant returned from GetTypeId.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the BattleWatchConfig table.
/// </summary>
public sealed class BattleWatchConfig :  Bright.Config.BeanBase 
{
    public BattleWatchConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static BattleWatchConfig DeserializeBattleWatchConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleWatchConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1624862959;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing; the only field is an integer, so there is no text to translate.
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
