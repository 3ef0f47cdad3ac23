/*
 * Pet collection-book base record holding one NpcId read from a ByteBuf. Resolve and TranslateText
 * are empty because the record holds no references or text.
 */
namespace cfg.Pet
{
    /// <summary>
    /// 小助理图鉴基础表
    /// </summary>
    public sealed class PetCollectBookBaseConfig : Bright.Config.BeanBase
    {
        public PetCollectBookBaseConfig(Bright.Serialization.ByteBuf _buf)
        {
            // Exactly one int is consumed, so the next record starts right after it.
            NpcId = _buf.ReadInt();
        }

        public static PetCollectBookBaseConfig DeserializePetCollectBookBaseConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Pet.PetCollectBookBaseConfig(_buf);
        }

        /// <summary>
        /// 宠物表ID(Npc.xlsx,Npc sheet)
        /// </summary>
        public int NpcId { get; }

        public const int __ID__ = 78634838;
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
            + "NpcId:" + NpcId + ","
            + "}";
        }
    }
}
