/*
 * Holds one row that carries only an int Id read from the buffer. It has no text to translate and
 * prints as "{ Id:n,}".
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the CommEnemyConfig table.
/// </summary>
public sealed class CommEnemyConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Consumes exactly one int from the buffer.
    /// </summary>
    public CommEnemyConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory called by TbCommEnemyConfig while loading; it just runs the constructor.
    /// </summary>
    public static CommEnemyConfig DeserializeCommEnemyConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.CommEnemyConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 388505428;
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
