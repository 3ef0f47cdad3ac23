/*
 * Represents a row holding only an integer Id, created from a ByteBuf through its static factory
 * and tagged with a constant type code.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the BattleProcDropConfig table.
/// </summary>
public sealed class BattleProcDropConfig :  Bright.Config.BeanBase 
{
    public BattleProcDropConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static BattleProcDropConfig DeserializeBattleProcDropConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleProcDropConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -932620959;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because the row has no string fields to translate.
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
