/*
 * Reads a row made of an int Id followed by a string-to-int dictionary ACampEnter, both from the
 * same ByteBuf in that order, and prints both in ToString.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the FamilyBattleLandsListConfig table.
/// </summary>
public sealed class FamilyBattleLandsListConfig :  Bright.Config.BeanBase 
{
    public FamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The Id comes first, then the dictionary: an entry count capped at _buf.Size, then that
        // many string-key and int-value pairs; the capacity is count*3/2, so 4 entries give 6, and
        // a repeated key makes Dictionary.Add throw ArgumentException.
        Id = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ACampEnter = new System.Collections.Generic.Dictionary<string, int>(__n0 * 3 / 2);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; int __v0; __k0 = _buf.ReadString(); __v0 = _buf.ReadInt(); ACampEnter.Add(__k0, __v0); }}
    }

    public static FamilyBattleLandsListConfig DeserializeFamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleLandsListConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// Entries keep the keys exactly as read, with no two entries sharing a key.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> ACampEnter { get; private set; }

    public const int __ID__ = -1642381815;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ACampEnter:" + Bright.Common.StringUtil.CollectionToString(ACampEnter) + ","
        + "}";
    }
}
}
