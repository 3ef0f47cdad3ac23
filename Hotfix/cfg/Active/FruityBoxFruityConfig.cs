/*
 * Reads a string Id and a list of int Odds. The list is a size prefix capped by _buf.Size,
 * followed by that many ints. Resolve and TranslateText are empty, so nothing changes after
 * construction.
 */
namespace cfg.Active {
public sealed class FruityBoxFruityConfig :  Bright.Config.BeanBase
{
    public FruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Odds = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); Odds.Add(_e0);}}
    }

    public static FruityBoxFruityConfig DeserializeFruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxFruityConfig(_buf);
    }

    public string Id { get; private set; }
    /// <summary>
    /// A zero prefix yields an empty list, never null. A prefix of 5 with enough buffer yields
    /// exactly five ints.
    /// </summary>
    public System.Collections.Generic.List<int> Odds { get; private set; }
    public const int __ID__ = -1438868123;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Odds:" + Bright.Common.StringUtil.CollectionToString(Odds) + ","
        + "}";
    }
}
}
