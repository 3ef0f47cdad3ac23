/*
 * Holds one equipment attribute record of fifteen int32 fields (a base type/value pair, six random
 * type/value pairs and a level) and converts it to and from the protobuf binary format. Writing
 * runs WriteTo, then the stream, then InternalWriteTo, which emits each non-zero field as a
 * one-byte tag plus a varint and then any unknown fields. CalculateSize must predict exactly those
 * bytes. Reading runs MergeFrom(CodedInputStream), then the stream, then InternalMergeFrom, which
 * matches tags to fields and keeps unrecognised ones in _unknownFields so they survive a round
 * trip. Zero is the default for every field: it is never written, never merged over an existing
 * value and never hashed.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Proto
{
    /// <summary>
    /// All state is the fifteen int fields plus _unknownFields. Copy constructor, Equals,
    /// GetHashCode, InternalWriteTo, CalculateSize, MergeFrom and InternalMergeFrom each list the
    /// fields in the same order with the same tag numbers, so a field added or renumbered has to
    /// change in every one of them, or writing, sizing and parsing fall out of step.
    /// </summary>
    public sealed class Proto_PetEquipAttr : pb::IMessage<Proto_PetEquipAttr>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared static parser. Its factory gives each parse a fresh empty instance, so parsed
        /// messages never share state through the parser.
        /// </summary>
        private static readonly pb::MessageParser<Proto_PetEquipAttr> _parser = new pb::MessageParser<Proto_PetEquipAttr>(() => new Proto_PetEquipAttr());
        /// <summary>
        /// Holds fields whose tags this type does not recognise, and stays null until the first
        /// such field is read. It is carried through the copy constructor, Equals, GetHashCode,
        /// both MergeFrom methods and InternalWriteTo, so such data is passed on rather than
        /// dropped.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_PetEquipAttr> Parser { get { return _parser; } }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 0 is this message's position in the file descriptor. Reordering messages in
            // the schema changes the index, so it must match the regenerated reflection class.
            get { return global::Proto.GameReflection.Descriptor.MessageTypes[0]; }
        }

        /// <summary>
        /// Explicit IMessage member that returns the same static descriptor, so code holding only
        /// the interface sees the same schema entry.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }
        /// <summary>
        /// Leaves every field at 0 and _unknownFields null. That is the empty message, for which
        /// CalculateSize returns 0 and InternalWriteTo writes nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipAttr() {
        }

        /// <summary>
        /// The ints are copied by value and the unknown-field set is cloned rather than shared, so
        /// changing the copy never affects the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipAttr(Proto_PetEquipAttr other) : this() {
            baseAttrType_ = other.baseAttrType_;
            baseAttrValue_ = other.baseAttrValue_;
            randAttr1Type_ = other.randAttr1Type_;
            randAttr1Value_ = other.randAttr1Value_;
            randAttr2Type_ = other.randAttr2Type_;
            randAttr2Value_ = other.randAttr2Value_;
            randAttr3Type_ = other.randAttr3Type_;
            randAttr3Value_ = other.randAttr3Value_;
            randAttr4Type_ = other.randAttr4Type_;
            randAttr4Value_ = other.randAttr4Value_;
            randAttr5Type_ = other.randAttr5Type_;
            randAttr5Value_ = other.randAttr5Value_;
            randAttr6Type_ = other.randAttr6Type_;
            randAttr6Value_ = other.randAttr6Value_;
            level_ = other.level_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Clone is the copy constructor above, so it is a full independent copy including unknown
        /// fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipAttr Clone() {
            return new Proto_PetEquipAttr(this);
        }

        /// <summary>Field number for the "baseAttrType" field.</summary>
        public const int BaseAttrTypeFieldNumber = 1;
        /// <summary>
        /// None of the int properties below validates its value. Any int32, negatives included, is
        /// stored and written as is.
        /// </summary>
        private int baseAttrType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int BaseAttrType {
            get { return baseAttrType_; }
            set {
                baseAttrType_ = value;
            }
        }

        /// <summary>Field number for the "baseAttrValue" field.</summary>
        public const int BaseAttrValueFieldNumber = 2;
        private int baseAttrValue_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int BaseAttrValue {
            get { return baseAttrValue_; }
            set {
                baseAttrValue_ = value;
            }
        }

        /// <summary>Field number for the "randAttr1Type" field.</summary>
        public const int RandAttr1TypeFieldNumber = 3;
        /// <summary>
        /// The random attributes are six type/value pairs in fields 3 to 14. Pair n has its type at
        /// field 2n+1 and its value at 2n+2, so pair 4 uses fields 9 and 10 and tags 72 and 80.
        /// </summary>
        private int randAttr1Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr1Type {
            get { return randAttr1Type_; }
            set {
                randAttr1Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr1Value" field.</summary>
        public const int RandAttr1ValueFieldNumber = 4;
        private int randAttr1Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr1Value {
            get { return randAttr1Value_; }
            set {
                randAttr1Value_ = value;
            }
        }

        /// <summary>Field number for the "randAttr2Type" field.</summary>
        public const int RandAttr2TypeFieldNumber = 5;
        private int randAttr2Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr2Type {
            get { return randAttr2Type_; }
            set {
                randAttr2Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr2Value" field.</summary>
        public const int RandAttr2ValueFieldNumber = 6;
        private int randAttr2Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr2Value {
            get { return randAttr2Value_; }
            set {
                randAttr2Value_ = value;
            }
        }

        /// <summary>Field number for the "randAttr3Type" field.</summary>
        public const int RandAttr3TypeFieldNumber = 7;
        private int randAttr3Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr3Type {
            get { return randAttr3Type_; }
            set {
                randAttr3Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr3Value" field.</summary>
        public const int RandAttr3ValueFieldNumber = 8;
        private int randAttr3Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr3Value {
            get { return randAttr3Value_; }
            set {
                randAttr3Value_ = value;
            }
        }

        /// <summary>Field number for the "randAttr4Type" field.</summary>
        public const int RandAttr4TypeFieldNumber = 9;
        private int randAttr4Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr4Type {
            get { return randAttr4Type_; }
            set {
                randAttr4Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr4Value" field.</summary>
        public const int RandAttr4ValueFieldNumber = 10;
        private int randAttr4Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr4Value {
            get { return randAttr4Value_; }
            set {
                randAttr4Value_ = value;
            }
        }

        /// <summary>Field number for the "randAttr5Type" field.</summary>
        public const int RandAttr5TypeFieldNumber = 11;
        private int randAttr5Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr5Type {
            get { return randAttr5Type_; }
            set {
                randAttr5Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr5Value" field.</summary>
        public const int RandAttr5ValueFieldNumber = 12;
        private int randAttr5Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr5Value {
            get { return randAttr5Value_; }
            set {
                randAttr5Value_ = value;
            }
        }

        /// <summary>Field number for the "randAttr6Type" field.</summary>
        public const int RandAttr6TypeFieldNumber = 13;
        private int randAttr6Type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr6Type {
            get { return randAttr6Type_; }
            set {
                randAttr6Type_ = value;
            }
        }

        /// <summary>Field number for the "randAttr6Value" field.</summary>
        public const int RandAttr6ValueFieldNumber = 14;
        private int randAttr6Value_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int RandAttr6Value {
            get { return randAttr6Value_; }
            set {
                randAttr6Value_ = value;
            }
        }

        /// <summary>Field number for the "level" field.</summary>
        public const int LevelFieldNumber = 15;
        /// <summary>
        /// Level is field 15, the highest number whose tag (15 &lt;&lt; 3 = 120) still fits in one
        /// byte. The constant 1 in CalculateSize relies on that, and a field 16 would need a
        /// two-byte tag (128).
        /// </summary>
        private int level_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Level {
            get { return level_; }
            set {
                level_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            // A null argument or an object of another type becomes null through "as", and the
            // typed Equals answers that with false.
            return Equals(other as Proto_PetEquipAttr);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_PetEquipAttr other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Fields are compared in order, and the first mismatch returns false. Since unset
            // fields are 0, a message with no fields set equals one explicitly set to all zeros.
            if (BaseAttrType != other.BaseAttrType) return false;
            if (BaseAttrValue != other.BaseAttrValue) return false;
            if (RandAttr1Type != other.RandAttr1Type) return false;
            if (RandAttr1Value != other.RandAttr1Value) return false;
            if (RandAttr2Type != other.RandAttr2Type) return false;
            if (RandAttr2Value != other.RandAttr2Value) return false;
            if (RandAttr3Type != other.RandAttr3Type) return false;
            if (RandAttr3Value != other.RandAttr3Value) return false;
            if (RandAttr4Type != other.RandAttr4Type) return false;
            if (RandAttr4Value != other.RandAttr4Value) return false;
            if (RandAttr5Type != other.RandAttr5Type) return false;
            if (RandAttr5Value != other.RandAttr5Value) return false;
            if (RandAttr6Type != other.RandAttr6Type) return false;
            if (RandAttr6Value != other.RandAttr6Value) return false;
            if (Level != other.Level) return false;
            // Unknown fields count as well. Two messages with the same known values but different
            // unrecognised data are unequal, and two null sets compare equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in each non-zero field, with an int hashing to its own value.
            // Skipping zeros keeps the hash consistent with Equals, which sees no difference
            // between unset and 0. Equal values in two fields cancel: BaseAttrType 5 and
            // BaseAttrValue 5 give 1 ^ 5 ^ 5 = 1, the same hash as an empty message, which Equals
            // still tells apart.
            int hash = 1;
            if (BaseAttrType != 0) hash ^= BaseAttrType.GetHashCode();
            if (BaseAttrValue != 0) hash ^= BaseAttrValue.GetHashCode();
            if (RandAttr1Type != 0) hash ^= RandAttr1Type.GetHashCode();
            if (RandAttr1Value != 0) hash ^= RandAttr1Value.GetHashCode();
            if (RandAttr2Type != 0) hash ^= RandAttr2Type.GetHashCode();
            if (RandAttr2Value != 0) hash ^= RandAttr2Value.GetHashCode();
            if (RandAttr3Type != 0) hash ^= RandAttr3Type.GetHashCode();
            if (RandAttr3Value != 0) hash ^= RandAttr3Value.GetHashCode();
            if (RandAttr4Type != 0) hash ^= RandAttr4Type.GetHashCode();
            if (RandAttr4Value != 0) hash ^= RandAttr4Value.GetHashCode();
            if (RandAttr5Type != 0) hash ^= RandAttr5Type.GetHashCode();
            if (RandAttr5Value != 0) hash ^= RandAttr5Value.GetHashCode();
            if (RandAttr6Type != 0) hash ^= RandAttr6Type.GetHashCode();
            if (RandAttr6Value != 0) hash ^= RandAttr6Value.GetHashCode();
            if (Level != 0) hash ^= Level.GetHashCode();
            // Unknown fields add to the hash only when some were read or merged in.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // JSON rendering of the fields for logs and inspection. It is separate from the binary
            // form written below.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands this message to the stream, which calls back into InternalWriteTo below
            // through IBufferMessage.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each tag is the field number shifted left by 3 with wire type 0 (varint) in the low
            // three bits: field 1 gives 8, field 2 gives 16, and so on up to field 15 giving 120.
            // A field equal to 0 is left out, and a reader treats a missing field as 0, so no
            // value is lost.
            if (BaseAttrType != 0) {
                output.WriteRawTag(8);
                // A negative int32 is sign-extended to 64 bits and takes ten varint bytes. For
                // example, BaseAttrType -1 costs 11 bytes with its tag, while 5 costs 2.
                output.WriteInt32(BaseAttrType);
            }
            if (BaseAttrValue != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(BaseAttrValue);
            }
            if (RandAttr1Type != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(RandAttr1Type);
            }
            if (RandAttr1Value != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(RandAttr1Value);
            }
            if (RandAttr2Type != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(RandAttr2Type);
            }
            if (RandAttr2Value != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(RandAttr2Value);
            }
            if (RandAttr3Type != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(RandAttr3Type);
            }
            if (RandAttr3Value != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(RandAttr3Value);
            }
            if (RandAttr4Type != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(RandAttr4Type);
            }
            if (RandAttr4Value != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(RandAttr4Value);
            }
            if (RandAttr5Type != 0) {
                output.WriteRawTag(88);
                output.WriteInt32(RandAttr5Type);
            }
            if (RandAttr5Value != 0) {
                output.WriteRawTag(96);
                output.WriteInt32(RandAttr5Value);
            }
            if (RandAttr6Type != 0) {
                output.WriteRawTag(104);
                output.WriteInt32(RandAttr6Type);
            }
            if (RandAttr6Value != 0) {
                output.WriteRawTag(112);
                output.WriteInt32(RandAttr6Value);
            }
            if (Level != 0) {
                output.WriteRawTag(120);
                output.WriteInt32(Level);
            }
            // Unknown fields are written last, after the known ones in field-number order, so a
            // re-serialised message still carries data this type could not interpret.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Must match InternalWriteTo byte for byte, because ComputeMessageSize uses this value
            // as the length prefix when the message is nested, as Proto_PetEquipInfo does. Each
            // non-zero field costs 1 tag byte plus its varint: 5 costs 1+1 = 2, 300 costs 1+2 = 3,
            // and -1 costs 1+10 = 11. A message with only those three values set has size 16.
            int size = 0;
            if (BaseAttrType != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(BaseAttrType);
            }
            if (BaseAttrValue != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(BaseAttrValue);
            }
            if (RandAttr1Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr1Type);
            }
            if (RandAttr1Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr1Value);
            }
            if (RandAttr2Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr2Type);
            }
            if (RandAttr2Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr2Value);
            }
            if (RandAttr3Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr3Type);
            }
            if (RandAttr3Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr3Value);
            }
            if (RandAttr4Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr4Type);
            }
            if (RandAttr4Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr4Value);
            }
            if (RandAttr5Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr5Type);
            }
            if (RandAttr5Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr5Value);
            }
            if (RandAttr6Type != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr6Type);
            }
            if (RandAttr6Value != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandAttr6Value);
            }
            if (Level != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
            }
            // Adds the encoded size of the unknown fields exactly as InternalWriteTo emits them.
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Proto_PetEquipAttr other) {
            // A null source is a no-op rather than an error.
            if (other == null) {
                return;
            }
            // Only non-zero fields of other overwrite this one, so a merge can never reset a field
            // to 0. Merging Level 0 into Level 7 keeps 7, and merging Level 3 into it gives 3.
            if (other.BaseAttrType != 0) {
                BaseAttrType = other.BaseAttrType;
            }
            if (other.BaseAttrValue != 0) {
                BaseAttrValue = other.BaseAttrValue;
            }
            if (other.RandAttr1Type != 0) {
                RandAttr1Type = other.RandAttr1Type;
            }
            if (other.RandAttr1Value != 0) {
                RandAttr1Value = other.RandAttr1Value;
            }
            if (other.RandAttr2Type != 0) {
                RandAttr2Type = other.RandAttr2Type;
            }
            if (other.RandAttr2Value != 0) {
                RandAttr2Value = other.RandAttr2Value;
            }
            if (other.RandAttr3Type != 0) {
                RandAttr3Type = other.RandAttr3Type;
            }
            if (other.RandAttr3Value != 0) {
                RandAttr3Value = other.RandAttr3Value;
            }
            if (other.RandAttr4Type != 0) {
                RandAttr4Type = other.RandAttr4Type;
            }
            if (other.RandAttr4Value != 0) {
                RandAttr4Value = other.RandAttr4Value;
            }
            if (other.RandAttr5Type != 0) {
                RandAttr5Type = other.RandAttr5Type;
            }
            if (other.RandAttr5Value != 0) {
                RandAttr5Value = other.RandAttr5Value;
            }
            if (other.RandAttr6Type != 0) {
                RandAttr6Type = other.RandAttr6Type;
            }
            if (other.RandAttr6Value != 0) {
                RandAttr6Value = other.RandAttr6Value;
            }
            if (other.Level != 0) {
                Level = other.Level;
            }
            // The other message's unknown fields are added to this one's. A set is created here if
            // this message had none.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Reads into this instance rather than a new one, so any field the input does not
            // carry keeps its current value. Parser starts from a fresh instance for a plain
            // parse.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, or at the end of the current
            // length-limited sub-message when this type is nested, and that ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                // Wire type 4 in the low three bits marks the end of a group. Returning here
                // leaves that tag for an enclosing reader instead of treating it as a field.
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch(tag) {
                    default:
                        // Any unrecognised tag goes here, including a known field number sent with
                        // another wire type. For example, field 1 as length-delimited arrives as
                        // tag 10 and is stored in _unknownFields rather than read into
                        // BaseAttrType.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // If a field appears more than once in the input, each read overwrites the
                        // last, so the final occurrence wins.
                        BaseAttrType = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        BaseAttrValue = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        RandAttr1Type = input.ReadInt32();
                        break;
                    }
                    case 32: {
                        RandAttr1Value = input.ReadInt32();
                        break;
                    }
                    case 40: {
                        RandAttr2Type = input.ReadInt32();
                        break;
                    }
                    case 48: {
                        RandAttr2Value = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        RandAttr3Type = input.ReadInt32();
                        break;
                    }
                    case 64: {
                        RandAttr3Value = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        RandAttr4Type = input.ReadInt32();
                        break;
                    }
                    case 80: {
                        RandAttr4Value = input.ReadInt32();
                        break;
                    }
                    case 88: {
                        RandAttr5Type = input.ReadInt32();
                        break;
                    }
                    case 96: {
                        RandAttr5Value = input.ReadInt32();
                        break;
                    }
                    case 104: {
                        RandAttr6Type = input.ReadInt32();
                        break;
                    }
                    case 112: {
                        RandAttr6Value = input.ReadInt32();
                        break;
                    }
                    // Tag 120 is field 15 with wire type 0 and matches the write path. A
                    // renumbered field has to change here, in InternalWriteTo and in CalculateSize
                    // together.
                    case 120: {
                        Level = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
