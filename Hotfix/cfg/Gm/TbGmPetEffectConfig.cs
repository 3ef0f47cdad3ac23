/*
 * Deserializes GmPetEffectConfig rows into a list at construction and exposes that list through
 * DataList. TranslateText visits each row in read order.
 */
namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmPetEffectConfig
{
    private readonly System.Collections.Generic.List<GmPetEffectConfig> _dataList;
    
    public TbGmPetEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<GmPetEffectConfig>();
        
        // Each pass reads one whole row, so after the loop the buffer sits just past this table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmPetEffectConfig _v;
            _v = GmPetEffectConfig.DeserializeGmPetEffectConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// This is the same list the table holds, not a copy.
    /// </summary>
    public System.Collections.Generic.List<GmPetEffectConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
