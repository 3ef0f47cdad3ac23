/*
 * Loads a single SkyDropGiftBaseConfig and forwards each of its six fields through a property.
 * Because the record's Resolve and TranslateText are empty, the two pass-through methods here have
 * no effect.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Activity
{
public class TbSkyDropGiftBaseConfig
{
    private readonly SkyDropGiftBaseConfig _data;

    public TbSkyDropGiftBaseConfig(ByteBuf _buf)
    {
        // A count other than 1 throws SerializationException, so an empty or multi-row stream is
        // rejected rather than partly read.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = SkyDropGiftBaseConfig.DeserializeSkyDropGiftBaseConfig(_buf);
    }

    public System.Collections.Generic.Dictionary<string, int> Enter => _data.Enter;
    public int DropRate => _data.DropRate;
    public System.Collections.Generic.Dictionary<string, int> TimerNotice => _data.TimerNotice;
    public string BroadMsgStr => _data.BroadMsgStr;
    public System.Collections.Generic.Dictionary<string, int> TimerStart => _data.TimerStart;
    public System.Collections.Generic.Dictionary<string, int> TimerClose => _data.TimerClose;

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
