/*
 * Reads one drop-table row of three integers, Id, Wgt and DropItemId, in that order from the
 * buffer. It holds no nested beans, so Resolve and TranslateText have nothing to do.
 */
namespace cfg.Active
{
public sealed class NewYearDropExchangeDropConfig :  Bright.Config.BeanBase 
{
    public NewYearDropExchangeDropConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Wgt = _buf.ReadInt();
        DropItemId = _buf.ReadInt();
    }

    public static NewYearDropExchangeDropConfig DeserializeNewYearDropExchangeDropConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.NewYearDropExchangeDropConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    public int Wgt { get; private set; }
    public int DropItemId { get; private set; }
    /// <summary>
    /// Type id returned by GetTypeId.
    /// </summary>
    public const int __ID__ =  293722200;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Debug text listing the three fields, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Wgt:" + Wgt + ","
        + "DropItemId:" + DropItemId + ","
        + "}";
    }
}
}
