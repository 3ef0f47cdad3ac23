/*
 * Decodes a row of Id, Type and a single Award_s, not a list. Resolve and TranslateText forward to
 * that one award when it is non-null.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LegacyOfTheLostPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -414878965;
    /// <summary>
    /// Prize is decoded inline from the same buffer, right after the Type string, so it consumes
    /// whatever bytes Award_s expects.
    /// </summary>
    public LegacyOfTheLostPoolConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadString();
        Prize = Award_s.DeserializeAward_s(_buf);
    }

    public static LegacyOfTheLostPoolConfig DeserializeLegacyOfTheLostPoolConfig(ByteBuf _buf)
    {
        return new cfg.Active.LegacyOfTheLostPoolConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    public string Type { get; private set; }
    public Award_s Prize { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The null-conditional call turns this into a no-op when Prize is null.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Prize?.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        Prize?.TranslateText(translator);
    }

    /// <summary>
    /// Prize is concatenated directly, so it prints via its own ToString; if it is null, that slot
    /// is empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Prize:" + Prize + ","
        + "}";
    }
}
}
