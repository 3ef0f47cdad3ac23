/*
 * Holds one record pairing a Name with an integer Gemid, read from a Bright ByteBuf by the
 * constructor. DeserializeGemNameFindIdConfig only calls that constructor, Resolve and
 * TranslateText are empty, and ToString prints both fields.
 */
using System;

namespace cfg.Item
{
    public sealed class GemNameFindIdConfig : Bright.Config.BeanBase 
    {
        /// <summary>
        /// Constant type id that GetTypeId returns for this bean.
        /// </summary>
        public const int __ID__ = 1445911893;
        public override int GetTypeId() => __ID__;

        public GemNameFindIdConfig(Bright.Serialization.ByteBuf _buf) 
        {
            // Name is read before Gemid to match the byte layout, and swapping the two reads would
            // misread both fields.
            Name = _buf.ReadString();
            Gemid = _buf.ReadInt();
        }

        public static GemNameFindIdConfig DeserializeGemNameFindIdConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Item.GemNameFindIdConfig(_buf);
        }

        public string Name { get; private set; }
        public int Gemid { get; private set; }

        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        public override string ToString()
        {
            return "{ "
            + "Name:" + Name + ","
            + "Gemid:" + Gemid + ","
            + "}";
        }
    }
}
