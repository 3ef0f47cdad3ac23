namespace cfg.Battle
{
/// <summary>
/// Row of the AutoBattleNavigationConfig table.
/// </summary>
public sealed class AutoBattleNavigationConfig :  Bright.Config.BeanBase 
{
    public AutoBattleNavigationConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static AutoBattleNavigationConfig DeserializeAutoBattleNavigationConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.AutoBattleNavigationConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 83617591;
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
