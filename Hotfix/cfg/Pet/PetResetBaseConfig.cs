/*
 * Holds one row of three int fields, MutationItem, ResetBasePointCost and StoneItemId, read in
 * that order. Unlike most rows here, it has no Id field.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetResetBaseConfig table.
/// </summary>
public sealed class PetResetBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The three ints must be read in this exact order; swapping two would silently exchange their
    /// values, since all are ints and nothing checks them.
    /// </summary>
    public PetResetBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        MutationItem = _buf.ReadInt();
        ResetBasePointCost = _buf.ReadInt();
        StoneItemId = _buf.ReadInt();
    }

    public static PetResetBaseConfig DeserializePetResetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetResetBaseConfig(_buf);
    }

    public int MutationItem { get; private set; }
    public int ResetBasePointCost { get; private set; }
    public int StoneItemId { get; private set; }

    public const int __ID__ = -922177588;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: values 7, 100 and 9 print as "{
        // MutationItem:7,ResetBasePointCost:100,StoneItemId:9,}".
        return "{ "
        + "MutationItem:" + MutationItem + ","
        + "ResetBasePointCost:" + ResetBasePointCost + ","
        + "StoneItemId:" + StoneItemId + ","
        + "}";
    }
}
}
