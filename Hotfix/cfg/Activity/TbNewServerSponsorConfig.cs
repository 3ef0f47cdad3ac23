/*
 * Wraps exactly one NewServerSponsorConfig and exposes its fields as read-only forwarding
 * properties, passing Resolve and TranslateText down to it.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Activity
{
public class TbNewServerSponsorConfig
{
    private readonly NewServerSponsorConfig _data;

    public TbNewServerSponsorConfig(ByteBuf _buf)
    {
        // The leading count must be exactly 1; any other value, including 0, throws
        // SerializationException before the record is read.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = NewServerSponsorConfig.DeserializeNewServerSponsorConfig(_buf);
    }

    public System.Collections.Generic.List<Award_s> Award => _data.Award;
    public System.Collections.Generic.List<Award_s> Cost => _data.Cost;
    public int MaxCoin => _data.MaxCoin;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables); 
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
