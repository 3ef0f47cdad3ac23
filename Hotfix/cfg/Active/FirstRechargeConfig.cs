/*
 * Reads a first-recharge record: an int Pet, a list of ints SpecialItem, and a list of Award_s
 * entries Awards. Each list is read as a size prefix capped by _buf.Size, followed by its
 * elements. Resolve and TranslateText walk only Awards and pass the tables or translator to each
 * non-null element, while Pet and SpecialItem stay plain values.
 */
namespace cfg.Active {
public sealed class FirstRechargeConfig :  Bright.Config.BeanBase
{
    public FirstRechargeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Pet must be read first. SpecialItem is then read in full before the Awards count, so a
        // wrong SpecialItem prefix would shift the whole Awards list.
        Pet = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);SpecialItem = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); SpecialItem.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Awards = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Awards.Add(_e0);}}
    }

    public static FirstRechargeConfig DeserializeFirstRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FirstRechargeConfig(_buf);
    }

    public int Pet { get; private set; }
    public System.Collections.Generic.List<int> SpecialItem { get; private set; }
    public System.Collections.Generic.List<Award_s> Awards { get; private set; }
    public const int __ID__ = 1169549489;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // With an empty Awards list this loop does nothing.
        foreach(var _e in Awards) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Awards) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Pet:" + Pet + ","
        + "SpecialItem:" + Bright.Common.StringUtil.CollectionToString(SpecialItem) + ","
        + "Awards:" + Bright.Common.StringUtil.CollectionToString(Awards) + ","
        + "}";
    }
}
}
