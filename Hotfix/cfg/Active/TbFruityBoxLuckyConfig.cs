/*
 * Deserializes a count-prefixed run of FruityBoxLuckyConfig rows from a ByteBuf into a private
 * list and applies a translator to every row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows in file order.
/// </summary>
public class TbFruityBoxLuckyConfig
{
    private readonly System.Collections.Generic.List<FruityBoxLuckyConfig> _dataList;
    
    public TbFruityBoxLuckyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FruityBoxLuckyConfig>();
        
        // One row is read per iteration, kept in the order read; zero reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FruityBoxLuckyConfig _v;
            _v = FruityBoxLuckyConfig.DeserializeFruityBoxLuckyConfig(_buf);
            _dataList.Add(_v);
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
