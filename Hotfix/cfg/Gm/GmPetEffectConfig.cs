/*
 * A row with an int Id followed by a string Name, which the constructor reads in that order. Any
 * other read order would misread the buffer.
 */
namespace cfg.Gm
{
/// <summary>
/// Row of the GmPetEffectConfig table.
/// </summary>
public sealed class GmPetEffectConfig :  Bright.Config.BeanBase 
{
    public GmPetEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static GmPetEffectConfig DeserializeGmPetEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Gm.GmPetEffectConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }

    public const int __ID__ = -1456393779;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The body is empty, so Name keeps the text read from the buffer even when a translator is
    /// supplied.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
