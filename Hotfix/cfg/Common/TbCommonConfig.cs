/*
 * Wraps a one-row table: the constructor requires a row count of exactly one, reads that
 * CommonConfig, and exposes its fields as forwarding properties. Resolve and TranslateText pass
 * straight to the single record.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Common
{
public class TbCommonConfig
{
    private readonly cfg.Common.CommonConfig _data;

    public TbCommonConfig(ByteBuf _buf)
    {
        // Any count other than 1, such as 0 or 2, throws SerializationException before a record is
        // read. This guarantees that _data is never left unset.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = cfg.Common.CommonConfig.DeserializeCommonConfig(_buf);
    }

    /// <summary>
    /// Each property reads through _data on every access. Collection properties return the record's
    /// own instances, so changes made through them show up in the record.
    /// </summary>
    public int HpPoolValueTips => _data.HpPoolValueTips;
    public int MpPoolValueTips => _data.MpPoolValueTips;
    public System.Collections.Generic.List<int> StopHookMoveMapID => _data.StopHookMoveMapID;
    public string PraySpecification => _data.PraySpecification;
    public System.Collections.Generic.Dictionary<int, int> FastEquipExceptMap => _data.FastEquipExceptMap;
    public string CustomNameColor => _data.CustomNameColor;
    public System.Collections.Generic.List<byte> CustomOutlineColor => _data.CustomOutlineColor;
    public System.Collections.Generic.List<string> WeakPassword => _data.WeakPassword;
    public int Shuang11StartTime => _data.Shuang11StartTime;
    public int Shuang11EndTime => _data.Shuang11EndTime;
    public int HonorFameMin => _data.HonorFameMin;
    public string PetRefinedTipsText => _data.PetRefinedTipsText;
    public string PetRenovationTipsText => _data.PetRenovationTipsText;
    public string PetRandomTipsText => _data.PetRandomTipsText;

    /// <summary>
    /// Forwards to CommonConfig.Resolve, which has an empty body.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Forwards to CommonConfig.TranslateText, which has an empty body.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
