/*
 * Holds one row of two ints, Level then Count, read from the buffer in that order. The row stays
 * fixed afterwards, since Resolve and TranslateText do nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PrayLevelupCostConfig table.
/// </summary>
public sealed class PrayLevelupCostConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Level must come first; because both are ints, a swapped read would pass silently and store
    /// each value in the other property.
    /// </summary>
    public PrayLevelupCostConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Level = _buf.ReadInt();
        Count = _buf.ReadInt();
    }

    public static PrayLevelupCostConfig DeserializePrayLevelupCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PrayLevelupCostConfig(_buf);
    }

    public int Level { get; private set; }
    public int Count { get; private set; }

    public const int __ID__ = -2018998167;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Level 3 and Count 10 print "{ Level:3,Count:10,}".
        return "{ "
        + "Level:" + Level + ","
        + "Count:" + Count + ","
        + "}";
    }
}
}
