namespace cfg.Pet
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbPetRecycleExchangeBaseConfig
{
    private readonly PetRecycleExchangeBaseConfig _data;

    public TbPetRecycleExchangeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetRecycleExchangeBaseConfig.DeserializePetRecycleExchangeBaseConfig(_buf);
    }

    public int RecycleExchangeNpcIndex => _data.RecycleExchangeNpcIndex;
    public int PetExpItemId => _data.PetExpItemId;
    public int PetExpNumber => _data.PetExpNumber;
    public int RecyclePetExpRate => _data.RecyclePetExpRate;
    public int RecyclePetBondRate => _data.RecyclePetBondRate;
    public System.Collections.Generic.Dictionary<int, int> PetBondItemHash => _data.PetBondItemHash;
    public System.Collections.Generic.Dictionary<int, string> PetShopHashName => _data.PetShopHashName;
    public System.Collections.Generic.List<int> NpcPos => _data.NpcPos;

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
