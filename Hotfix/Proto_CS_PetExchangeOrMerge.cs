/*
 * Holds one message of four fields and converts it to and from the protobuf wire format: string
 * Type (1), int Id (2), repeated int Cost (3) and string KUid (99). Writing runs WriteTo →
 * WriteRawMessage → InternalWriteTo. Reading runs Parser or MergeFrom(CodedInputStream) →
 * ReadRawMessage → InternalMergeFrom, which loops over tags until the input ends. Fields still at
 * their default (empty string, zero, empty list) are neither written nor counted, so CalculateSize
 * must stay in step with InternalWriteTo. Tags the parser does not recognise are kept in
 * _unknownFields, written back out and compared in Equals.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_CS_PetExchangeOrMerge : pb::IMessage<Proto_CS_PetExchangeOrMerge>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers; its lambda builds a fresh, empty message for each parse,
  /// and the input is then merged into it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_PetExchangeOrMerge> _parser = new pb::MessageParser<Proto_CS_PetExchangeOrMerge>(() => new Proto_CS_PetExchangeOrMerge());
  /// <summary>
  /// Stays null until an unrecognised tag is parsed or merged in, so a message built in code
  /// carries none.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_PetExchangeOrMerge> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The index must match this message's position among the message types of
    // GameReflection.Descriptor; reflection and ToString find field names through it.
    get { return global::GameReflection.Descriptor.MessageTypes[12]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_PetExchangeOrMerge() {
    // Calls a partial hook; if no part of this partial class implements OnConstruction, the
    // language removes the call.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_PetExchangeOrMerge(Proto_CS_PetExchangeOrMerge other) : this() {
    // Strings are immutable, so sharing them is enough. cost_ is cloned so that adding to the
    // copy's Cost list leaves the source untouched, and unknown fields are cloned for the same
    // reason.
    type_ = other.type_;
    id_ = other.id_;
    cost_ = other.cost_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_PetExchangeOrMerge Clone() {
    return new Proto_CS_PetExchangeOrMerge(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, never null, because the setter rejects null through CheckNotNull.
  /// An empty Type counts as unset and is left out of the output.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  /// <summary>
  /// Zero is the default and is not written, so a receiver cannot tell an Id of 0 from a missing
  /// one.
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

  /// <summary>Field number for the "cost" field.</summary>
  public const int CostFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 shifted left three bits (24) plus wire type 2. Cost is therefore written
  /// packed: one tag, a length, then the values as varints.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_cost_codec
      = pb::FieldCodec.ForInt32(26);
  /// <summary>
  /// It is readonly and exposed through a getter only, so callers change Cost by adding to or
  /// clearing this list, never by replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<int> cost_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<int> Cost {
    get { return cost_; }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast turns an object of any other type into null, which the typed Equals answers with
    // false.
    return Equals(other as Proto_CS_PetExchangeOrMerge);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_PetExchangeOrMerge other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Cost must hold the same values in the same order, and differing unknown fields also make two
    // messages unequal.
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if(!cost_.Equals(other.cost_)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in each non-default field, so fields at their default leave the hash
    // unchanged, which matches Equals. Example: with only Id = 5 set, the result is 1 ^ 5 = 4,
    // XORed with the empty Cost list's hash.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    hash ^= cost_.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
    // Hands off to WriteRawMessage, which ends up in InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Type.Length != 0) {
      // 10 is field 1 shifted left three bits (8) plus wire type 2, the length-prefixed string
      // form.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Id != 0) {
      // 16 is field 2 shifted (16) plus wire type 0, a varint.
      output.WriteRawTag(16);
      output.WriteInt32(Id);
    }
    // Writes nothing for an empty list; otherwise it writes one packed record under tag 26.
    cost_.WriteTo(ref output, _repeated_cost_codec);
    if (KUid.Length != 0) {
      // Field 99 gives tag 99 × 8 + 2 = 794, which takes two varint bytes. The low seven bits are
      // 26, and adding the continuation bit 128 gives 154; the remaining bits are 794 / 128 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must give exactly the byte count InternalWriteTo produces: one tag byte each for fields 1
    // and 2, and two for field 99. Example: Id = 5 alone gives 1 + 1 = 2 bytes.
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    size += cost_.CalculateSize(_repeated_cost_codec);
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_PetExchangeOrMerge other) {
    // Merging null changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset Type, Id or KUid to empty or
    // zero.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    // Cost is appended, not replaced: [1, 2] merged with [3] gives [1, 2, 3].
    cost_.Add(other.cost_);
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Fields already set are overwritten or appended to, not cleared first.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is stored rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 16: {
          Id = input.ReadInt32();
          break;
        }
        // Accepts Cost both packed (26) and as single varints (24, field 3 shifted plus wire type
        // 0). AddEntriesFrom reads either form.
        case 26:
        case 24: {
          cost_.AddEntriesFrom(ref input, _repeated_cost_codec);
          break;
        }
        // 794 is the KUid tag, the same value that is written as the bytes 154, 6.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
