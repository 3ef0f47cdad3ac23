namespace cfg.Pet
{
/// <summary>
/// Row of the CommEnemyBaseConfig table.
/// </summary>
public sealed class CommEnemyBaseConfig :  Bright.Config.BeanBase 
{
    public CommEnemyBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static CommEnemyBaseConfig DeserializeCommEnemyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.CommEnemyBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1446836996;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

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
