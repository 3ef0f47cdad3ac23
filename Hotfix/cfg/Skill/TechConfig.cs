/*
 * Holds one skill row decoded from a Bright ByteBuf: ints, a bool, three enum values stored as
 * ints, and two int lists. The constructor reads the fields in declaration order, and ToString
 * prints them in the same order, using StringUtil.CollectionToString for the two lists.
 */
namespace cfg.Skill
{
    public sealed class TechConfig : Bright.Config.BeanBase 
    {
        public const int __ID__ = -1113427595;
        public override int GetTypeId() => __ID__;

        public  TechConfig(Bright.Serialization.ByteBuf _buf) 
        {
            ID = _buf.ReadInt();
            Level = _buf.ReadInt();
            CheckWeapon = _buf.ReadBool();
            // Enum fields are read as ints and cast. A value not defined in SKILLACTION_CONFIG is
            // kept without an exception and prints as its number in ToString.
            Action = (SKILLACTION_CONFIG)_buf.ReadInt();
            PrevEffectNo = _buf.ReadInt();
            PrevEffect = (PREVEFFECT_CONFIG)_buf.ReadInt();
            ShineColor = _buf.ReadInt();
            { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);SkillEffectNos = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;_e0 = _buf.ReadInt(); SkillEffectNos.Add(_e0);}}
            SkillFunc = (SKILLFUNC_CONFIG)_buf.ReadInt();
            { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);HitEffect = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;_e0 = _buf.ReadInt(); HitEffect.Add(_e0);}}
            Buff = _buf.ReadInt();
        }

        public static TechConfig DeserializeTechConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new Skill.TechConfig(_buf);
        }

        public int ID { get; private set; }
        public int Level { get; private set; }
        public bool CheckWeapon { get; private set; }
        public SKILLACTION_CONFIG Action { get; private set; }
        public int PrevEffectNo { get; private set; }
        public PREVEFFECT_CONFIG PrevEffect { get; private set; }
        public int ShineColor { get; private set; }
        public System.Collections.Generic.List<int> SkillEffectNos { get; private set; }
        public SKILLFUNC_CONFIG SkillFunc { get; private set; }
        public System.Collections.Generic.List<int> HitEffect { get; private set; }
        public int Buff { get; private set; }
     
        /// <summary>
        /// Empty, so neither list is resolved against other tables.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        public override string ToString()
        {
            return "{ "
            + "ID:" + ID + ","
            + "Level:" + Level + ","
            + "CheckWeapon:" + CheckWeapon + ","
            + "Action:" + Action + ","
            + "PrevEffectNo:" + PrevEffectNo + ","
            + "PrevEffect:" + PrevEffect + ","
            + "ShineColor:" + ShineColor + ","
            + "SkillEffectNos:" + Bright.Common.StringUtil.CollectionToString(SkillEffectNos) + ","
            + "SkillFunc:" + SkillFunc + ","
            + "HitEffect:" + Bright.Common.StringUtil.CollectionToString(HitEffect) + ","
            + "Buff:" + Buff + ","
            + "}";
        }
    }

}
