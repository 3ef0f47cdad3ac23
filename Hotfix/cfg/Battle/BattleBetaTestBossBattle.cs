/*
 * Reads one record of group indices, per-group counts, a map and floor number and a string-to-int
 * map from a ByteBuf. The constructor reads in a fixed order, the static factory wraps it, and
 * ToString prints every field. Resolve and TranslateText do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Bright.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace cfg.Battle {
public sealed class BattleBetaTestBossBattle :  Bright.Config.BeanBase 
{
    /// <summary>
    /// BossIdx and BossNum each read their own count prefix, capped at _buf.Size. Nothing pairs
    /// them or checks that their lengths match, so 3 indices with 2 counts load without error.
    /// </summary>
    public BattleBetaTestBossBattle(ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossIdx = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); BossIdx.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossNum = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); BossNum.Add(_e0);}}
        MapId = _buf.ReadInt();
        // The RefreshCoords map read after Floor reserves n0*3/2 slots, so 4 entries reserve 6. A
        // repeated string key makes Dictionary.Add throw and aborts the record.
        Floor = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RefreshCoords = new System.Collections.Generic.Dictionary<string, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); RefreshCoords.Add(_k0, _v0);}}
    }

    /// <summary>
    /// Runs the constructor, which advances _buf past this record.
    /// </summary>
    public static BattleBetaTestBossBattle DeserializeBattleBetaTestBossBattle(ByteBuf _buf)
    {
        return new cfg.Battle.BattleBetaTestBossBattle(_buf);
    }

    public int Index { get; private set; }
    /// <summary>
    /// 怪物组ID ，同一世界boss 不要配置在一起，
    /// </summary>
    public System.Collections.Generic.List<int> BossIdx { get; private set; }
    /// <summary>
    /// 每一个组的数量
    /// </summary>
    public System.Collections.Generic.List<int> BossNum { get; private set; }
    public int MapId { get; private set; }
    public int Floor { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> RefreshCoords { get; private set; }

    public const int __ID__ = -810421739;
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
    /// Prints the fields in declaration order, each followed by a comma. Both lists and the map go
    /// through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "BossIdx:" + Bright.Common.StringUtil.CollectionToString(BossIdx) + ","
        + "BossNum:" + Bright.Common.StringUtil.CollectionToString(BossNum) + ","
        + "MapId:" + MapId + ","
        + "Floor:" + Floor + ","
        + "RefreshCoords:" + Bright.Common.StringUtil.CollectionToString(RefreshCoords) + ","
        + "}";
    }
}

}
