/*
 * Holds one record decoded from a ByteBuf: an Id, four lists of Award_s entries, a string-to-bool
 * map, three scalar fields, an int list and SkinID, all read in the order of the properties below.
 * Resolve and TranslateText forward to each Award_s entry in the four lists, while Classify and
 * Args carry plain values and are left alone. The properties have private setters, so they are
 * only assigned in the constructor.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkinShopConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Each collection's count is the smaller of the stored size and _buf.Size, so a stored count
    /// of 500 with Size 120 allocates and loops for 120.
    /// </summary>
    public SkinShopConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Items.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Price.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);SpecialPrice = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); SpecialPrice.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RedeemCost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); RedeemCost.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Classify = new System.Collections.Generic.Dictionary<string, bool>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString();  bool _v0;  _v0 = _buf.ReadBool();Classify.Add(_k0, _v0);}}
        // Type, Limit and Isband are read after Classify. Classify.Add throws on a repeated key,
        // which aborts the whole record.
        Type = _buf.ReadInt();
        Limit = _buf.ReadInt();
        Isband = _buf.ReadBool();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Args = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); Args.Add(_e0);}}
        // SkinID is the last field in the stream, after the Args list of ints.
        SkinID = _buf.ReadInt();
    }

    public static SkinShopConfig DeserializeSkinShopConfig(ByteBuf _buf)
    {
        return new cfg.Other.SkinShopConfig(_buf);
    }

    /// <summary>
    /// Id is the key TbSkinShopConfig uses for its lookup map.
    /// </summary>
    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Items { get; private set; }
    public System.Collections.Generic.List<Award_s> Price { get; private set; }
    public System.Collections.Generic.List<Award_s> SpecialPrice { get; private set; }
    public System.Collections.Generic.List<Award_s> RedeemCost { get; private set; }
    public System.Collections.Generic.Dictionary<string, bool> Classify { get; private set; }
    public int Type { get; private set; }
    public int Limit { get; private set; }
    public bool Isband { get; private set; }
    public System.Collections.Generic.List<int> Args { get; private set; }
    public int SkinID { get; private set; }

    public const int __ID__ = 406526483;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The four Award_s lists are walked in turn, and null entries are skipped. The lists
    /// themselves are never null after the constructor runs.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e in Items) { _e?.Resolve(_tables); }
        foreach (var _e in Price) { _e?.Resolve(_tables); }
        foreach (var _e in SpecialPrice) { _e?.Resolve(_tables); }
        foreach (var _e in RedeemCost) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Same walk as Resolve, passing the translator through unchanged.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in Items) { _e?.TranslateText(translator); }
        foreach (var _e in Price) { _e?.TranslateText(translator); }
        foreach (var _e in SpecialPrice) { _e?.TranslateText(translator); }
        foreach (var _e in RedeemCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // All eleven properties are printed in read order, with a comma left before the closing
        // brace.
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "SpecialPrice:" + Bright.Common.StringUtil.CollectionToString(SpecialPrice) + ","
        + "RedeemCost:" + Bright.Common.StringUtil.CollectionToString(RedeemCost) + ","
        + "Classify:" + Bright.Common.StringUtil.CollectionToString(Classify) + ","
        + "Type:" + Type + ","
        + "Limit:" + Limit + ","
        + "Isband:" + Isband + ","
        + "Args:" + Bright.Common.StringUtil.CollectionToString(Args) + ","
        + "SkinID:" + SkinID + ","
        + "}";
    }
}
}
