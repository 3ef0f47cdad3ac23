/*
 * Holds one item effect record read from a Bright ByteBuf. The record has an Id, the strings Func
 * and Origin, a string-to-double map MapNum, an int list ArrNum, a UseConfirm flag and three more
 * strings. The constructor reads these in that fixed order, DeserializeItemEffectConfig only
 * forwards to it, Resolve and TranslateText do nothing, and ToString prints every field.
 */
using System;

namespace cfg.Item
{
    public sealed class ItemEffectConfig : Bright.Config.BeanBase 
    {
        /// <summary>
        /// Constant type id that GetTypeId returns for this bean.
        /// </summary>
        public const int __ID__ = 1835853921;
        public override int GetTypeId() => __ID__;

        public ItemEffectConfig(Bright.Serialization.ByteBuf _buf) 
        {
            Id = _buf.ReadInt();
            Func = _buf.ReadString();
            // Origin is the last string before the two collections. MapNum takes a capped count,
            // then that many string key and double value pairs, with initial capacity count*3/2,
            // so 4 entries reserve 6. Because Dictionary.Add throws on a repeated key, a record
            // with a duplicate key fails to load. ArrNum follows as a capped count plus ints.
            Origin = _buf.ReadString();
            {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);MapNum = new System.Collections.Generic.Dictionary<string, double>(n2 * 3 / 2);for(var i2 = 0 ; i2 < n2 ; i2++) { string _k2;  _k2 = _buf.ReadString(); double _v2;  _v2 = _buf.ReadDouble(); MapNum.Add(_k2, _v2); }}
            {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);ArrNum = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); ArrNum.Add(_e2);}}
            // The record closes with the UseConfirm bool and then three strings: TipFunc,
            // TipMessage and Desc1.
            UseConfirm = _buf.ReadBool();
            TipFunc = _buf.ReadString();
            TipMessage = _buf.ReadString();
            Desc1 = _buf.ReadString();
        }

        public static ItemEffectConfig DeserializeItemEffectConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Item.ItemEffectConfig(_buf);
        }

        public int Id { get; private set; }
        public string Func { get; private set; }
        public string Origin { get; private set; }
        public System.Collections.Generic.Dictionary<string, double> MapNum { get; private set; }
        public System.Collections.Generic.List<int> ArrNum { get; private set; }
        public bool UseConfirm { get; private set; }
        public string TipFunc { get; private set; }
        public string TipMessage { get; private set; }
        public string Desc1 { get; private set; }

        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        /// <summary>
        /// MapNum and ArrNum are printed through CollectionToString, and the output ends with ",}"
        /// like the other beans.
        /// </summary>
        public override string ToString()
        {
            return "{ "
            + "Id:" + Id + ","
            + "Func:" + Func + ","
            + "Origin:" + Origin + ","
            + "MapNum:" + Bright.Common.StringUtil.CollectionToString(MapNum) + ","
            + "ArrNum:" + Bright.Common.StringUtil.CollectionToString(ArrNum) + ","
            + "UseConfirm:" + UseConfirm + ","
            + "TipFunc:" + TipFunc + ","
            + "TipMessage:" + TipMessage + ","
            + "Desc1:" + Desc1 + ","
            + "}";
        }
    }
}
