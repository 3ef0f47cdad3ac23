/*
 * Loads a table that must hold exactly one PetUpStarBaseConfig row and exposes that row's fields
 * directly as properties of the table.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetUpStarBaseConfig
{
    private readonly PetUpStarBaseConfig _data;
    
    public TbPetUpStarBaseConfig(ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count of 0 or 2 throws SerializationException before any row is read.
        if(n != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = PetUpStarBaseConfig.DeserializePetUpStarBaseConfig(_buf);
    }

    /// <summary>
    /// Each property reads straight from the single stored row.
    /// </summary>
    public int UpStarItemId => _data.UpStarItemId;
    public int UpStarItemCount => _data.UpStarItemCount;
    public int RsStarItemId => _data.RsStarItemId;
    public int RsStarItemCount => _data.RsStarItemCount;
    public int UpStarHRate => _data.UpStarHRate;
    public int UpStarSLimit => _data.UpStarSLimit;
    public int UpStarAttrCnt => _data.UpStarAttrCnt;
    public int DpSkillGirdR => _data.DpSkillGirdR;
    public int DpSkillGirdN => _data.DpSkillGirdN;
    public string UpDescribe => _data.UpDescribe;
    public string ResetDescribe => _data.ResetDescribe;

    /// <summary>
    /// Resolve and TranslateText act on the one row only.
    /// </summary>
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
