/*
 * Holds one layer row decoded from a Bright ByteBuf. The constructor consumes the fields in a
 * fixed order, and the static Deserialize method only wraps it. Resolve and TranslateText later
 * pass the table map or translator down to every Award_s in PassPrize, StarPrize and
 * FastCleanCost. Fighter and StarCalc hold plain ints, so neither pass visits them.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class HundredLayerBattleLayerConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Type tag that GetTypeId returns; it is the same for every instance of this class.
    /// </summary>
    public const int __ID__ = -1042855504;
    public HundredLayerBattleLayerConfig(ByteBuf _buf) 
    {
        // Each read advances the buffer, so these reads must keep the serialized field order;
        // moving one line shifts every later value. Each collection is read as a size prefix,
        // capped by Math.Min at the buffer's Size, followed by that many elements.
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Fighter = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); Fighter.Add(_e1);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);StarCalc = new System.Collections.Generic.Dictionary<int, int>(n3 * 3 / 2);for(int i3 = 0 ; i3 < n3 ; i3++) { int _k3;  _k3 = _buf.ReadInt(); int _v3;  _v3 = _buf.ReadInt(); StarCalc.Add(_k3, _v3);}}
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);PassPrize = new System.Collections.Generic.List<Award_s>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { Award_s _e6;  _e6 = Award_s.DeserializeAward_s(_buf); PassPrize.Add(_e6);}}
        // Star sits between the two award lists in the stream, so it is read only after every
        // PassPrize entry has been consumed.
        Star = _buf.ReadInt();
        {int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);StarPrize = new System.Collections.Generic.List<Award_s>(n8);for(var i8 = 0 ; i8 < n8 ; i8++) { Award_s _e8;  _e8 = Award_s.DeserializeAward_s(_buf); StarPrize.Add(_e8);}}
        // BoosId and Title follow StarPrize. FastCleanCost is the last collection, so a short
        // buffer shows up there first.
        BoosId = _buf.ReadInt();
        Title = _buf.ReadString();
        {int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastCleanCost = new System.Collections.Generic.List<Award_s>(n11);for(var i11 = 0 ; i11 < n11 ; i11++) { Award_s _e11;  _e11 = Award_s.DeserializeAward_s(_buf); FastCleanCost.Add(_e11);}}
    }

    /// <summary>
    /// Factory used by table loaders; it just runs the constructor against the buffer at its
    /// current position.
    /// </summary>
    public static HundredLayerBattleLayerConfig DeserializeHundredLayerBattleLayerConfig(ByteBuf _buf)
    {
        return new cfg.Active.HundredLayerBattleLayerConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<int> Fighter { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> StarCalc { get; private set; }
    public System.Collections.Generic.List<Award_s> PassPrize { get; private set; }
    public int Star { get; private set; }
    public System.Collections.Generic.List<Award_s> StarPrize { get; private set; }
    public int BoosId { get; private set; }
    public string Title { get; private set; }
    public System.Collections.Generic.List<Award_s> FastCleanCost { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Call after all tables are loaded. Null award entries are skipped by the null-conditional
    /// call, and the lists themselves are always non-null because the constructor always creates
    /// them, even when the count is 0.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in PassPrize) { _e?.Resolve(_tables); }
        foreach(var _e in StarPrize) { _e?.Resolve(_tables); }
        foreach(var _e in FastCleanCost) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in PassPrize) { _e?.TranslateText(translator); }
        foreach(var _e in StarPrize) { _e?.TranslateText(translator); }
        foreach(var _e in FastCleanCost) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Every field, including the last, is followed by a comma, giving a shape such as "{
    /// Id:3,Fighter:...,FastCleanCost:...,}". Title prints as empty if it is null.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Fighter:" + Bright.Common.StringUtil.CollectionToString(Fighter) + ","
        + "StarCalc:" + Bright.Common.StringUtil.CollectionToString(StarCalc) + ","
        + "PassPrize:" + Bright.Common.StringUtil.CollectionToString(PassPrize) + ","
        + "Star:" + Star + ","
        + "StarPrize:" + Bright.Common.StringUtil.CollectionToString(StarPrize) + ","
        + "BoosId:" + BoosId + ","
        + "Title:" + Title + ","
        + "FastCleanCost:" + Bright.Common.StringUtil.CollectionToString(FastCleanCost) + ","
        + "}";
    }
}
}
