/*
 * Reads a single int-to-int map from a Bright ByteBuf as a size followed by key/value pairs. Per
 * the existing comment on BlackEquipList, each key and value is an equipment id. The bean has no
 * other fields, and Resolve and TranslateText are empty.
 */
namespace cfg.Item {
public sealed class EquipSuitBlackConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The map is built with capacity n*3/2 and filled with Add, so two pairs with the same key
    /// make the constructor throw rather than keep one; a size of zero leaves an empty, non-null
    /// map.
    /// </summary>
    public EquipSuitBlackConfig(Bright.Serialization.ByteBuf _buf) 
    {
        { int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);BlackEquipList = new System.Collections.Generic.Dictionary<int, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _k2; int _v2;  _k2 = _buf.ReadInt(); _v2 = _buf.ReadInt(); BlackEquipList.Add(_k2, _v2);}}
    }

    public static cfg.Item.EquipSuitBlackConfig DeserializeEquipSuitBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipSuitBlackConfig(_buf);
    }

    /// <summary>
    /// 黑名单装备 key使用的装备 value被要求的装备
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> BlackEquipList { get; }
   

    public const int __ID__ = -1828274049;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The whole map prints through CollectionToString under the single BlackEquipList label.
        return "{ "
        + "BlackEquipList:" + Bright.Common.StringUtil.CollectionToString(BlackEquipList) + ","
        + "}";
    }
}
}
