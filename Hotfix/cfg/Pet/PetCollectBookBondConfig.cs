/*
 * Pet collection-book bond record: an id, a list of pet ids and a map from attribute name to bonus
 * value, read in that order from a ByteBuf. ToString prints both collections through
 * StringUtil.CollectionToString.
 */
using Bright.Common;
using System;

namespace cfg.Pet
{
    /// <summary>
    /// 宠物图鉴额外属性加成表
    /// </summary>
    public sealed class PetCollectBookBondConfig : Bright.Config.BeanBase
    {
        public PetCollectBookBondConfig(Bright.Serialization.ByteBuf _buf)
        {
            // After Id, each collection is read as a size followed by its items, with the size
            // capped at _buf.Size before use. Attr reserves 1.5 times the count, so 4 entries
            // reserve 6. A repeated attribute name makes Dictionary.Add throw.
            Id = _buf.ReadInt();
            {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); Pets = new System.Collections.Generic.List<int>(__n0); for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { int __e0;  __e0 = _buf.ReadInt(); Pets.Add(__e0); }}
            {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); Attr = new System.Collections.Generic.Dictionary<string, double>(__n0 * 3 / 2); for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; double __k1;__k0 = _buf.ReadString(); __k1 = _buf.ReadDouble(); Attr.Add(__k0, __k1); }}
        }

        public static PetCollectBookBondConfig DeserializePetCollectBookBondConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Pet.PetCollectBookBondConfig(_buf);
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; }
        /// <summary>
        ///  搭配的小伙伴
        /// </summary>
        public System.Collections.Generic.List<int> Pets { get; }
        /// <summary>
        /// 加成属性和数值
        /// </summary>
        public System.Collections.Generic.Dictionary<string, double> Attr { get; }

        public const int __ID__ = -467544632;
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
            + "Pets:" + Bright.Common.StringUtil.CollectionToString(Pets) + ","
            + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
            + "}";
        }
    }
}
