/*
 * Holds one row that pairs an int Id with an int BgmId, both read from a ByteBuf in that order.
 * The row has no nested beans, so Resolve and TranslateText are empty.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Actor
{
public sealed class MapBgmConfig :  Bright.Config.BeanBase 
{
    public MapBgmConfig(ByteBuf _buf) 
    {
        // TbMapBgmConfig uses Id as the dictionary key for this row.
        Id = _buf.ReadInt();
        // BgmId stays a plain int, because Resolve does not turn it into a reference to another
        // row.
        BgmId = _buf.ReadInt();
    }

    public static MapBgmConfig DeserializeMapBgmConfig(ByteBuf _buf)
    {
        return new cfg.Actor.MapBgmConfig(_buf);
    }

    public int Id { get; private set; }
    public int BgmId { get; private set; }

    public const int __ID__ = 1449598919;
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "BgmId:" + BgmId + ","
        + "}";
    }
}
}
