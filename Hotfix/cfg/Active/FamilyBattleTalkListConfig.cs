/*
 * Reads two strings from a ByteBuf, Id and then Talk. Resolve and TranslateText have empty bodies,
 * so neither field changes after the constructor returns.
 */
namespace cfg.Active {
public sealed class FamilyBattleTalkListConfig :  Bright.Config.BeanBase
{
    public FamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
        Talk = _buf.ReadString();
    }

    public static FamilyBattleTalkListConfig DeserializeFamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleTalkListConfig(_buf);
    }

    public string Id { get; private set; }
    public string Talk { get; private set; }
    public const int __ID__ = 158513040;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces "{ Id:...,Talk:...,}" with both strings inserted exactly as read.
        return "{ "
        + "Id:" + Id + ","
        + "Talk:" + Talk + ","
        + "}";
    }
}
}
