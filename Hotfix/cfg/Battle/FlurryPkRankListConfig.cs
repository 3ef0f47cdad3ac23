/*
 * Holds a row with a single integer Rank read from a ByteBuf and created through its static
 * factory; Resolve and TranslateText do nothing and ToString prints the Rank.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the FlurryPkRankListConfig table.
/// </summary>
public sealed class FlurryPkRankListConfig :  Bright.Config.BeanBase 
{
    public FlurryPkRankListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Rank = _buf.ReadInt();
    }

    public static FlurryPkRankListConfig DeserializeFlurryPkRankListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkRankListConfig(_buf);
    }

    public int Rank { get; private set; }

    public const int __ID__ = 2133598801;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Takes the tables map but leaves the row unchanged.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Rank:" + Rank + ","
        + "}";
    }
}
}
