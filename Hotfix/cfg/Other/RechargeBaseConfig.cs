/*
 * Decodes the recharge currency settings from a Bright ByteBuf: an int, a string-to-string map, a
 * string-to-int map, a second int and an ordered list of strings. The constructor reads them in
 * that order and DeserializeRechargeBaseConfig wraps it. Resolve and TranslateText do nothing.
 * ToString renders both maps and the list through StringUtil.CollectionToString.
 */
namespace cfg.Other
{

/// <summary>
/// 充值货币设置
/// </summary>
public sealed class RechargeBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1865401176;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The two maps sit between the two scalars, so the reads must follow exactly this
    /// interleaving.
    /// </summary>
    public RechargeBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        MagicCoreClustom = _buf.ReadInt();
        {
            // The entry count is clamped to _buf.Size. The map is then pre-sized to n*3/2 to leave
            // spare room, so 4 entries reserve capacity 6. Each entry is a key string followed by
            // its value string.
            int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            MagicClustomPlats = new System.Collections.Generic.Dictionary<string, string>(n1 * 3 / 2);
            for(var i1 = 0 ; i1 < n1 ; i1++)
            {
                string _k1;
                _k1 = _buf.ReadString();
                string _v1;
                _v1 = _buf.ReadString();
                // Dictionary.Add throws on a repeated key, so duplicate keys in the data abort the
                // decoding of this record.
                MagicClustomPlats.Add(_k1, _v1);
            }
        }
        {
            // Same layout as the map above, except that each value is an int. A clamped count of 0
            // gives an empty map.
            int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            MagicCoreMaxClustom = new System.Collections.Generic.Dictionary<string, int>(n4 * 3 / 2);
            for(var i4 = 0 ; i4 < n4 ; i4++)
            {
                string _k4;
                _k4 = _buf.ReadString();
                int _v4;
                _v4 = _buf.ReadInt();
                MagicCoreMaxClustom.Add(_k4, _v4);
            }
        }
        // Read after both maps, so it depends on the maps consuming exactly their own entries.
        MagicCoreMultiple = _buf.ReadInt();
        {
            // A List rather than a set, so the strings keep the order in which they were written
            // and duplicates are kept.
            int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            MagicPlatsOrder = new System.Collections.Generic.List<string>(n8);
            for(var i8 = 0 ; i8 < n8 ; i8++)
            {
                string _v8;
                _v8 = _buf.ReadString();
                MagicPlatsOrder.Add(_v8);
            }
        }
    }

    public static RechargeBaseConfig DeserializeRechargeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.RechargeBaseConfig(_buf);
    }

    /// <summary>
    /// 魔晶发放渠道
    /// </summary>
    public int MagicCoreClustom { get; private set; }
    /// <summary>
    /// 魔晶渠道点击转向URLSchemes
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> MagicClustomPlats { get; private set; }
    /// <summary>
    /// 魔晶发放渠道限定当日额度(元)
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> MagicCoreMaxClustom { get; private set; }
    /// <summary>
    /// 魔晶放送比率
    /// </summary>
    public int MagicCoreMultiple { get; private set; }
    /// <summary>
    /// 魔晶渠道充值模块显示顺序
    /// </summary>
    public System.Collections.Generic.List<string> MagicPlatsOrder { get; private set; }

    /// <summary>
    /// Empty: the maps and list hold only strings and ints.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Builds "{ name:value,... }" with a trailing comma. Map and list contents are formatted
        // by CollectionToString.
        return "{ "
        + "MagicCoreClustom:" + MagicCoreClustom + ","
        + "MagicClustomPlats:" + Bright.Common.StringUtil.CollectionToString(MagicClustomPlats) + ","
        + "MagicCoreMaxClustom:" + Bright.Common.StringUtil.CollectionToString(MagicCoreMaxClustom) + ","
        + "MagicCoreMultiple:" + MagicCoreMultiple + ","
        + "MagicPlatsOrder:" + Bright.Common.StringUtil.CollectionToString(MagicPlatsOrder) + ","
        + "}";
    }
}

}
