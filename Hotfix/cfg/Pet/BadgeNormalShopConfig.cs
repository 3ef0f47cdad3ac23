/*
 * Reads one row of the low-tier badge shop from a ByteBuf and holds it as read-only properties.
 * The constructor reads fields in a fixed order: an int Id, three lists of Award_s, a
 * string-to-bool map, two ints and a string. After loading, Resolve and TranslateText pass the
 * shared tables or the translator down to each non-null award in the three lists, while Classify
 * and the scalar fields are left untouched. ToString prints every field for debugging.
 */
namespace cfg.Pet {
using Bright.Serialization;
using System.Collections.Generic;
using System;


///
///  道具 号码牌 低级积分商店
/// 
public sealed class BadgeNormalShopConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Every read consumes the buffer in sequence, so the order of these statements must match the
    /// writer's order exactly; moving one line shifts all later fields.
    /// </summary>
    public BadgeNormalShopConfig(ByteBuf _buf) 
    {
        // Each collection count is capped with Math.Min against _buf.Size, so a count of 1000 on a
        // 40-byte buffer reads at most 40 elements. Classify is created with capacity n*3/2 (4
        // entries give 6), and Dictionary.Add throws on a repeated key.
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<cfg.Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { cfg.Award_s _e1;  _e1 = cfg.Award_s.DeserializeAward_s(_buf); Items.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<cfg.Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { cfg.Award_s _e2;  _e2 = cfg.Award_s.DeserializeAward_s(_buf); Price.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);SpecialPrice = new System.Collections.Generic.List<cfg.Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { cfg.Award_s _e3;  _e3 = cfg.Award_s.DeserializeAward_s(_buf); SpecialPrice.Add(_e3);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);Classify = new System.Collections.Generic.Dictionary<string, bool>(n4 * 3 / 2);for(var i4 = 0 ; i4 < n4 ; i4++) { string _k4;  _k4 = _buf.ReadString(); bool _v4;  _v4 = _buf.ReadBool(); Classify.Add(_k4, _v4);}}
        // These three scalars come after the Classify map in the stream, so they are read last.
        Type = _buf.ReadInt();
        Limit = _buf.ReadInt();
        FragmentType = _buf.ReadString();
    }

    /// <summary>
    /// Static entry point used by table loaders; it only forwards to the constructor.
    /// </summary>
    public static BadgeNormalShopConfig DeserializeBadgeNormalShopConfig(ByteBuf _buf)
    {
        return new cfg.Pet.BadgeNormalShopConfig(_buf);
    }

    /// <summary>
    /// id
    ///</summary>
    public int Id { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Items { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Price { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> SpecialPrice { get; private set; }
    /// <summary>
    /// Only Resolve and TranslateText skip this map; it holds plain values with no references to
    /// resolve.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> Classify { get; private set; }
    public int Type { get; private set; }
    public int Limit { get; private set; }
    public string FragmentType { get; private set; }

    /// <summary>
    /// Fixed type id returned by GetTypeId; two bean types must not share it.
    /// </summary>
    public const int __ID__ = 1875349523;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each award is resolved with ?., so a null entry in any of the three lists is skipped instead
    /// of throwing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Items) { _e?.Resolve(_tables); }
        foreach (var _e in Price) { _e?.Resolve(_tables); }
        foreach (var _e in SpecialPrice) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the award lists take part in translation; FragmentType and the Classify keys are never
    /// passed to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Items) { _e?.TranslateText(translator); }
        foreach (var _e in Price) { _e?.TranslateText(translator); }
        foreach (var _e in SpecialPrice) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Every field, the last included, is followed by a comma, so the text always ends with ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "SpecialPrice:" + Bright.Common.StringUtil.CollectionToString(SpecialPrice) + ","
        + "Classify:" + Bright.Common.StringUtil.CollectionToString(Classify) + ","
        + "Type:" + Type + ","
        + "Limit:" + Limit + ","
        + "FragmentType:" + FragmentType + ","
        + "}";
    }
}

}
