/*
 * Holds one row with a single integer Id read from a ByteBuf; GetTypeId returns a fixed type code
 * and ToString prints the Id.
 */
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

    public int Id { get; private set; }

    public const int __ID__ = 83617591;
    public override int GetTypeId() => __ID__;

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
