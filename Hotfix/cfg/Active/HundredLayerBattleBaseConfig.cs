/*
 * Reads one base record for a layered battle from a ByteBuf, in fixed order. It reads two ints,
 * two string-keyed int maps Posit and Enter, eight strings, and then nine ints. Each map is a size
 * prefix capped by _buf.Size, followed by string key and int value pairs, and a repeated key
 * throws from Dictionary.Add. No member holds a nested bean, so Resolve and TranslateText do
 * nothing, and the record is complete when the constructor returns.
 */
namespace cfg.Active {
public sealed class HundredLayerBattleBaseConfig :  Bright.Config.BeanBase
{
    public HundredLayerBattleBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Level = _buf.ReadInt();
        // Layer comes before the two maps. Both maps are read in full before any string, so a
        // wrong map count shifts all seventeen later fields.
        Layer = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Posit = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Posit.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Enter = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Enter.Add(_k0, _v0);}}
        // Eight strings are read back to back, from PassLayerTitle through Message. Because they
        // share one type, reordering them would swap text silently rather than fail.
        PassLayerTitle = _buf.ReadString();
        PassLayerMsg = _buf.ReadString();
        StarLayerTitle = _buf.ReadString();
        StarLayerMsg = _buf.ReadString();
        Star1Msg = _buf.ReadString();
        Star2Msg = _buf.ReadString();
        Star3Msg = _buf.ReadString();
        Message = _buf.ReadString();
        // Nine ints follow the strings, ending with PetNoNoRate. MapIdMin and MapIdMax are stored
        // as read, and nothing here compares them.
        Npcidx = _buf.ReadInt();
        MapIdMin = _buf.ReadInt();
        MapIdMax = _buf.ReadInt();
        LayerPerGrade = _buf.ReadInt();
        PiecesItemId = _buf.ReadInt();
        PicesNeed = _buf.ReadInt();
        BoxItemId = _buf.ReadInt();
        LayerMod = _buf.ReadInt();
        PetNoNoRate = _buf.ReadInt();
    }

    public static HundredLayerBattleBaseConfig DeserializeHundredLayerBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.HundredLayerBattleBaseConfig(_buf);
    }

    public int Level { get; private set; }
    public int Layer { get; private set; }
    /// <summary>
    /// The capacity n0 * 3 / 2 rounds down, so 3 entries reserve 4 slots.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> Posit { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> Enter { get; private set; }
    public string PassLayerTitle { get; private set; }
    public string PassLayerMsg { get; private set; }
    public string StarLayerTitle { get; private set; }
    public string StarLayerMsg { get; private set; }
    public string Star1Msg { get; private set; }
    public string Star2Msg { get; private set; }
    public string Star3Msg { get; private set; }
    public string Message { get; private set; }
    public int Npcidx { get; private set; }
    public int MapIdMin { get; private set; }
    public int MapIdMax { get; private set; }
    public int LayerPerGrade { get; private set; }
    public int PiecesItemId { get; private set; }
    public int PicesNeed { get; private set; }
    public int BoxItemId { get; private set; }
    public int LayerMod { get; private set; }
    public int PetNoNoRate { get; private set; }
    public const int __ID__ = 1391993878;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Emits all 21 fields in constructor order. Posit and Enter go through CollectionToString,
        // and the strings and ints are inserted directly.
        return "{ "
        + "Level:" + Level + ","
        + "Layer:" + Layer + ","
        + "Posit:" + Bright.Common.StringUtil.CollectionToString(Posit) + ","
        + "Enter:" + Bright.Common.StringUtil.CollectionToString(Enter) + ","
        + "PassLayerTitle:" + PassLayerTitle + ","
        + "PassLayerMsg:" + PassLayerMsg + ","
        + "StarLayerTitle:" + StarLayerTitle + ","
        + "StarLayerMsg:" + StarLayerMsg + ","
        + "Star1Msg:" + Star1Msg + ","
        + "Star2Msg:" + Star2Msg + ","
        + "Star3Msg:" + Star3Msg + ","
        + "Message:" + Message + ","
        + "Npcidx:" + Npcidx + ","
        + "MapIdMin:" + MapIdMin + ","
        + "MapIdMax:" + MapIdMax + ","
        + "LayerPerGrade:" + LayerPerGrade + ","
        + "PiecesItemId:" + PiecesItemId + ","
        + "PicesNeed:" + PicesNeed + ","
        + "BoxItemId:" + BoxItemId + ","
        + "LayerMod:" + LayerMod + ","
        + "PetNoNoRate:" + PetNoNoRate + ","
        + "}";
    }
}
}
