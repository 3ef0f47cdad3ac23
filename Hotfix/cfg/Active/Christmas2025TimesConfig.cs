/*
 * Decodes a pair from a ByteBuf: an int Times and a Cost list of Award_s beans read after it.
 * Resolve and TranslateText forward to each non-null Cost entry. ToString prints both, so Times 2
 * with an empty list renders Times:2 followed by the CollectionToString text for Cost.
 */
namespace cfg.Active
{
public sealed class Christmas2025TimesConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1902076045;
    public override int GetTypeId() => __ID__;

    public Christmas2025TimesConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Times is read before the list; the list's size prefix comes directly after it.
        Times = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);Cost.Add(_e);}}
    }

    public static Christmas2025TimesConfig DeserializeChristmas2025TimesConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Christmas2025TimesConfig(_buf);
    }

    public int Times { get; private set; }
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Cost is never null after construction, so the foreach itself cannot fail on the list.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }


    public override string ToString()
    {
        return "{ "
        + "Times:" + Times + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}
}
