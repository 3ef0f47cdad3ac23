/*
 * Decodes a record holding a single int Id from a ByteBuf. Resolve and TranslateText are empty.
 * ToString gives, for Id 7, "{ Id:7,}".
 */
namespace cfg.Active
{
public sealed class CivilianPetLimitConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1589477001;
    public override int GetTypeId() => __ID__;

    public CivilianPetLimitConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is the only read, so the buffer advances past exactly this one int.
        Id = _buf.ReadInt();
    }

    public static CivilianPetLimitConfig DeserializeCivilianPetLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new CivilianPetLimitConfig(_buf);
    }

    public int Id { get; private set; }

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
