/*
 * Defines two protobuf message types with an identical layout: a string at field 1, two int32
 * values at fields 2 and 3, and a string at field 99. Each type serializes through the buffer
 * path: WriteTo hands off to InternalWriteTo, MergeFrom(CodedInputStream) hands off to
 * InternalMergeFrom, and CalculateSize must predict exactly the bytes InternalWriteTo emits.
 * Fields left at their defaults (empty string or zero) are never written, never hashed and never
 * copied by MergeFrom. Fields with tags the code does not recognise are kept in _unknownFields and
 * written back after the known ones, so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Instances are mutable: setters replace field values in place, while Clone or the copy
/// constructor gives an independent instance.
/// </summary>
public sealed class Proto_CS_EquipTierUp : pb::IMessage<Proto_CS_EquipTierUp>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single parser is shared by the whole type; its factory builds an empty instance, which
  /// parsing then fills through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_EquipTierUp> _parser = new pb::MessageParser<Proto_CS_EquipTierUp>(() => new Proto_CS_EquipTierUp());
  /// <summary>
  /// Holds every field whose tag matches none of the four known ones. It stays null until the first
  /// such field is read or merged, which is why each use checks for null.
  /// </summary>
  pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<Proto_CS_EquipTierUp> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the message up by position 13 in GameReflection's descriptor list, so this index has
    // to match where the message sits in that list; reflection and JSON formatting depend on it.
    get { return global::GameReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_CS_EquipTierUp() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_CS_EquipTierUp(Proto_CS_EquipTierUp other) : this() {
    // Strings are immutable and the ints are values, so plain assignment already gives the copy
    // independent fields; only the mutable unknown-field set needs its own clone.
    type_ = other.type_;
    id_ = other.id_;
    grid_ = other.grid_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_CS_EquipTierUp Clone() {
    return new Proto_CS_EquipTierUp(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Defaults to the empty string rather than null, so the Length checks elsewhere never need a
  /// null guard.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // Rejects null with an ArgumentNullException, which keeps the non-null invariant that the
      // Length checks rely on; assign the empty string to clear the field.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  /// <summary>
  /// Zero is the default and is treated as unset: it is not written, hashed or merged.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "grid" field.</summary>
  public const int GridFieldNumber = 3;
  private int grid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Grid {
    get { return grid_; }
    set {
      grid_ = value;
    }
  }

  /// <summary>Field number for the "k_uid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field number 99 needs a two-byte tag on the wire, while fields 1 to 3 fit in one byte; see
  /// InternalWriteTo and CalculateSize.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as Proto_CS_EquipTierUp);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(Proto_CS_EquipTierUp other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if (Grid != other.Grid) return false;
    if (KUid != other.KUid) return false;
    // If neither message has unknown fields, both hold null here and compare equal; otherwise the
    // sets are compared with UnknownFieldSet's own Equals.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that differ from their default, so a message with
    // every field at its default hashes to 1.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Grid != 0) hash ^= Grid.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging, not for parsing back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Goes through the buffer writer, which calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 10 is field 1 shifted left by three, with wire type 2 (length-delimited); WriteString
    // then emits a varint length followed by the UTF-8 bytes.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Id != 0) {
      // Tag 16 is field 2 with wire type 0 (varint); negative values are sign-extended and take
      // ten bytes.
      output.WriteRawTag(16);
      output.WriteInt32(Id);
    }
    if (Grid != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Grid);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 gives tag 99 * 8 + 2 = 794. As a varint, that is 794 & 127 = 26
      // with the continuation bit set (154), then 794 >> 7 = 6, hence these two raw bytes.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unknown fields are appended after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must add up to exactly what InternalWriteTo writes, because the count is used for length
    // prefixes and buffer sizing; a field added to one method has to be added to the other. For
    // Type "ab", Id 300 and the rest at default: 1 + (1 + 2) = 4 bytes for the string plus 1 + 2 =
    // 3 for the varint 300, giving 7.
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Grid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Grid);
    }
    if (KUid.Length != 0) {
      // The 2 is the two-byte tag of field 99; ComputeStringSize already counts the length prefix.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_CS_EquipTierUp other) {
    // A null source does nothing rather than throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging can never reset a field back to empty or zero;
    // use the setter to clear a field.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Grid != 0) {
      Grid = other.Grid;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag hold its wire type, and 4 is the end-group type.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        // Any tag not matched below is stored as an unknown field instead of failing, and this
        // includes a known field number sent with an unexpected wire type, since its tag differs.
        default: {
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        }
        // If the same field appears again, it overwrites the earlier value, so the last occurrence
        // on the wire wins.
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 16: {
          Id = input.ReadInt32();
          break;
        }
        case 24: {
          Grid = input.ReadInt32();
          break;
        }
        // 794 is the whole tag of field 99, matching the two bytes written by InternalWriteTo.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Has the same four fields, tags and wire layout as Proto_CS_EquipTierUp, so bytes written by one
/// type parse into the other field for field; only the descriptor entry differs.
/// </summary>
public sealed class Proto_SC_EquipTierUp : pb::IMessage<Proto_SC_EquipTierUp>
    , pb::IBufferMessage
{
  /// <summary>
  /// A separate parser whose factory builds instances of this type.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_EquipTierUp> _parser = new pb::MessageParser<Proto_SC_EquipTierUp>(() => new Proto_SC_EquipTierUp());
  pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<Proto_SC_EquipTierUp> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 14 in the same descriptor list, directly after the other message at 13; both
    // indices must follow the list's order.
    get { return global::GameReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_EquipTierUp() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_EquipTierUp(Proto_SC_EquipTierUp other) : this() {
    type_ = other.type_;
    id_ = other.id_;
    grid_ = other.grid_;
    kUid_ = other.kUid_;
    // The unknown-field set is cloned so that later merges into the copy do not change the
    // source's set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_EquipTierUp Clone() {
    return new Proto_SC_EquipTierUp(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "grid" field.</summary>
  public const int GridFieldNumber = 3;
  private int grid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Grid {
    get { return grid_; }
    set {
      grid_ = value;
    }
  }

  /// <summary>Field number for the "k_uid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_EquipTierUp);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(Proto_SC_EquipTierUp other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if (Grid != other.Grid) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields count toward equality, so two messages with equal known fields but different
    // extra wire data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // XOR ignores order, so Id 5 with Grid 7 hashes the same as Id 7 with Grid 5; Equals still
    // tells them apart.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Grid != 0) hash ^= Grid.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in ascending field-number order: 1, 2, 3, then 99.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Id != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Id);
    }
    if (Grid != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Grid);
    }
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Grid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Grid);
    }
    if (KUid.Length != 0) {
      // A KUid of "x" costs 2 bytes for the tag, 1 for the length and 1 for the character, so 4 in
      // total.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_SC_EquipTierUp other) {
    if (other == null) {
      return;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // A non-zero source Id replaces any value this instance already holds, even a different
    // non-zero one.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Grid != 0) {
      Grid = other.Grid;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Keeps the set that UnknownFieldSet.MergeFrom returns, which has to be a new object when this
    // message had none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc 34.0")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reading goes on until the input or length limit runs out, so when this message shares a
    // stream with other data, the caller must bound it or the following bytes get merged in too.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default: {
          // Keeping unknown data here is what lets InternalWriteTo write it out again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        }
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 16: {
          Id = input.ReadInt32();
          break;
        }
        case 24: {
          Grid = input.ReadInt32();
          break;
        }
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
