/*
 * Holds one record read from a Bright ByteBuf: an integer Id, a Name and a list of integers in
 * Lvids. The constructor reads the fields in a fixed order, DeserializeGemLvIdsConfig only
 * forwards to it, Resolve and TranslateText do nothing, and ToString prints all three fields.
 */
using System;

namespace cfg.Item
{
    public sealed class GemLvIdsConfig : Bright.Config.BeanBase 
    {
        /// <summary>
        /// Fixed type id that GetTypeId returns, which tells this bean type apart from other
        /// BeanBase types.
        /// </summary>
        public const int __ID__ = -1520512228;
        public override int GetTypeId() => __ID__;

        public GemLvIdsConfig(Bright.Serialization.ByteBuf _buf) 
        {
            // Reads Id, then Name, then a count and that many ints for Lvids. The count is capped
            // at _buf.Size, so a count of 5 with Size 3 reads only 3 ints.
            Id = _buf.ReadInt();
            Name = _buf.ReadString();
            {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Lvids = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); Lvids.Add(_e2);}}
        }

        public static GemLvIdsConfig DeserializeGemLvIdsConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Item.GemLvIdsConfig(_buf);
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public System.Collections.Generic.List<int> Lvids { get; private set; }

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
            + "Name:" + Name + ","
            + "Lvids:" + Bright.Common.StringUtil.CollectionToString(Lvids) + ","
            + "}";
        }
    }
}
