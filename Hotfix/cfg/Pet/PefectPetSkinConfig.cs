/*
 * Holds one row of a pet skin table: an Id and a SkinId, both ints that the constructor reads from
 * a ByteBuf and that only this class can reassign, since the setters are private.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物皮肤开启表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PefectPetSkinConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// A fixed type id that GetTypeId returns; it is not computed from the row's fields.
    /// </summary>
    public const int __ID__ = -1459085014;


    /// <summary>
    /// Reads Id and then SkinId as two ints in a row, so swapping the reads would put each value in
    /// the other field without any error.
    /// </summary>
    public PefectPetSkinConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); SkinId = __var_0;}
    }

    /// <summary>
    /// Static entry point for reading a row, adding nothing beyond the constructor.
    /// </summary>
    public static PefectPetSkinConfig DeserializePefectPetSkinConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PefectPetSkinConfig(_buf);
    }

    /// <summary>
    /// 皮肤ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 永久激活的皮肤ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int SkinId { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Every field is followed by a comma, the last one included, so Id 3 and SkinId 7 print as
        // "{ Id:3,SkinId:7,}".
        return "{ "
        + "Id:" + Id + ","
        + "SkinId:" + SkinId + ","
        + "}";
    }
}
}
