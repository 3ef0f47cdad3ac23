/*
 * Reads one row of the high-tier badge shop from a ByteBuf, with exactly the same layout as the
 * low-tier shop row: an Id, three Award_s lists, a string-to-bool map, two ints and a string. Once
 * the row is built, Resolve and TranslateText forward the tables or the translator to each
 * non-null award in the three lists, and Classify and the scalars are left as read. A distinct
 * type id keeps the two shop beans apart, even though their fields match.
 */
namespace cfg.Pet {
using Bright.Serialization;
using System.Collections.Generic;
using System;


///
///  道具 号码牌  高级积分商店
/// 
public sealed class BadgebadgeAdvancedShopConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Fields are consumed from the buffer in declaration order, so any reordering here breaks
    /// every later read.
    /// </summary>
    public BadgebadgeAdvancedShopConfig(ByteBuf _buf) 
    {
        // Each following count is limited by Math.Min to _buf.Size (a count of 500 on a 64-byte
        // buffer reads 64 elements). Classify gets capacity n*3/2, so 10 entries preallocate 15,
        // and a duplicate key makes Dictionary.Add throw.
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<cfg.Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { cfg.Award_s _e1;  _e1 = cfg.Award_s.DeserializeAward_s(_buf); Items.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<cfg.Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { cfg.Award_s _e2;  _e2 = cfg.Award_s.DeserializeAward_s(_buf); Price.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);SpecialPrice = new System.Collections.Generic.List<cfg.Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { cfg.Award_s _e3;  _e3 = cfg.Award_s.DeserializeAward_s(_buf); SpecialPrice.Add(_e3);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);Classify = new System.Collections.Generic.Dictionary<string, bool>(n4 * 3 / 2);for(var i4 = 0 ; i4 < n4 ; i4++) { string _k4;  _k4 = _buf.ReadString(); bool _v4;  _v4 = _buf.ReadBool(); Classify.Add(_k4, _v4);}}
        // These scalars follow the Classify map in the stream and are read after it.
        Type = _buf.ReadInt();
        Limit = _buf.ReadInt();
        FragmentType = _buf.ReadString();
    }

    /// <summary>
    /// Factory that only calls the constructor.
    /// </summary>
    public static BadgebadgeAdvancedShopConfig DeserializeBadgebadgeAdvancedShopConfig(ByteBuf _buf)
    {
        return new cfg.Pet.BadgebadgeAdvancedShopConfig(_buf);
    }

    /// <summary>
    /// id
    ///</summary>
    public int Id { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Items { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Price { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> SpecialPrice { get; private set; }
    /// <summary>
    /// Not visited by Resolve or TranslateText.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> Classify { get; private set; }
    public int Type { get; private set; }
    public int Limit { get; private set; }
    public string FragmentType { get; private set; }

    /// <summary>
    /// Type id returned by GetTypeId; it differs from the low-tier shop's id despite the identical
    /// layout.
    /// </summary>
    public const int __ID__ = 1385458761;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Null awards are skipped by the ?. operator; non-null ones receive the shared table map.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Items) { _e?.Resolve(_tables); }
        foreach (var _e in Price) { _e?.Resolve(_tables); }
        foreach (var _e in SpecialPrice) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only awards are translated; FragmentType and the Classify keys stay as read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Items) { _e?.TranslateText(translator); }
        foreach (var _e in Price) { _e?.TranslateText(translator); }
        foreach (var _e in SpecialPrice) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Each field, including the last one, ends with a comma, so the output ends with ",}".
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
