/*
 * Reads a count, then that many TechAreaConfig rows from the buffer into a list; no map is built,
 * so rows are reached only through TranslateText.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by TECHAREAID.
/// </summary>
public class TbTechAreaConfig
{
    private readonly System.Collections.Generic.List<TechAreaConfig> _dataList;
    
    public TbTechAreaConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TechAreaConfig>();
        
        // Rows are read back to back, so each must consume exactly its own bytes.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TechAreaConfig _v;
            _v = TechAreaConfig.DeserializeTechAreaConfig(_buf);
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
