/*
 * Holds one task-condition row made of two strings read from a ByteBuf.
 */
namespace cfg
{

using System;
using System.Collections.Generic;
using Bright.Serialization;
    
public sealed class TaskCondition : Bright.Config.BeanBase 
{
    public TaskCondition(ByteBuf _buf) 
    {
        // Condition is read before Name, and this order must match the byte layout.
        Condition = _buf.ReadString();
        Name = _buf.ReadString();
    }

    public static TaskCondition DeserializeTaskCondition(ByteBuf _buf)
    {
        return new cfg.TaskCondition(_buf);
    }

    /// <summary>
    /// 条件枚举
    /// </summary>
    public string Condition { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Name { get; private set; }

    public const int __ID__ = 1859644662;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolve and TranslateText do nothing: the row holds no nested beans, and its strings are not
    /// passed to the translator.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Condition:" + Condition + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
