/*
 * Wraps the single PetSacrificeBaseConfig record read from a byte buffer and exposes its settings
 * through forwarding properties; Resolve and TranslateText hand off to that record.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetSacrificeBaseConfig
{
    private readonly PetSacrificeBaseConfig _data;

    public TbPetSacrificeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        
        {
            // Any leading size other than 1 throws SerializationException before the record is
            // read.
            if (_buf.ReadSize() != 1)
            {
                throw new Bright.Serialization.SerializationException($"table mode=one, but size != 1");
            }
            this._data = PetSacrificeBaseConfig.DeserializePetSacrificeBaseConfig(_buf);
        }
    }

    /// <summary>
    /// Properties read through to the record on each access.
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int PetSlotMax => _data.PetSlotMax;
    public List<Award_s> FlushSlotCost => _data.FlushSlotCost;
    public List<int> FlushPoolWgt => _data.FlushPoolWgt;
    public string Notice => _data.Notice;

    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables); 
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        _data.TranslateText(translator); 
    }
}
} 
