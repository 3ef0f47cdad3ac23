/*
 * Reads one collection entry record of eleven fields (ints and strings) from a ByteBuf into
 * read-only properties. TbCollectionConfig keys these records by Id. The static factory wraps the
 * constructor, ToString prints everything, and Resolve and TranslateText do nothing.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Collection {
public sealed class CollectionConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The eleven reads follow the byte layout in this order. Adding or reordering a read shifts
    /// every later field and the start of the next row.
    /// </summary>
    public CollectionConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        ItemId = _buf.ReadInt();
        Level = _buf.ReadInt();
        // Coordinate is read as a string, while X and Y are separate ints read later. Nothing here
        // checks that they agree.
        Coordinate = _buf.ReadString();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        NeedInfo = _buf.ReadString();
        // Describe is the last read, leaving the buffer at the next row.
        Describe = _buf.ReadString();
    }

    /// <summary>
    /// Entry point that TbCollectionConfig calls once per row.
    /// </summary>
    public static CollectionConfig DeserializeCollectionConfig(ByteBuf _buf)
    {
        return new cfg.Collection.CollectionConfig(_buf);
    }

    /// <summary>
    /// 藏宝ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 关卡名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 对应物品ID
    /// </summary>
    public int ItemId { get; private set; }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 坐标
    /// </summary>
    public string Coordinate { get; private set; }
    /// <summary>
    /// 楼层
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// x坐标
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// y坐标
    /// </summary>
    public int Y { get; private set; }
    /// <summary>
    /// 所需信息
    /// </summary>
    public string NeedInfo { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Describe { get; private set; }

    public const int __ID__ = 1271259344;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all eleven fields in declaration order, each followed by a comma, with null strings
    /// printing as empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "ItemId:" + ItemId + ","
        + "Level:" + Level + ","
        + "Coordinate:" + Coordinate + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "NeedInfo:" + NeedInfo + ","
        + "Describe:" + Describe + ","
        + "}";
    }
}

}
