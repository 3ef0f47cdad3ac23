namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbFamilyBattleNewBaseConfig
{
    private readonly FamilyBattleNewBaseConfig _data;

    public TbFamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FamilyBattleNewBaseConfig.DeserializeFamilyBattleNewBaseConfig(_buf);
    }

    public string Description => _data.Description;
    public int BaseLine => _data.BaseLine;
    public int BattLine => _data.BattLine;
    public System.Collections.Generic.List<int> DamageDown => _data.DamageDown;
    public System.Collections.Generic.List<int> DefenceDown => _data.DefenceDown;
    public int AssistCount => _data.AssistCount;
    public int BattleCd => _data.BattleCd;
    public System.Collections.Generic.List<int> TaxRate => _data.TaxRate;
    public string EmailTitle => _data.EmailTitle;
    public System.Collections.Generic.Dictionary<int, int> TaxReward => _data.TaxReward;
    public System.Collections.Generic.List<int> TitleList => _data.TitleList;
    public System.Collections.Generic.List<int> DefaultEnterTime => _data.DefaultEnterTime;
    public System.Collections.Generic.List<Award_s> JoinRewardWinner => _data.JoinRewardWinner;
    public System.Collections.Generic.List<Award_s> JoinRewardLoser => _data.JoinRewardLoser;
    public int AssertWinner => _data.AssertWinner;
    public int AssertLoser => _data.AssertLoser;
    public int Level => _data.Level;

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
