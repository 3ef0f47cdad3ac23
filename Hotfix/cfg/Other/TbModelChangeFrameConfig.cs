/*
 * Wraps the single record read from a byte buffer and exposes its two award lists, forwarding
 * Resolve and TranslateText to that record.
 */
namespace cfg.Other
{
public class TbModelChangeFrameConfig
{
    private readonly ModelChangeFrameConfig _data;

    public TbModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A row count other than one throws SerializationException, so this table never exists
        // without its record.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ModelChangeFrameConfig.DeserializeModelChangeFrameConfig(_buf);
    }
    
    public System.Collections.Generic.List<cfg.Award_s> CostMJ => _data.CostMJ;
    public System.Collections.Generic.List<cfg.Award_s> CostMB => _data.CostMB;
    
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
