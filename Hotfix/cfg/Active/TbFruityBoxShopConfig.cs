/*
 * Reads FruityBoxShopConfig rows from a ByteBuf after their count, exposes the list, and forwards
 * a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFruityBoxShopConfig
{
    private readonly System.Collections.Generic.List<FruityBoxShopConfig> _dataList;
    
    public TbFruityBoxShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FruityBoxShopConfig>();
        
        // Rows are appended in buffer order; zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FruityBoxShopConfig _v;
            _v = FruityBoxShopConfig.DeserializeFruityBoxShopConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so caller changes affect the table.
    /// </summary>
    public System.Collections.Generic.List<FruityBoxShopConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
