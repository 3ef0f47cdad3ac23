/*
 * Loads PetRideConfig rows from a byte buffer into a list, exposes it for iteration, and passes a
 * text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetRideConfig
{
    private readonly System.Collections.Generic.List<PetRideConfig> _dataList;
    
    public TbPetRideConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetRideConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRideConfig _v;
            _v = PetRideConfig.DeserializePetRideConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Gives out the list itself in buffer order. With no dictionary, finding a row by Id means
    /// scanning it.
    /// </summary>
    public System.Collections.Generic.List<PetRideConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
