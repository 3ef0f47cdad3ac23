/*
 * Defines a one-field config record: the constructor reads a single int into Version. Resolve and
 * TranslateText have nothing to process and are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed class TotalRechargeBaseConfig :  Bright.Config.BeanBase 
{
    public TotalRechargeBaseConfig(ByteBuf _buf) 
    {
        // Exactly one int is consumed, so a table reading records back to back relies on this
        // size.
        Version = _buf.ReadInt();
    }

    public static TotalRechargeBaseConfig DeserializeTotalRechargeBaseConfig(ByteBuf _buf)
    {
        return new cfg.Active.TotalRechargeBaseConfig(_buf);
    }

    public int Version { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant to identify the record type.
    /// </summary>
    public const int __ID__ = 1289418486;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Formats the record as "{ Version:7,}" for a Version of 7.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "}";
    }
}

}
