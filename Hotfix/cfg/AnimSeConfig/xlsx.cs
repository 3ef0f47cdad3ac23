/*
 * Holds one row of an int Id and a string FileName, read from a ByteBuf in that order. Neither
 * field refers to other data, so Resolve and TranslateText are empty.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.AnimSeConfig
{
/// <summary>
///遍历配置表中所有的Timeline文件中的点击播放的声音
/// </summary>
public sealed class xlsx :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id before FileName, which must match the order the two values appear in the buffer.
    /// </summary>
    public xlsx(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        FileName = _buf.ReadString();
    }

    public static xlsx Deserializexlsx(ByteBuf _buf)
    {
        return new cfg.AnimSeConfig.xlsx(_buf);
    }

    /// <summary>
    ///唯一键
    /// </summary>
    public int Id { get; private set; } 
    /// <summary>
    ///包含的Timeline文件名
    /// </summary>
    public string FileName { get; private set; } 

    public const int __ID__ = 764527394;
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints both fields as Name:value pairs for debugging.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "FileName:" + FileName + ","
        + "}";
    }
}
}
