/*
 * A row read in a fixed order: OpenLevel, OpenLevelTip, Itemid, a counted list of Award_s entries
 * in RefineCost, then IntensifyValue. Resolve and TranslateText do nothing themselves; they
 * forward the tables map and the translator to each Award_s in RefineCost.
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipForceBaseConfig table.
/// </summary>
public sealed class EquipForceBaseConfig :  Bright.Config.BeanBase 
{
    public EquipForceBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Itemid = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RefineCost = new System.Collections.Generic.List<Award_s>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { Award_s __v0;  __v0 = Award_s.DeserializeAward_s(_buf);  RefineCost.Add(__v0); }}
        // The list read just before this clamps its count to _buf.Size, so a count larger than the
        // buffer cannot demand a larger list capacity. Each element is read through
        // Award_s.DeserializeAward_s, and IntensifyValue is read only after all of them.
        IntensifyValue = _buf.ReadInt();
    }

    public static EquipForceBaseConfig DeserializeEquipForceBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipForceBaseConfig(_buf);
    }

    public int OpenLevel { get; private set; }
    public string OpenLevelTip { get; private set; }
    public int Itemid { get; private set; }
    public System.Collections.Generic.List<Award_s> RefineCost { get; private set; }
    public int IntensifyValue { get; private set; }

    public const int __ID__ = -491858194;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The ?. skips null elements. RefineCost itself is always set by the constructor, even
        // when it is empty.
        foreach(var _e in RefineCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in RefineCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Itemid:" + Itemid + ","
        + "RefineCost:" + Bright.Common.StringUtil.CollectionToString(RefineCost) + ","
        + "IntensifyValue:" + IntensifyValue + ","
        + "}";
    }
}
}
