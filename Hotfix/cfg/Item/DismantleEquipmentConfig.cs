/*
 * Reads one dismantle row from a Bright ByteBuf: an ItemId, then two Award_s lists, Items and
 * Cost, each prefixed by a size. After loading, Resolve and TranslateText walk both lists and pass
 * the call to each non-null element. Nested awards thus get the same table lookup and the same
 * text pass as this bean.
 */
namespace cfg.Item {
public sealed class DismantleEquipmentConfig :  Bright.Config.BeanBase 
{
    public DismantleEquipmentConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // ItemId comes first. The two list blocks after it each read a size and cap it at the
        // buffer's Size, so a corrupt count cannot allocate a huge list, then read that many
        // Award_s entries in order.
        ItemId = _buf.ReadInt();
        { int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { Award_s _e3;  _e3 = Award_s.DeserializeAward_s(_buf); Items.Add(_e3);}}
        { int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { Award_s _e4;  _e4 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e4);}}
    }

    public static cfg.Item.DismantleEquipmentConfig DeserializeDismantleEquipmentConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.DismantleEquipmentConfig(_buf);
    }

    public int ItemId { get; }
    /// <summary>
    /// 可直接获得道具奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Items { get; }
    /// <summary>
    /// 花费
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; }
   

    public const int __ID__ = 1112772426;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Both lists are set in the constructor and are never null, so only their elements need
        // the ?. guard.
        foreach(var _e3 in Items) { _e3?.Resolve(_tables); }
        foreach(var _e4 in Cost) { _e4?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // The same traversal as Resolve, over Items first and then Cost.
        foreach(var _e3 in Items) { _e3?.TranslateText(translator); }
        foreach(var _e4 in Cost) { _e4?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "ItemId:" + ItemId + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}
}
