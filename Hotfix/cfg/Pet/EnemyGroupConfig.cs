/*
 * Holds one row made of a single int Id read from the buffer. Translation leaves it unchanged, and
 * ToString prints it as "{ Id:n,}".
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the EnemyGroupConfig table.
/// </summary>
public sealed class EnemyGroupConfig :  Bright.Config.BeanBase 
{
    public EnemyGroupConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that builds the row from the buffer's current position.
    /// </summary>
    public static EnemyGroupConfig DeserializeEnemyGroupConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.EnemyGroupConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -532580769;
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
