/*
 * Reads a row whose only content is an int Id from the buffer; the static Deserialize method is a
 * thin wrapper over the constructor.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the FamilyBattleBaseConfig table.
/// </summary>
public sealed class FamilyBattleBaseConfig :  Bright.Config.BeanBase 
{
    public FamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // One int read, so the buffer ends right after this row.
        Id = _buf.ReadInt();
    }

    public static FamilyBattleBaseConfig DeserializeFamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 348359289;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Leaves the row as is, since its only field is an int.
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
