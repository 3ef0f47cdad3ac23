/*
 * Reads a count and then that many SkyDropGiftDropConfig entries into a list, keeping stream
 * order, and exposes that list directly through DataList.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Activity
{
public class TbSkyDropGiftDropConfig
{
    private readonly System.Collections.Generic.List<SkyDropGiftDropConfig> _dataList;
    
    public TbSkyDropGiftDropConfig(ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<SkyDropGiftDropConfig>();
        
        // Unlike the list blocks in the record classes, this count is not capped by _buf.Size; a
        // count of 0 or below leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkyDropGiftDropConfig _v;
            _v = SkyDropGiftDropConfig.DeserializeSkyDropGiftDropConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<SkyDropGiftDropConfig> DataList => _dataList;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}
}
