/*
 * Reads a record made of an Id and a list of Award_s costs. The list is read using its length
 * prefix, capped at the buffer's Size, and each element is deserialized by Award_s in turn.
 * Resolve and TranslateText each pass their argument on to every non-null cost entry.
 */
namespace cfg.Item
{
public sealed class JewelryItemHashConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 734131506;
    public override int GetTypeId() => __ID__;

    public JewelryItemHashConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id comes first. The Cost list's length and its Award_s elements follow immediately after
        // it.
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Cost.Add(_e);}}
    }

    public static JewelryItemHashConfig DeserializeJewelryItemHashConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.JewelryItemHashConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 设置合成列表关联的道具ID，用以检测材料充足否
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Forwards the table dictionary to each cost entry. The null-conditional call skips any
        // null entry instead of throwing.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the translator to each non-null cost entry, so any text inside the awards gets
        // translated.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // The Cost list is printed by CollectionToString, which formats each element of the list.
        return "{ "
        + "Id:" + Id + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}
}
