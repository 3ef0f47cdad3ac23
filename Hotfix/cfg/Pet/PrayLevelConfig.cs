/*
 * Holds one row of two ints, AttrId then Level, read from the buffer in that order, with no
 * separate Id field. Resolve and TranslateText change nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PrayLevelConfig table.
/// </summary>
public sealed class PrayLevelConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Both fields are ints, so reading them in swapped order would not fail but would mix up
    /// AttrId and Level.
    /// </summary>
    public PrayLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        AttrId = _buf.ReadInt();
        Level = _buf.ReadInt();
    }

    public static PrayLevelConfig DeserializePrayLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PrayLevelConfig(_buf);
    }

    public int AttrId { get; private set; }
    public int Level { get; private set; }

    public const int __ID__ = -164046281;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: AttrId 1 and Level 5 print "{ AttrId:1,Level:5,}".
        return "{ "
        + "AttrId:" + AttrId + ","
        + "Level:" + Level + ","
        + "}";
    }
}
}
