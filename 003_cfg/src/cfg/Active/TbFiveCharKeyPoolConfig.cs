namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharKeyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FiveCharKeyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<FiveCharKeyPoolConfig> _dataList;
    
    public TbFiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FiveCharKeyPoolConfig>();
        _dataList = new System.Collections.Generic.List<FiveCharKeyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharKeyPoolConfig _v;
            _v = FiveCharKeyPoolConfig.DeserializeFiveCharKeyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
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
