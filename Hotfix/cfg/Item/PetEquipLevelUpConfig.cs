/*
 * Reads one level-up record from a binary buffer: the ints Quality and Level, a list of Award_s
 * costs, and a list of ints. Both lists are read using a length prefix capped at the buffer's
 * Size. Only the Cost list is visited by Resolve and TranslateText. Attr stays plain ints.
 */
namespace cfg.Item
{
public sealed class PetEquipLevelUpConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -52903435;
    public override int GetTypeId() => __ID__;

    public PetEquipLevelUpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Quality is read before Level. Both are plain ints, so swapping these two reads would not
        // fail, but each value would end up in the other property.
        Quality = _buf.ReadInt();
        // The two lists are read right after Level: first Cost, then Attr.
        Level = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Cost.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Attr.Add(_e);}}
    }

    public static PetEquipLevelUpConfig DeserializePetEquipLevelUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.PetEquipLevelUpConfig(_buf);
    }

    /// <summary>
    /// 魔物装备强化等级
    /// </summary>
    public int Quality { get; private set; }
    /// <summary>
    /// 魔物装备等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 升级需求 [使用资源分配ID,且内部只配置一条资源配置]
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
    /// <summary>
    /// 增加的强化属性[target]为配置 PetEquipBaseConfig.Id
    /// </summary>
    public System.Collections.Generic.List<int> Attr { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Only the Award_s entries are resolved, with null entries skipped. The ints in Attr are
        // not linked to anything here.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the translator to each non-null cost entry. Attr holds no text.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Both lists are printed with CollectionToString, so their elements appear inside the
        // braces.
        return "{ "
        + "Quality:" + Quality + ","
        + "Level:" + Level + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "}";
    }
}
}
