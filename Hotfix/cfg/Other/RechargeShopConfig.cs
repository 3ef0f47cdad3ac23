/*
 * Decodes one shop recharge row from a Bright ByteBuf: three ints, a tag string, an award list and
 * a string-to-bool map. DeserializeRechargeShopConfig wraps the constructor. Resolve and
 * TranslateText forward only to the non-null awards in Prize. ToString prints the scalars and
 * formats both collections through StringUtil.CollectionToString.
 */
namespace cfg.Other
{

/// <summary>
/// 充值表
/// </summary>
public sealed class RechargeShopConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1548691389;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Id, Price, MagicShare and Tag are read first, then the Prize list, then the Classify map,
    /// matching the writer's order.
    /// </summary>
    public RechargeShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Price = _buf.ReadInt();
        MagicShare = _buf.ReadInt();
        Tag = _buf.ReadString();
        {
            int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Prize = new System.Collections.Generic.List<cfg.Award_s>(n4);
            for(var i4 = 0 ; i4 < n4 ; i4++)
            {
                cfg.Award_s _v4;
                _v4 = cfg.Award_s.DeserializeAward_s(_buf);
                Prize.Add(_v4);
            }
        }
        {
            // The count is clamped to _buf.Size, and the map is pre-sized to n*3/2, so 2 entries
            // reserve capacity 3. Each entry is a key string followed by a bool.
            int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Classify = new System.Collections.Generic.Dictionary<string, bool>(n6 * 3 / 2);
            for(var i6 = 0 ; i6 < n6 ; i6++)
            {
                string _k6;
                _k6 = _buf.ReadString();
                bool _v6;
                // Dictionary.Add throws on a duplicate key, so a repeated key in the data stops
                // decoding of this row.
                _v6 = _buf.ReadBool();
                Classify.Add(_k6, _v6);
            }
        }
    }

    public static RechargeShopConfig DeserializeRechargeShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.RechargeShopConfig(_buf);
    }

    /// <summary>
    /// 充值ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 魔晶价格
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 魔晶碎片
    /// </summary>
    public int MagicShare { get; private set; }
    /// <summary>
    /// 充值标签
    /// </summary>
    public string Tag { get; private set; }
    /// <summary>
    /// 发放物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Prize { get; private set; }
    /// <summary>
    /// 分类（主系列）0起始礼包；1每日礼包；2成长礼包；3常规礼包
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> Classify { get; private set; }

    /// <summary>
    /// Only Prize holds beans. Classify's string keys and bool values need no resolution.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Produces "{ name:value,... }" with a trailing comma, with the list and the map rendered
        // by CollectionToString.
        return "{ "
        + "Id:" + Id + ","
        + "Price:" + Price + ","
        + "MagicShare:" + MagicShare + ","
        + "Tag:" + Tag + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Classify:" + Bright.Common.StringUtil.CollectionToString(Classify) + ","
        + "}";
    }
}

}
