/*
 * Holds one currency type row. The constructor reads ID, Name and Image from the ByteBuf in that
 * fixed order, and each read advances the buffer. The order must therefore match the layout the
 * data was written in.
 */
namespace cfg.Currency
{
/// <summary>
/// Row of the CurrencyTypeConfig table.
/// </summary>
public sealed class CurrencyTypeConfig :  Bright.Config.BeanBase 
{
    public CurrencyTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reordering these reads would take an int from string bytes or the reverse, so this row
        // and every row after it would be misread.
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
        Image = _buf.ReadString();
    }

    public static CurrencyTypeConfig DeserializeCurrencyTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Currency.CurrencyTypeConfig(_buf);
    }

    public int ID { get; private set; }
    public string Name { get; private set; }
    public string Image { get; private set; }

    public const int __ID__ = 225267794;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For ID 3, Name "x" and Image "y", this yields "{ ID:3,Name:x,Image:y,}".
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "Image:" + Image + ","
        + "}";
    }
}
}
