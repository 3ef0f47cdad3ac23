/*
 * Holds one FlurryPkTalkMapConfig row decoded from a ByteBuf. The constructor reads a single
 * string into Id, and the static Deserialize method wraps that constructor. Resolve and
 * TranslateText both leave the row unchanged.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the FlurryPkTalkMapConfig table.
/// </summary>
public sealed class FlurryPkTalkMapConfig :  Bright.Config.BeanBase 
{
    public FlurryPkTalkMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
    }

    public static FlurryPkTalkMapConfig DeserializeFlurryPkTalkMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkTalkMapConfig(_buf);
    }

    public string Id { get; private set; }

    public const int __ID__ = 1780273386;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id "a" this yields "{ Id:a,}". A null Id concatenates as nothing, giving "{ Id:,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
