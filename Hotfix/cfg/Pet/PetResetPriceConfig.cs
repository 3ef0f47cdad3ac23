/*
 * Holds one row with an Id, a bool Flg, a single Award_s GroomCost and two lists of Award_s, all
 * read from the buffer in that order. TranslateText forwards the translator into every nested
 * Award_s, and ToString prints the lists through StringUtil.CollectionToString.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetResetPriceConfig table.
/// </summary>
public sealed class PetResetPriceConfig :  Bright.Config.BeanBase 
{
    public PetResetPriceConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Flg = _buf.ReadBool();
        // GroomCost is read as a nested Award_s. Each list that follows is a count and then that
        // many Award_s, with the count taken as the smaller of the stored count and _buf.Size; for
        // example, a stored count of 3 with Size 200 gives 3 elements.
        GroomCost = Award_s.DeserializeAward_s(_buf);
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);ReformCost = new System.Collections.Generic.List<cfg.Award_s>(n3);for(var i = 0 ; i < n3 ; i++) { cfg.Award_s _e;_e = cfg.Award_s.DeserializeAward_s(_buf); ReformCost.Add(_e);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);ReformCostBackup = new System.Collections.Generic.List<cfg.Award_s>(n4);for(var i = 0 ; i < n4 ; i++) { cfg.Award_s _e;_e = cfg.Award_s.DeserializeAward_s(_buf); ReformCostBackup.Add(_e);}}
    }

    public static PetResetPriceConfig DeserializePetResetPriceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetResetPriceConfig(_buf);
    }

    public int Id { get; private set; }
    public bool Flg { get; private set; }
    public Award_s GroomCost { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> ReformCost { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> ReformCostBackup { get; private set; }

    public const int __ID__ = 1741011404;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// ReformCost and ReformCostBackup are always set by the constructor, so only GroomCost and the
    /// list elements get null checks.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        GroomCost?.TranslateText(translator);
        foreach(var _e in ReformCost) { _e?.TranslateText(translator); }
        foreach(var _e in ReformCostBackup) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Flg:" + Flg + ","
        + "GroomCost:" + GroomCost + ","
        + "ReformCost:" + Bright.Common.StringUtil.CollectionToString(ReformCost) + ","
        + "ReformCostBackup:" + Bright.Common.StringUtil.CollectionToString(ReformCostBackup) + ","
        + "}";
    }
}
}
