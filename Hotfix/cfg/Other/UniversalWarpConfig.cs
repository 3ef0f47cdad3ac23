/*
 * Reads one warp entry from a Bright ByteBuf: six ints for the id, target map, floor, coordinates
 * and type; then a Name and an IsShow flag. Three size-prefixed lists follow: Cost of Award_s, and
 * Cycle and ReturnCity of ints. Only Cost holds beans, so Resolve and TranslateText walk that list
 * alone and skip null entries.
 */
namespace cfg.Other {
public sealed class UniversalWarpConfig :  Bright.Config.BeanBase 
{
    public UniversalWarpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        ToMapId = _buf.ReadInt();
        ToFloor = _buf.ReadInt();
        // ToX and ToY are read as separate ints after ToFloor; nothing here checks them against
        // the target map.
        ToX = _buf.ReadInt();
        ToY = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        // IsShow is the only bool read, between Name and the list blocks. Each of the three lists
        // then reads a size capped at the buffer's Size, so a size of zero yields an empty,
        // non-null list.
        IsShow = _buf.ReadBool();
        { int n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n7);for(var i7 = 0 ; i7 < n7 ; i7++) { Award_s _e7;  _e7 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e7);}}
        { int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cycle = new System.Collections.Generic.List<int>(n8);for(var i8 = 0 ; i8 < n8 ; i8++) { int _e8;  _e8 = _buf.ReadInt(); Cycle.Add(_e8);}}
        { int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);ReturnCity = new System.Collections.Generic.List<int>(n9);for(var i9 = 0 ; i9 < n9 ; i9++) { int _e9;  _e9 = _buf.ReadInt(); ReturnCity.Add(_e9);}}
    }

    public static cfg.Other.UniversalWarpConfig DeserializeUniversalWarpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.UniversalWarpConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; }
    /// <summary>
    /// 目标地图id
    /// </summary>
    public int ToMapId { get; }
    /// <summary>
    /// 楼层
    /// </summary>
    public int ToFloor { get; }
    /// <summary>
    /// 目标x
    /// </summary>
    public int ToX { get; }
    /// <summary>
    /// 目标y
    /// </summary>
    public int ToY { get; }
    /// <summary>
    /// 传送大类
    /// </summary>
    public int Type { get; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// 是否只展示解锁
    /// </summary>
    public bool IsShow { get; }
    /// <summary>
    /// 花费
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; }
    /// <summary>
    /// 周期
    /// </summary>
    public System.Collections.Generic.List<int> Cycle { get; }
    /// <summary>
    /// 城镇归属
    /// </summary>
    public System.Collections.Generic.List<int> ReturnCity { get; }
   

    public const int __ID__ = 929347703;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Cycle and ReturnCity are int lists and are left out of resolving.
        foreach(var _e7 in Cost) { _e7?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // Name is not passed to the translator; only the Cost elements receive it.
        foreach(var _e7 in Cost) { _e7?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // IsShow prints as True or False, the default text for a C# bool.
        return "{ "
        + "Id:" + Id + ","
        + "ToMapId:" + ToMapId + ","
        + "ToFloor:" + ToFloor + ","
        + "ToX:" + ToX + ","
        + "ToY:" + ToY + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "IsShow:" + IsShow + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "Cycle:" + Bright.Common.StringUtil.CollectionToString(Cycle) + ","
        + "ReturnCity:" + Bright.Common.StringUtil.CollectionToString(ReturnCity) + ","
        + "}";
    }
}
}
