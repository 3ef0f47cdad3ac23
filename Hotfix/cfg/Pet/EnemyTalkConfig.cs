/*
 * Holds one row whose only field is an int Id taken from the buffer. The row does not change
 * afterwards and has nothing to translate.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the EnemyTalkConfig table.
/// </summary>
public sealed class EnemyTalkConfig :  Bright.Config.BeanBase 
{
    public EnemyTalkConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EnemyTalkConfig DeserializeEnemyTalkConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.EnemyTalkConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -830935326;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Example: Id 12 prints as "{ Id:12,}", with a comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
