/*
 * Reads one record of float position lists and float distances for two sides, keyed by an int ID,
 * from a ByteBuf. The constructor fixes the read order, the static factory wraps it, and ToString
 * prints it. Resolve and TranslateText have empty bodies.
 */
using System.Collections.Generic;
using System.Linq;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Battle {
public sealed class BattleInitPosConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// AtkPos and DefPos are variable-length float lists whose counts are capped at _buf.Size. Each
    /// list is followed by its two single-float distances. With an AtkPos prefix of 3, three floats
    /// are read before AtkDisX.
    /// </summary>
    public BattleInitPosConfig(ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);AtkPos = new System.Collections.Generic.List<float>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { float _e0;  _e0 = _buf.ReadFloat(); AtkPos.Add(_e0);}}
        AtkDisX = _buf.ReadFloat();
        AtkDisY = _buf.ReadFloat();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DefPos = new System.Collections.Generic.List<float>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { float _e0;  _e0 = _buf.ReadFloat(); DefPos.Add(_e0);}}
        DefDisX = _buf.ReadFloat();
        DefDisY = _buf.ReadFloat();
    }

    /// <summary>
    /// Runs the constructor, which consumes this record's bytes from _buf.
    /// </summary>
    public static BattleInitPosConfig DeserializeBattleInitPosConfig(ByteBuf _buf)
    {
        return new cfg.Battle.BattleInitPosConfig(_buf);
    }

    public int ID { get; private set; }
    public System.Collections.Generic.List<float> AtkPos { get; private set; }
    public float AtkDisX { get; private set; }
    public float AtkDisY { get; private set; }
    public System.Collections.Generic.List<float> DefPos { get; private set; }
    public float DefDisX { get; private set; }
    public float DefDisY { get; private set; }

    public const int __ID__ = -1316096136;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints ID, both lists and the four distances in declaration order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "AtkPos:" + Bright.Common.StringUtil.CollectionToString(AtkPos) + ","
        + "AtkDisX:" + AtkDisX + ","
        + "AtkDisY:" + AtkDisY + ","
        + "DefPos:" + Bright.Common.StringUtil.CollectionToString(DefPos) + ","
        + "DefDisX:" + DefDisX + ","
        + "DefDisY:" + DefDisY + ","
        + "}";
    }
}

}
