/*
 * Wraps a single FlashBaseConfig record read from a byte buffer and exposes its two version
 * numbers as properties, forwarding Resolve and TranslateText to it.
 */
namespace cfg.Other
{
public class TbFlashBaseConfig
{
    private readonly FlashBaseConfig _data;

    public TbFlashBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The table must hold exactly one row; any other count throws SerializationException
        // before the record is read.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FlashBaseConfig.DeserializeFlashBaseConfig(_buf);
    }
    
    public int FlashSaleVersion => _data.FlashSaleVersion;
    public int FlashLimitVersion => _data.FlashLimitVersion;
    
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
