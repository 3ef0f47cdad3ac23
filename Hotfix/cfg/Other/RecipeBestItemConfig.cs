/*
 * Decodes a two-field row, an int Id and a Desc string, from a Bright ByteBuf.
 * DeserializeRecipeBestItemConfig wraps the constructor, and ToString prints both values. Resolve
 * and TranslateText have nothing to visit.
 */
namespace cfg.Other
{

/// <summary>
/// 可锻造装备ID表
/// </summary>
public sealed class RecipeBestItemConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -260325691;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Id is read before Desc, and the written data must use the same order.
    /// </summary>
    public RecipeBestItemConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static RecipeBestItemConfig DeserializeRecipeBestItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.RecipeBestItemConfig(_buf);
    }

    /// <summary>
    /// 装备ID;
    /// </summary>
    public int Id { get; private set; }
    public string Desc { get; private set; }

    /// <summary>
    /// Empty because the row holds no nested beans or references.
    /// </summary>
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
        + "Desc:" + Desc + ","
        + "}";
    }
}

}
