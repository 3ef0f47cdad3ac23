/*
 * Loads PetAttributeBounsConfig rows from a byte buffer into a list, in stored order, and passes a
 * text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetAttributeBounsConfig
{
    private readonly System.Collections.Generic.List<PetAttributeBounsConfig> _dataList;
    
    public TbPetAttributeBounsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetAttributeBounsConfig>();
        
        // The count read first bounds the loop. With zero, the list stays empty and TranslateText
        // then does nothing.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetAttributeBounsConfig _v;
            _v = PetAttributeBounsConfig.DeserializePetAttributeBounsConfig(_buf);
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
