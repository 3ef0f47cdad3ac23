/*
 * Reads one record of family battle base settings from a ByteBuf, field by field, in a fixed order
 * that must match the serialized data. DeserializeFamilyBattleNewBaseConfig simply passes the
 * buffer to the constructor. Scalars are read directly, and each list or map is read as a size
 * prefix followed by that many entries. The two Award_s lists are read element by element through
 * Award_s.DeserializeAward_s. After loading, Resolve and TranslateText forward to every non-null
 * Award_s in JoinRewardWinner and then JoinRewardLoser; no other field takes part in either call.
 */
namespace cfg.Active {
public sealed class FamilyBattleNewBaseConfig :  Bright.Config.BeanBase
{
    /// <summary>
    /// Each read advances the buffer, so swapping, adding or removing any read here moves every
    /// later field onto the wrong bytes. A string read placed where an int was written misreads the
    /// data rather than skipping it.
    /// </summary>
    public FamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Description = _buf.ReadString();
        BaseLine = _buf.ReadInt();
        BattLine = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DamageDown = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); DamageDown.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DefenceDown = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); DefenceDown.Add(_e0);}}
        AssistCount = _buf.ReadInt();
        BattleCd = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRate = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); TaxRate.Add(_e0);}}
        EmailTitle = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxReward = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); TaxReward.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TitleList = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); TitleList.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DefaultEnterTime = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); DefaultEnterTime.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);JoinRewardWinner = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); JoinRewardWinner.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);JoinRewardLoser = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); JoinRewardLoser.Add(_e0);}}
        // These three ints come after the two Award_s lists, so their values are right only if
        // each DeserializeAward_s call consumed exactly the bytes of its own element.
        AssertWinner = _buf.ReadInt();
        AssertLoser = _buf.ReadInt();
        Level = _buf.ReadInt();
    }

    public static FamilyBattleNewBaseConfig DeserializeFamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleNewBaseConfig(_buf);
    }

    public string Description { get; private set; }
    public int BaseLine { get; private set; }
    public int BattLine { get; private set; }
    /// <summary>
    /// Filled from a size prefix capped by _buf.Size before allocation, so a declared count of 1000
    /// with a Size of 40 reads only 40 ints. The same cap applies to every list and map in this
    /// class, and a zero prefix gives an empty list, never null.
    /// </summary>
    public System.Collections.Generic.List<int> DamageDown { get; private set; }
    public System.Collections.Generic.List<int> DefenceDown { get; private set; }
    public int AssistCount { get; private set; }
    public int BattleCd { get; private set; }
    public System.Collections.Generic.List<int> TaxRate { get; private set; }
    public string EmailTitle { get; private set; }
    /// <summary>
    /// Created with capacity n0 * 3 / 2, which reserves 6 slots for 4 entries. Dictionary.Add
    /// throws ArgumentException if the data repeats a key, and that aborts the whole record.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> TaxReward { get; private set; }
    public System.Collections.Generic.List<int> TitleList { get; private set; }
    public System.Collections.Generic.List<int> DefaultEnterTime { get; private set; }
    public System.Collections.Generic.List<Award_s> JoinRewardWinner { get; private set; }
    public System.Collections.Generic.List<Award_s> JoinRewardLoser { get; private set; }
    public int AssertWinner { get; private set; }
    public int AssertLoser { get; private set; }
    public int Level { get; private set; }
    public const int __ID__ = 1838800495;
    /// <summary>
    /// Every instance returns the same constant.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The ?. skips null elements. The list itself is always assigned by the constructor, so
        // foreach does not meet a null list.
        foreach(var _e in JoinRewardWinner) { _e?.Resolve(_tables); }
        foreach(var _e in JoinRewardLoser) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in JoinRewardWinner) { _e?.TranslateText(translator); }
        foreach(var _e in JoinRewardLoser) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Emits "{ " and then each field as Name:value followed by a comma, in constructor order.
        // Collections go through CollectionToString, and scalars use their default string
        // conversion.
        return "{ "
        + "Description:" + Description + ","
        + "BaseLine:" + BaseLine + ","
        + "BattLine:" + BattLine + ","
        + "DamageDown:" + Bright.Common.StringUtil.CollectionToString(DamageDown) + ","
        + "DefenceDown:" + Bright.Common.StringUtil.CollectionToString(DefenceDown) + ","
        + "AssistCount:" + AssistCount + ","
        + "BattleCd:" + BattleCd + ","
        + "TaxRate:" + Bright.Common.StringUtil.CollectionToString(TaxRate) + ","
        + "EmailTitle:" + EmailTitle + ","
        + "TaxReward:" + Bright.Common.StringUtil.CollectionToString(TaxReward) + ","
        + "TitleList:" + Bright.Common.StringUtil.CollectionToString(TitleList) + ","
        + "DefaultEnterTime:" + Bright.Common.StringUtil.CollectionToString(DefaultEnterTime) + ","
        + "JoinRewardWinner:" + Bright.Common.StringUtil.CollectionToString(JoinRewardWinner) + ","
        + "JoinRewardLoser:" + Bright.Common.StringUtil.CollectionToString(JoinRewardLoser) + ","
        + "AssertWinner:" + AssertWinner + ","
        + "AssertLoser:" + AssertLoser + ","
        + "Level:" + Level + ","
        + "}";
    }
}
}
