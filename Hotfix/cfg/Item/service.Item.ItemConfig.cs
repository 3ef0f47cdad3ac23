/*
 * Holds one item record read from a Bright ByteBuf: three strings, a long run of integers (many as
 * Min/Max pairs), a few booleans placed among them, and a trailing integer list named Resource.
 * The constructor sets every property by reading the buffer in one fixed sequence, and
 * DeserializeItemConfig only wraps it. After construction the scalar properties can be changed
 * only from inside the class, and no shown method does so. Resolve and TranslateText leave the
 * record unchanged, and ToString prints every field in read order.
 */
using System;

namespace cfg.Item
{
    public sealed class ItemConfig : Bright.Config.BeanBase 
    {
        /// <summary>
        /// Constant type id that GetTypeId returns, which tells this bean type apart from the other
        /// BeanBase types.
        /// </summary>
        public const int __ID__ = -336351760;
        public override int GetTypeId() => __ID__;

        /// <summary>
        /// The sequence of reads below is the serialized layout itself. Each call advances the
        /// buffer, so inserting, removing or reordering one read, or changing its type between
        /// ReadInt, ReadBool and ReadString, shifts every later field. Any change here must match
        /// the data that produced the buffer exactly.
        /// </summary>
        public ItemConfig(Bright.Serialization.ByteBuf _buf) 
        {
            // The three strings come first, in the order Name, Secretname, Label, before any
            // integer is read.
            Name = _buf.ReadString();
            Secretname = _buf.ReadString();
            Label = _buf.ReadString();
            // BatchUse is the first integer, and Id comes after it, so Id is the fifth value in
            // the record and not the first as in GemLvIdsConfig.
            BatchUse = _buf.ReadInt();
            Id = _buf.ReadInt();
            // The single integers from Imagenumber through Basefailedprob are read one after
            // another, with no pairing.
            Imagenumber = _buf.ReadInt();
            Cost = _buf.ReadInt();
            Type = _buf.ReadInt();
            Quality = _buf.ReadInt();
            Rank = _buf.ReadInt();
            Bothhand = _buf.ReadInt();
            Fieldtype = _buf.ReadInt();
            Ableusebattle = _buf.ReadInt();
            Target = _buf.ReadInt();
            Maxremain = _buf.ReadInt();
            Level = _buf.ReadInt();
            Basefailedprob = _buf.ReadInt();
            DurabilityMin = _buf.ReadInt();
            // From here most values come as Min then Max pairs of consecutive ints. They are
            // stored exactly as read, with no check that Min is at most Max, so a record with
            // DurabilityMin 10 and DurabilityMax 5 keeps both numbers unchanged.
            DurabilityMax = _buf.ReadInt();
            AttacknumMin = _buf.ReadInt();
            AttacknumMax = _buf.ReadInt();
            // Ableeffectbetweenhave and Modflg sit between the AttacknumMin/Max pair and the
            // AttackMin/Max pair, so the pairs are not contiguous in the layout.
            Ableeffectbetweenhave = _buf.ReadInt();
            Modflg = _buf.ReadInt();
            AttackMin = _buf.ReadInt();
            AttackMax = _buf.ReadInt();
            DefenceMin = _buf.ReadInt();
            DefenceMax = _buf.ReadInt();
            AgilityMin = _buf.ReadInt();
            AgilityMax = _buf.ReadInt();
            MagicMin = _buf.ReadInt();
            MagicMax = _buf.ReadInt();
            RecoveryMin = _buf.ReadInt();
            RecoveryMax = _buf.ReadInt();
            CriticalMin = _buf.ReadInt();
            CriticalMax = _buf.ReadInt();
            CounterMin = _buf.ReadInt();
            CounterMax = _buf.ReadInt();
            HitrateMin = _buf.ReadInt();
            HitrateMax = _buf.ReadInt();
            AvoidMin = _buf.ReadInt();
            AvoidMax = _buf.ReadInt();
            HpMin = _buf.ReadInt();
            HpMax = _buf.ReadInt();
            FpMin = _buf.ReadInt();
            FpMax = _buf.ReadInt();
            LuckMin = _buf.ReadInt();
            LuckMax = _buf.ReadInt();
            CharismaMin = _buf.ReadInt();
            CharismaMax = _buf.ReadInt();
            CharmMin = _buf.ReadInt();
            CharmMax = _buf.ReadInt();
            // The layout holds two Attrib ints followed by two Attribvalue ints, not alternating
            // pairs: Attrib, Attrib2, Attribvalue, Attribvalue2.
            Attrib = _buf.ReadInt();
            Attrib2 = _buf.ReadInt();
            Attribvalue = _buf.ReadInt();
            Attribvalue2 = _buf.ReadInt();
            // The Min/Max pairs resume from Stamina through Amnesia, each with Min read first.
            StaminaMin = _buf.ReadInt();
            StaminaMax = _buf.ReadInt();
            DexMin = _buf.ReadInt();
            DexMax = _buf.ReadInt();
            IntelligenceMin = _buf.ReadInt();
            IntelligenceMax = _buf.ReadInt();
            PoisonMin = _buf.ReadInt();
            PoisonMax = _buf.ReadInt();
            SleepMin = _buf.ReadInt();
            SleepMax = _buf.ReadInt();
            StoneMin = _buf.ReadInt();
            StoneMax = _buf.ReadInt();
            DrunkMin = _buf.ReadInt();
            DrunkMax = _buf.ReadInt();
            ConfusionMin = _buf.ReadInt();
            ConfusionMax = _buf.ReadInt();
            AmnesiaMin = _buf.ReadInt();
            AmnesiaMax = _buf.ReadInt();
            // Specialeffect is followed by its two value ints, Specialeffectvalue and
            // Specialeffectvalue2, in that order.
            Specialeffect = _buf.ReadInt();
            Specialeffectvalue = _buf.ReadInt();
            Specialeffectvalue2 = _buf.ReadInt();
            // Three single ints, MatWeapon, MatArmour and MatAccessory, follow, and then
            // Useaction.
            MatWeapon = _buf.ReadInt();
            MatArmour = _buf.ReadInt();
            MatAccessory = _buf.ReadInt();
            Useaction = _buf.ReadInt();
            // This is where the first booleans appear. Dropatlogout, Vanishatdrop and Canpetmail
            // are each read with ReadBool, then come the RssMin/RssMax ints and then one more
            // bool, Cansell. Because bools and ints alternate, a reader must follow this exact mix
            // of types.
            Dropatlogout = _buf.ReadBool();
            Vanishatdrop = _buf.ReadBool();
            Canpetmail = _buf.ReadBool();
            RssMin = _buf.ReadInt();
            RssMax = _buf.ReadInt();
            Cansell = _buf.ReadBool();
            // Exp1 and Exp2 are two plain ints, not a Min/Max pair.
            Exp1 = _buf.ReadInt();
            Exp2 = _buf.ReadInt();
            // Rareflg and Inboxflg are read as ints even though their names end in flg, unlike the
            // booleans above.
            Rareflg = _buf.ReadInt();
            Inboxflg = _buf.ReadInt();
            AdmMin = _buf.ReadInt();
            AdmMax = _buf.ReadInt();
            // Sellunit is the last scalar. After it comes the Resource list: a count from ReadSize
            // capped by _buf.Size, then that many ints. A count of 2 with Size 40 reads exactly 2
            // ints, and a count of 50 with Size 40 reads 40.
            Sellunit = _buf.ReadInt();
            {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Resource = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); Resource.Add(_e2);}}
        }

        /// <summary>
        /// Static entry point that builds the bean from the same buffer and advances it past this
        /// whole record.
        /// </summary>
        public static ItemConfig DeserializeItemConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.Item.ItemConfig(_buf);
        }

        /// <summary>
        /// The setters are private and only the constructor assigns them, so every scalar value
        /// here stays as it was read from the buffer.
        /// </summary>
        public string Name { get; private set; }
        public string Secretname { get; private set; }
        public string Label { get; private set; }
        public int BatchUse { get; private set; }
        /// <summary>
        /// Id is a plain int property, and nothing in this class checks that it is unique across
        /// records.
        /// </summary>
        public int Id { get; private set; }
        public int Imagenumber { get; private set; }
        public int Cost { get; private set; }
        public int Type { get; private set; }
        public int Quality { get; private set; }
        public int Rank { get; private set; }
        public int Bothhand { get; private set; }
        public int Fieldtype { get; private set; }
        public int Ableusebattle { get; private set; }
        public int Target { get; private set; }
        public int Maxremain { get; private set; }
        public int Level { get; private set; }
        public int Basefailedprob { get; private set; }
        public int DurabilityMin { get; private set; }
        public int DurabilityMax { get; private set; }
        public int AttacknumMin { get; private set; }
        public int AttacknumMax { get; private set; }
        public int Ableeffectbetweenhave { get; private set; }
        public int Modflg { get; private set; }
        public int AttackMin { get; private set; }
        public int AttackMax { get; private set; }
        public int DefenceMin { get; private set; }
        public int DefenceMax { get; private set; }
        public int AgilityMin { get; private set; }
        public int AgilityMax { get; private set; }
        public int MagicMin { get; private set; }
        public int MagicMax { get; private set; }
        public int RecoveryMin { get; private set; }
        public int RecoveryMax { get; private set; }
        public int CriticalMin { get; private set; }
        public int CriticalMax { get; private set; }
        public int CounterMin { get; private set; }
        public int CounterMax { get; private set; }
        public int HitrateMin { get; private set; }
        public int HitrateMax { get; private set; }
        public int AvoidMin { get; private set; }
        public int AvoidMax { get; private set; }
        public int HpMin { get; private set; }
        public int HpMax { get; private set; }
        public int FpMin { get; private set; }
        public int FpMax { get; private set; }
        public int LuckMin { get; private set; }
        public int LuckMax { get; private set; }
        public int CharismaMin { get; private set; }
        public int CharismaMax { get; private set; }
        public int CharmMin { get; private set; }
        public int CharmMax { get; private set; }
        public int Attrib { get; private set; }
        public int Attrib2 { get; private set; }
        public int Attribvalue { get; private set; }
        public int Attribvalue2 { get; private set; }
        public int StaminaMin { get; private set; }
        public int StaminaMax { get; private set; }
        public int DexMin { get; private set; }
        public int DexMax { get; private set; }
        public int IntelligenceMin { get; private set; }
        public int IntelligenceMax { get; private set; }
        public int PoisonMin { get; private set; }
        public int PoisonMax { get; private set; }
        public int SleepMin { get; private set; }
        public int SleepMax { get; private set; }
        public int StoneMin { get; private set; }
        public int StoneMax { get; private set; }
        public int DrunkMin { get; private set; }
        public int DrunkMax { get; private set; }
        public int ConfusionMin { get; private set; }
        public int ConfusionMax { get; private set; }
        public int AmnesiaMin { get; private set; }
        public int AmnesiaMax { get; private set; }
        public int Specialeffect { get; private set; }
        public int Specialeffectvalue { get; private set; }
        public int Specialeffectvalue2 { get; private set; }
        public int MatWeapon { get; private set; }
        public int MatArmour { get; private set; }
        public int MatAccessory { get; private set; }
        public int Useaction { get; private set; }
        /// <summary>
        /// These bool properties hold the results of ReadBool at their own positions in the layout,
        /// and their order here matches the read order.
        /// </summary>
        public bool Dropatlogout { get; private set; }
        public bool Vanishatdrop { get; private set; }
        public bool Canpetmail { get; private set; }
        public int RssMin { get; private set; }
        public int RssMax { get; private set; }
        public bool Cansell { get; private set; }
        public int Exp1 { get; private set; }
        public int Exp2 { get; private set; }
        public int Rareflg { get; private set; }
        public int Inboxflg { get; private set; }
        public int AdmMin { get; private set; }
        public int AdmMax { get; private set; }
        public int Sellunit { get; private set; }
        /// <summary>
        /// The setter is private, but callers get the List instance itself, so an Add or Remove
        /// through this property changes the data this bean holds.
        /// </summary>
        public System.Collections.Generic.List<int> Resource { get; private set; }

        /// <summary>
        /// Takes the loaded tables keyed by string, but does not touch them, because no property of
        /// this bean refers to another table.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        /// <summary>
        /// No property is passed to the translator, so Name, Secretname and Label keep their read
        /// values.
        /// </summary>
        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        /// <summary>
        /// Builds one string by concatenation in the same order the constructor reads. Every entry,
        /// the last included, ends in a comma, so the text ends with ",}". A null string adds
        /// nothing, bools print as True or False, and Resource goes through CollectionToString.
        /// </summary>
        public override string ToString()
        {
            return "{ "
            + "Name:" + Name + ","
            + "Secretname:" + Secretname + ","
            + "Label:" + Label + ","
            + "BatchUse:" + BatchUse + ","
            + "Id:" + Id + ","
            + "Imagenumber:" + Imagenumber + ","
            + "Cost:" + Cost + ","
            + "Type:" + Type + ","
            + "Quality:" + Quality + ","
            + "Rank:" + Rank + ","
            + "Bothhand:" + Bothhand + ","
            + "Fieldtype:" + Fieldtype + ","
            + "Ableusebattle:" + Ableusebattle + ","
            + "Target:" + Target + ","
            + "Maxremain:" + Maxremain + ","
            + "Level:" + Level + ","
            + "Basefailedprob:" + Basefailedprob + ","
            + "DurabilityMin:" + DurabilityMin + ","
            + "DurabilityMax:" + DurabilityMax + ","
            + "AttacknumMin:" + AttacknumMin + ","
            + "AttacknumMax:" + AttacknumMax + ","
            + "Ableeffectbetweenhave:" + Ableeffectbetweenhave + ","
            + "Modflg:" + Modflg + ","
            + "AttackMin:" + AttackMin + ","
            + "AttackMax:" + AttackMax + ","
            + "DefenceMin:" + DefenceMin + ","
            + "DefenceMax:" + DefenceMax + ","
            + "AgilityMin:" + AgilityMin + ","
            + "AgilityMax:" + AgilityMax + ","
            + "MagicMin:" + MagicMin + ","
            + "MagicMax:" + MagicMax + ","
            + "RecoveryMin:" + RecoveryMin + ","
            + "RecoveryMax:" + RecoveryMax + ","
            + "CriticalMin:" + CriticalMin + ","
            + "CriticalMax:" + CriticalMax + ","
            + "CounterMin:" + CounterMin + ","
            + "CounterMax:" + CounterMax + ","
            + "HitrateMin:" + HitrateMin + ","
            + "HitrateMax:" + HitrateMax + ","
            + "AvoidMin:" + AvoidMin + ","
            + "AvoidMax:" + AvoidMax + ","
            + "HpMin:" + HpMin + ","
            + "HpMax:" + HpMax + ","
            + "FpMin:" + FpMin + ","
            + "FpMax:" + FpMax + ","
            + "LuckMin:" + LuckMin + ","
            + "LuckMax:" + LuckMax + ","
            + "CharismaMin:" + CharismaMin + ","
            + "CharismaMax:" + CharismaMax + ","
            + "CharmMin:" + CharmMin + ","
            + "CharmMax:" + CharmMax + ","
            + "Attrib:" + Attrib + ","
            + "Attrib2:" + Attrib2 + ","
            + "Attribvalue:" + Attribvalue + ","
            + "Attribvalue2:" + Attribvalue2 + ","
            + "StaminaMin:" + StaminaMin + ","
            + "StaminaMax:" + StaminaMax + ","
            + "DexMin:" + DexMin + ","
            + "DexMax:" + DexMax + ","
            + "IntelligenceMin:" + IntelligenceMin + ","
            + "IntelligenceMax:" + IntelligenceMax + ","
            + "PoisonMin:" + PoisonMin + ","
            + "PoisonMax:" + PoisonMax + ","
            + "SleepMin:" + SleepMin + ","
            + "SleepMax:" + SleepMax + ","
            + "StoneMin:" + StoneMin + ","
            + "StoneMax:" + StoneMax + ","
            + "DrunkMin:" + DrunkMin + ","
            + "DrunkMax:" + DrunkMax + ","
            + "ConfusionMin:" + ConfusionMin + ","
            + "ConfusionMax:" + ConfusionMax + ","
            + "AmnesiaMin:" + AmnesiaMin + ","
            + "AmnesiaMax:" + AmnesiaMax + ","
            + "Specialeffect:" + Specialeffect + ","
            + "Specialeffectvalue:" + Specialeffectvalue + ","
            + "Specialeffectvalue2:" + Specialeffectvalue2 + ","
            + "MatWeapon:" + MatWeapon + ","
            + "MatArmour:" + MatArmour + ","
            + "MatAccessory:" + MatAccessory + ","
            + "Useaction:" + Useaction + ","
            + "Dropatlogout:" + Dropatlogout + ","
            + "Vanishatdrop:" + Vanishatdrop + ","
            + "Canpetmail:" + Canpetmail + ","
            + "RssMin:" + RssMin + ","
            + "RssMax:" + RssMax + ","
            + "Cansell:" + Cansell + ","
            + "Exp1:" + Exp1 + ","
            + "Exp2:" + Exp2 + ","
            + "Rareflg:" + Rareflg + ","
            + "Inboxflg:" + Inboxflg + ","
            + "AdmMin:" + AdmMin + ","
            + "AdmMax:" + AdmMax + ","
            + "Sellunit:" + Sellunit + ","
            + "Resource:" + Bright.Common.StringUtil.CollectionToString(Resource) + ","
            + "}";
        }
    }
}
