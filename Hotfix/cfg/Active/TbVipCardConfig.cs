/*
 * Wraps the single VipCardConfig record. The constructor insists on a row count of one before
 * deserializing it. The award lists, flags, ids and text are exposed as pass-through properties,
 * and Resolve and TranslateText forward to the record.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbVipCardConfig
{
    private readonly VipCardConfig _data;

    public TbVipCardConfig(ByteBuf _buf) 
    {
        // A count other than one throws, so every property below can read _data without a null
        // check.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = VipCardConfig.DeserializeVipCardConfig(_buf);
    }

    /// <summary>
    /// Collection-typed properties return whatever the record exposes, with no wrapping at this
    /// level.
    /// </summary>
    public List<Award_s> DayGet => _data.DayGet; 
    public List<Award_s> MonthGet => _data.MonthGet; 
    public List<Award_s> ForeverGet => _data.ForeverGet; 
    public int HeadFrameId => _data.HeadFrameId; 
    public int TitleFrameId => _data.TitleFrameId; 
    public Dictionary<string, int> GirdExtend => _data.GirdExtend; 
    public int Speed => _data.Speed; 
    public List<int> FastItems => _data.FastItems; 
    public bool FastSell => _data.FastSell; 
    public bool FastWarp => _data.FastWarp; 
    public bool AutoDrop => _data.AutoDrop; 
    public bool AutoCrystal => _data.AutoCrystal; 
    public bool FphpDouble => _data.FphpDouble; 
    public string RightDiscrib => _data.RightDiscrib; 
    public int OpenCost => _data.OpenCost; 
    public string Notice => _data.Notice; 

    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }
    /// <summary>
    /// The translator is handed on untouched, so any text the record translates is changed in place
    /// on the one shared record.
    /// </summary>
    public void TranslateText(Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
