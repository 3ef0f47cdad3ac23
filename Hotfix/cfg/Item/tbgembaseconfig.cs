/*
 * Wraps a table that must contain exactly one GemBaseConfig record and exposes its fields directly
 * as properties. Resolve and TranslateText forward to that single record.
 */
namespace cfg.Item {
public class TbGemBaseConfig
{
    private readonly GemBaseConfig _data;
    
    public TbGemBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Any size other than 1 aborts loading with a SerializationException before the record is
        // read.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = GemBaseConfig.DeserializeGemBaseConfig(_buf);
    }

    public int OpenLevel  => _data.OpenLevel;
    public string OpenLevelTip  => _data.OpenLevelTip;
    public int Bsxl  => _data.Bsxl;
    public int Bssj  => _data.Bssj;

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
