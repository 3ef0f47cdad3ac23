/*
 * Skill-level record with four ints read from a ByteBuf, plus two table classes.
 * TbPetSkillExtractionConfig keys extraction records by TechId. TbSkillLvClientConfig keys
 * skill-level records by the pair of skill id and job id. Each table reads a count and then that
 * many records, keeps them in a list in file order and builds its lookup dictionary from them.
 * Resolve and TranslateText walk that list.
 */
using System;

namespace cfg.Skill
{
    /// <summary>
    /// 技能等级配置
    /// </summary>
    public sealed class SkillLvClientConfig : Bright.Config.BeanBase
    {
        public SkillLvClientConfig(Bright.Serialization.ByteBuf _buf)
        {
            // The four ints are read in declaration order, which must match the serialized layout.
            SKILLLVID = _buf.ReadInt();
            SKILLLVSKILLID = _buf.ReadInt();
            SKILLLVJOBSID = _buf.ReadInt();
            SKILLLVMAXLEVEL = _buf.ReadInt();
        }

        public static SkillLvClientConfig DeserializeSkillLvClientConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Skill.SkillLvClientConfig(_buf);
        }

        /// <summary>
        /// 技能等级配置ID
        /// </summary>
        public int SKILLLVID { get; }
        /// <summary>
        /// 技能ID
        /// </summary>
        public int SKILLLVSKILLID { get; }
        /// <summary>
        /// 玩家职业ID
        /// </summary>
        public int SKILLLVJOBSID { get; }
        /// <summary>
        /// 技能最大等级
        /// </summary>
        public int SKILLLVMAXLEVEL { get; }

        public const int __ID__ = -457549077;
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
            + "SKILLLVID:" + SKILLLVID + ","
            + "SKILLLVSKILLID:" + SKILLLVSKILLID + ","
            + "SKILLLVJOBSID:" + SKILLLVJOBSID + ","
            + "SKILLLVMAXLEVEL:" + SKILLLVMAXLEVEL + ","
            + "}";
        }
    }
}
namespace cfg.Skill
{
    /// <summary>
    /// 宠物技能提取配置
    /// </summary>
    public class TbPetSkillExtractionConfig
    {
        /// <summary>
        /// Both collections hold the same records: the list keeps file order and the map is keyed
        /// by TechId.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, PetSkillExtractionConfig> _dataMap;
        private readonly System.Collections.Generic.List<PetSkillExtractionConfig> _dataList;

        public TbPetSkillExtractionConfig(Bright.Serialization.ByteBuf _buf)
        {
            _dataMap = new System.Collections.Generic.Dictionary<int, PetSkillExtractionConfig>();
            _dataList = new System.Collections.Generic.List<PetSkillExtractionConfig>();

            // A size is read first, and the loop runs exactly that many times; a size of 0 leaves
            // both collections empty.
            for(int n = _buf.ReadSize() ; n > 0 ; --n)
            {
                cfg.Skill.PetSkillExtractionConfig _v;
                _v = cfg.Skill.PetSkillExtractionConfig.DeserializePetSkillExtractionConfig(_buf);
                _dataList.Add(_v);
                // Dictionary.Add throws on a repeated TechId, so each TechId must be unique in the
                // data.
                _dataMap.Add(_v.TechId, _v);
            }
        }

        public System.Collections.Generic.Dictionary<int, PetSkillExtractionConfig> DataMap => _dataMap;
        public System.Collections.Generic.List<PetSkillExtractionConfig> DataList => _dataList;

        /// <summary>
        /// All three lookups behave the same: a missing key returns null instead of throwing.
        /// </summary>
        public PetSkillExtractionConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
        public PetSkillExtractionConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
        public PetSkillExtractionConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

        /// <summary>
        /// Each record's Resolve runs in file order; only records with nested beans do any work.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
            foreach(var _v in _dataList)
            {
                _v.Resolve(_tables);
            }
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
            foreach(var _v in _dataList)
            {
                _v.TranslateText(translator);
            }
        }
    }
}
namespace cfg.Skill
{
    /// <summary>
    /// 技能等级配置
    /// </summary>
    public class TbSkillLvClientConfig
    {
        private readonly System.Collections.Generic.List<SkillLvClientConfig> _dataList;

        /// <summary>
        /// Keyed by the pair (skill id, job id); SKILLLVID is not part of any key.
        /// </summary>
        private System.Collections.Generic.Dictionary<(int, int), SkillLvClientConfig> _dataMapUnion;

        public TbSkillLvClientConfig(Bright.Serialization.ByteBuf _buf)
        {
            _dataList = new System.Collections.Generic.List<SkillLvClientConfig>();

            for(int n = _buf.ReadSize() ; n > 0 ; --n)
            {
                cfg.Skill.SkillLvClientConfig _v;
                _v = cfg.Skill.SkillLvClientConfig.DeserializeSkillLvClientConfig(_buf);
                _dataList.Add(_v);
            }
            // The map is built only after every record is read, and a repeated (skill id, job id)
            // pair makes Add throw.
            _dataMapUnion = new System.Collections.Generic.Dictionary<(int, int), SkillLvClientConfig>();
            foreach(var _v in _dataList)
            {
                _dataMapUnion.Add((_v.SKILLLVSKILLID, _v.SKILLLVJOBSID), _v);
            }
        }

        public System.Collections.Generic.List<SkillLvClientConfig> DataList => _dataList;

        /// <summary>
        /// For example, Get(1001, 2) returns the record whose skill id is 1001 and job id is 2, or
        /// null when no record has that pair.
        /// </summary>
        public SkillLvClientConfig Get(int SKILLLV_SKILLID, int SKILLLV_JOBSID) => _dataMapUnion.TryGetValue((SKILLLV_SKILLID, SKILLLV_JOBSID), out SkillLvClientConfig _v) ? _v : null;

        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
            foreach(var _v in _dataList)
            {
                _v.Resolve(_tables);
            }
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
            foreach(var _v in _dataList)
            {
                _v.TranslateText(translator);
            }
        }
    }
}
