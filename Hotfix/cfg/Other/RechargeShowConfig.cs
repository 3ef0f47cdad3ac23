/*
 * Decodes one display row from a Bright ByteBuf: an id, a type, a name string, an item id and a
 * skin id. DeserializeRechargeShowConfig wraps the constructor, and ToString prints all five
 * values. Resolve and TranslateText are empty because the row holds no award lists and no nested
 * beans.
 */
namespace cfg.Other
{

/// <summary>
/// 充值展示装备配置
/// </summary>
public sealed class RechargeShowConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -828717436;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Two ints, one string, then two more ints, read in a fixed order that must match the written
    /// data.
    /// </summary>
    public RechargeShowConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        ItemID = _buf.ReadInt();
        SkinID = _buf.ReadInt();
    }

    public static RechargeShowConfig DeserializeRechargeShowConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.RechargeShowConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 充值类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 展示类型对应名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 展示装备ID(精炼）
    /// </summary>
    public int ItemID { get; private set; }
    /// <summary>
    /// 武器特效ID
    /// </summary>
    public int SkinID { get; private set; }

    /// <summary>
    /// No-op: the ids are kept as raw ints and are not linked to other tables here.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Formats the five fields as "{ name:value,... }" with a trailing comma.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "ItemID:" + ItemID + ","
        + "SkinID:" + SkinID + ","
        + "}";
    }
}

}
