/*
 * Represents a FlurryPkTimerListConfig row that carries no fields. Its constructor reads nothing,
 * so deserializing a row leaves the ByteBuf position where it was.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the FlurryPkTimerListConfig table.
/// </summary>
public sealed class FlurryPkTimerListConfig :  Bright.Config.BeanBase 
{
    public FlurryPkTimerListConfig(Bright.Serialization.ByteBuf _buf) 
    {
    }

    public static FlurryPkTimerListConfig DeserializeFlurryPkTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkTimerListConfig(_buf);
    }


    public const int __ID__ = 1224572711;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // With no fields, the text is always "{ }".
        return "{ "
        + "}";
    }
}
}
