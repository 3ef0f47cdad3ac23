/*
 * Pet skill-extraction record: the extracted TechId, a nested Award_s cost and an extra ItemId,
 * read from a ByteBuf. Resolve and TranslateText pass through to the cost.
 */
namespace cfg.Skill
{
    /// <summary>
    /// 宠物技能提取配置
    /// </summary>
    public sealed class PetSkillExtractionConfig : Bright.Config.BeanBase
    {
        public PetSkillExtractionConfig(Bright.Serialization.ByteBuf _buf)
        {
            TechId = _buf.ReadInt();
            // Cost reads its own bytes between the two ints, so the order of these three reads
            // must match the data.
            Cost = cfg.Award_s.DeserializeAward_s(_buf);
            ItemId = _buf.ReadInt();
        }

        public static PetSkillExtractionConfig DeserializePetSkillExtractionConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Skill.PetSkillExtractionConfig(_buf);
        }

        /// <summary>
        /// 提取出来的技能ID(TechId)
        /// </summary>
        public int TechId { get; }
        /// <summary>
        /// 提取消耗
        /// </summary>
        public Award_s Cost { get; }
        /// <summary>
        /// 额外奖励物品
        /// </summary>
        public int ItemId { get; }

        public const int __ID__ = -503909416;
        public override int GetTypeId() => __ID__;

        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
            // The null-conditional skips the nested cost when it is null.
            Cost?.Resolve(_tables);
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
            Cost?.TranslateText(translator);
        }

        public override string ToString()
        {
            return "{ "
            + "TechId:" + TechId + ","
            + "Cost:" + Cost + ","
            + "ItemId:" + ItemId + ","
            + "}";
        }
    }
}
