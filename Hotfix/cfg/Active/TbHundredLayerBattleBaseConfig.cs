/*
 * Holds the single row of a one-row config table read from a Bright ByteBuf and exposes each of
 * its fields as a read-only pass-through property. The constructor reads the table's size prefix
 * and then the row itself. Afterwards Resolve and TranslateText simply forward to the wrapped row.
 */
namespace cfg.Active
{ 

public class TbHundredLayerBattleBaseConfig
{
    /// <summary>
    /// The one row, set once in the constructor and never replaced; every property reads from it.
    /// </summary>
    private readonly HundredLayerBattleBaseConfig _data;

    public TbHundredLayerBattleBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The size prefix must be exactly 1, so a buffer holding 0 or 2 rows throws
        // SerializationException before any row is read.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = HundredLayerBattleBaseConfig.DeserializeHundredLayerBattleBaseConfig(_buf);
    }

    public int Level => _data.Level;
    public int Layer => _data.Layer;
    public System.Collections.Generic.Dictionary<string, int> Posit => _data.Posit;
    public System.Collections.Generic.Dictionary<string, int> Enter => _data.Enter;
    public string PassLayerTitle => _data.PassLayerTitle;
    public string PassLayerMsg => _data.PassLayerMsg;
    public string StarLayerTitle => _data.StarLayerTitle;
    public string StarLayerMsg => _data.StarLayerMsg;
    public string Star1Msg => _data.Star1Msg;
    public string Star2Msg => _data.Star2Msg;
    public string Star3Msg => _data.Star3Msg;
    public string Message => _data.Message;
    public int Npcidx => _data.Npcidx;
    /// <summary>
    /// 地图随机起始ID
    /// </summary>
    public int MapIdMin => _data.MapIdMin;
    /// <summary>
    /// 地图随机结束ID
    /// </summary>
    public int MapIdMax => _data.MapIdMax;
    /// <summary>
    /// 几层出讨换符碎片或抽奖宝箱
    /// </summary>
    public int LayerPerGrade => _data.LayerPerGrade;
    /// <summary>
    /// 讨换符的碎片ID
    /// </summary>
    public int PiecesItemId => _data.PiecesItemId;
    /// <summary>
    /// 讨换符需要碎片数
    /// </summary>
    public int PicesNeed => _data.PicesNeed;
    /// <summary>
    /// 抽奖宝箱ID
    /// </summary>
    public int BoxItemId => _data.BoxItemId;
    public int LayerMod => _data.LayerMod;
    public int PetNoNoRate => _data.PetNoNoRate;
    
    /// <summary>
    /// Passes the shared name-to-table dictionary to the row's own Resolve.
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
