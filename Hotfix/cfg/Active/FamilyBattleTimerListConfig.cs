/*
 * Reads one timer entry from a ByteBuf: a string-keyed map of ints, two ints, a state string and a
 * list of strings, in that order. Resolve and TranslateText do nothing, so the object is complete
 * once the constructor returns. DeserializeFamilyBattleTimerListConfig only forwards the buffer to
 * the constructor.
 */
namespace cfg.Active {
public sealed class FamilyBattleTimerListConfig :  Bright.Config.BeanBase
{
    public FamilyBattleTimerListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Timer = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Timer.Add(_k0, _v0);}}
        // Land is read only after the whole Timer map, in which each entry is a string key
        // followed by an int value.
        Land = _buf.ReadInt();
        Index = _buf.ReadInt();
        State = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Callback = new System.Collections.Generic.List<string>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { string _e0;  _e0 = _buf.ReadString(); Callback.Add(_e0);}}
    }

    public static FamilyBattleTimerListConfig DeserializeFamilyBattleTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleTimerListConfig(_buf);
    }

    /// <summary>
    /// The capacity is one and a half times the capped count. A repeated key in the data makes
    /// Dictionary.Add throw.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> Timer { get; private set; }
    public int Land { get; private set; }
    public int Index { get; private set; }
    public string State { get; private set; }
    /// <summary>
    /// Its length comes from its own size prefix, capped by _buf.Size. A zero prefix gives an empty
    /// list.
    /// </summary>
    public System.Collections.Generic.List<string> Callback { get; private set; }
    public const int __ID__ = 72134369;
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
        + "Timer:" + Bright.Common.StringUtil.CollectionToString(Timer) + ","
        + "Land:" + Land + ","
        + "Index:" + Index + ","
        + "State:" + State + ","
        + "Callback:" + Bright.Common.StringUtil.CollectionToString(Callback) + ","
        + "}";
    }
}
}
