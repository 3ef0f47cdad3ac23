namespace cfg.Active
{
/// <summary>
/// Row of the FamilyBattleLandsListConfig table.
/// </summary>
public sealed class FamilyBattleLandsListConfig :  Bright.Config.BeanBase 
{
    public FamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyBattleLandsListConfig DeserializeFamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleLandsListConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1642381815;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
