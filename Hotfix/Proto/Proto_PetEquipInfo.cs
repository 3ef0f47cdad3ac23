/*
 * Pairs an int Id with an optional nested Proto_PetEquipAttr and carries both over the protobuf
 * binary format. Attr is a reference that is null when absent. A null Attr is never written, is
 * skipped in the hash and is compared through object.Equals, while a present Attr is written as a
 * length-prefixed sub-message under tag 18. Copying clones Attr deeply, but both MergeFrom methods
 * fold incoming data into an existing Attr field by field instead of replacing it.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Proto
{
    public sealed class Proto_PetEquipInfo : pb::IMessage<Proto_PetEquipInfo>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared static parser whose factory gives each parse a fresh instance with Id 0 and a
        /// null Attr.
        /// </summary>
        private static readonly pb::MessageParser<Proto_PetEquipInfo> _parser = new pb::MessageParser<Proto_PetEquipInfo>(() => new Proto_PetEquipInfo());
        /// <summary>
        /// Holds fields with tags this type does not recognise, kept through copy, compare, hash,
        /// merge and write as in Proto_PetEquipAttr.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_PetEquipInfo> Parser { get { return _parser; } }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 1 must match this message's position in the schema, just after
            // Proto_PetEquipAttr at 0.
            get { return global::Proto.GameReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipInfo() {
        }

        /// <summary>
        /// Unlike Id, Attr is cloned rather than copied by reference, so the copy and the source
        /// never share a nested object. A null Attr stays null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipInfo(Proto_PetEquipInfo other) : this() {
            id_ = other.id_;
            attr_ = other.attr_ != null ? other.attr_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_PetEquipInfo Clone() {
            return new Proto_PetEquipInfo(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Field 1 with varint tag 8. A value of 0 is never written and reads back as 0.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        /// <summary>Field number for the "attr" field.</summary>
        public const int AttrFieldNumber = 2;
        /// <summary>
        /// Null means the message has no Attr. The setter stores the given reference as is, so the
        /// caller and this message share one object, and null is accepted.
        /// </summary>
        private global::Proto.Proto_PetEquipAttr attr_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Proto.Proto_PetEquipAttr Attr {
            get { return attr_; }
            set {
                attr_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as Proto_PetEquipInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_PetEquipInfo other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Id != other.Id) return false;
            // object.Equals treats two null Attrs as equal and one null as unequal, and otherwise
            // uses Proto_PetEquipAttr.Equals, which compares every field. A null Attr and an
            // all-zero Attr are therefore unequal.
            if (!object.Equals(Attr, other.Attr)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Id != 0) hash ^= Id.GetHashCode();
            // A present Attr adds its own field-based hash, so an all-zero Attr XORs in 1 and
            // hashes differently from a null one.
            if (attr_ != null) hash ^= Attr.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (attr_ != null) {
                // Tag 18 is field 2 with wire type 2 (length-delimited). WriteMessage writes
                // Attr's size as a varint before its bytes, so a present but all-zero Attr still
                // goes out as the two bytes 18 and 0.
                output.WriteRawTag(18);
                output.WriteMessage(Attr);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (attr_ != null) {
                // ComputeMessageSize is the length prefix plus Attr's CalculateSize. An Attr with
                // only Level 3 has inner size 2, which gives 1 + 2 = 3, and the tag byte makes 4.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Attr);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Proto_PetEquipInfo other) {
            if (other == null) {
                return;
            }
            if (other.Id != 0) {
                Id = other.Id;
            }
            // A present Attr in other is merged into this one, and an empty one is created first
            // if needed. Non-zero values already here survive wherever other's Attr holds 0.
            if (other.attr_ != null) {
                if (attr_ == null) {
                    Attr = new global::Proto.Proto_PetEquipAttr();
                }
                Attr.MergeFrom(other.Attr);
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        Id = input.ReadInt32();
                        break;
                    }
                    case 18: {
                        // A second Attr in the input is merged into the first, just as MergeFrom
                        // does, instead of replacing it. Creating it first means the nested reader
                        // always has a target.
                        if (attr_ == null) {
                            Attr = new global::Proto.Proto_PetEquipAttr();
                        }
                        input.ReadMessage(Attr);
                        break;
                    }
                }
            }
        }
    }
}
