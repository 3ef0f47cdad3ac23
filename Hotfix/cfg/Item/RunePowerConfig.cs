/*
 * Reads an int Id, a string Name, an int PowerType and a string PowerName from a Bright ByteBuf,
 * alternating int and string reads in that order. No field points to another bean, so Resolve and
 * TranslateText are empty.
 */
namespace cfg.Item {
public sealed class RunePowerConfig :  Bright.Config.BeanBase 
{
    public RunePowerConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        // PowerType is read between the two strings; moving it would make the int read take bytes
        // that belong to a string.
        PowerType = _buf.ReadInt();
        PowerName = _buf.ReadString();
    }

    public static cfg.Item.RunePowerConfig DeserializeRunePowerConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.RunePowerConfig(_buf);
    }

    /// <summary>
    /// 符石属性ID!!!图标Icon+"001"
    /// </summary>
    public int Id { get; }
    public string Name { get; }
    /// <summary>
    /// 固定主属性？？？
    /// </summary>
    public int PowerType { get; }
    public string PowerName { get; }
   

    public const int __ID__ = -1768208334;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The four fields print in read order, each followed by a comma.
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "PowerType:" + PowerType + ","
        + "PowerName:" + PowerName + ","
        + "}";
    }
}
}
