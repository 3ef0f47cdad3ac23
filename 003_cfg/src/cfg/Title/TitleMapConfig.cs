namespace cfg.Title
{
/// <summary>
/// Row of the TitleMapConfig table.
/// </summary>
public sealed class TitleMapConfig :  Bright.Config.BeanBase 
{
    public TitleMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        IsDisplay = _buf.ReadBool();
        IsDisplayJoy = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static TitleMapConfig DeserializeTitleMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleMapConfig(_buf);
    }

    public int Id { get; private set; }
    public bool IsDisplay { get; private set; }
    public int IsDisplayJoy { get; private set; }
    public string Name { get; private set; }

    public const int __ID__ = 1177399582;
    public override int GetTypeId() => __ID__;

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
        + "IsDisplay:" + IsDisplay + ","
        + "IsDisplayJoy:" + IsDisplayJoy + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
