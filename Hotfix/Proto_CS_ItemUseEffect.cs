/*
 * Three protocol buffer message types built on Google.Protobuf. The first carries Type, Gird and
 * KUid. The second carries the same three fields plus List, a repeated int32. The third holds
 * Itemid, MinDurable and MaxDurable. Each message is written through WriteTo, which passes it to
 * the stream and reaches InternalWriteTo, and is parsed through Parser or
 * MergeFrom(CodedInputStream), which reach InternalMergeFrom. CalculateSize must count exactly the
 * bytes InternalWriteTo emits, because Google.Protobuf sizes output buffers and length prefixes
 * from it. Tags that a class does not handle are kept in _unknownFields and written back after the
 * known fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>CS_ItemUseEffect</summary>
public sealed class Proto_CS_ItemUseEffect : pb::IMessage<Proto_CS_ItemUseEffect>, pb::IBufferMessage {
  /// <summary>
  /// The factory builds a fresh empty message for each parse, so a result from Parser never carries
  /// values left over from an earlier parse.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_ItemUseEffect> _parser = new pb::MessageParser<Proto_CS_ItemUseEffect>(() => new Proto_CS_ItemUseEffect());
  /// <summary>
  /// Holds fields read under tags this class does not handle. It stays null until such a field
  /// arrives, and every method below treats null as having no unknown fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<Proto_CS_ItemUseEffect> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // 15 is this message's position among the message types of the generated file descriptor. It
    // must follow the order of messages there; the next two types use 16 and 17.
    get { return global::GameReflection.Descriptor.MessageTypes[15]; }
  }

  /// <summary>
  /// Lets code that holds only an IMessage reach the same static descriptor.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemUseEffect() {
  }

  /// <summary>
  /// Copies field by field. The strings can share references because .NET strings are immutable.
  /// The unknown-field set is cloned, so a later merge into one copy does not show in the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemUseEffect(Proto_CS_ItemUseEffect other) : this() {
    type_ = other.type_;
    gird_ = other.gird_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemUseEffect Clone() {
    return new Proto_CS_ItemUseEffect(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Defaults to the empty string, never null. The empty string also counts as unset, so it is not
  /// written, hashed or merged.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the Length checks further
      // down from ever meeting a null string.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "gird" field.</summary>
  public const int GirdFieldNumber = 2;
  /// <summary>
  /// Zero is the unset value: a Gird of 0 is not written and reads back as 0, so a receiver cannot
  /// tell 0 apart from absent.
  /// </summary>
  private int gird_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Gird {
    get { return gird_; }
    set {
      gird_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field number 99 is above 15, so its tag needs two varint bytes; InternalWriteTo and
  /// InternalMergeFrom show the exact bytes.
  /// </summary>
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
    // A null argument or one of another type becomes null through "as", so the comparison returns
    // false.
    return Equals(other as Proto_CS_ItemUseEffect);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_ItemUseEffect other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the fields in declaration order and stops at the first difference. String !=
    // compares by value, not by reference.
    if (Type != other.Type) return false;
    if (Gird != other.Gird) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields count too, so two messages whose known fields match but whose leftover tags
    // differ are not equal. object.Equals handles the case where either set is null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that are not at their default. A field set to "" or
    // 0 therefore hashes the same as one never set, just as Equals treats the two as equal.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Gird != 0) hash ^= Gird.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON for logs and debugging, not as wire data.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Takes the stream's buffer path, which ends in InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order, and only when not at their default. Each tag is
    // (field number << 3) | wire type, so Type, field 1 with length-delimited wire type 2, gets 8
    // + 2 = 10.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Gird != 0) {
      // Gird is field 2 with varint wire type 0, so its tag is 2 << 3 = 16.
      output.WriteRawTag(16);
      output.WriteInt32(Gird);
    }
    if (KUid.Length != 0) {
      // KUid's tag is 99 << 3 | 2 = 794, which takes two varint bytes: 794 & 127 = 26, plus the
      // continuation bit, gives 154, and 794 >> 7 gives 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Leftover tags from parsing are replayed after the known fields, so their position relative
    // to those fields may differ from the input.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type.Length != 0) {
      // One tag byte, then a length prefix and the UTF-8 bytes. For a Type of "ab" that is 1 + 1 +
      // 2 = 4 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Gird != 0) {
      // An int32 varint takes 1 to 5 bytes when the value is non-negative and 10 when it is
      // negative, because negatives are sign-extended to 64 bits. A Gird of -1 therefore costs 11
      // bytes with its tag.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gird);
    }
    if (KUid.Length != 0) {
      // The tag adds 2 here instead of 1 because KUid's tag 794 is written as the two bytes 154,
      // 6.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_ItemUseEffect other) {
    // Merging from null does nothing; it is not an error.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never clear a field back to "" or 0.
    // Clearing a field takes a direct assignment.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Gird != 0) {
      Gird = other.Gird;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both sides are combined, not replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Merges into this instance, so fields already set keep their values unless the input carries
    // them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
    // keeps its last value, because each case simply assigns.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed is kept as unknown, not dropped or rejected. This includes a known
          // field sent with an unexpected wire type: Gird sent length-delimited arrives as tag 18
          // and lands here.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 16: {
          Gird = input.ReadInt32();
          break;
        }
        // 794 is KUid's two-byte tag read back as one number, matching the 154, 6 written above.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Uses the same field numbers and tags as Proto_CS_ItemUseEffect for Type, Gird and KUid, and adds
/// List, a repeated int32 at field 3. Only the list changes how copying, merging, sizing and
/// parsing work here.
/// </summary>
public sealed class Proto_SC_ItemUseEffect : pb::IMessage<Proto_SC_ItemUseEffect>, pb::IBufferMessage {
  private static readonly pb::MessageParser<Proto_SC_ItemUseEffect> _parser = new pb::MessageParser<Proto_SC_ItemUseEffect>(() => new Proto_SC_ItemUseEffect());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<Proto_SC_ItemUseEffect> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ItemUseEffect() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ItemUseEffect(Proto_SC_ItemUseEffect other) : this() {
    type_ = other.type_;
    gird_ = other.gird_;
    // The list is cloned, so the copy and the source never share a RepeatedField. Its elements are
    // ints, so copying them completes the copy.
    list_ = other.list_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ItemUseEffect Clone() {
    return new Proto_SC_ItemUseEffect(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "gird" field.</summary>
  public const int GirdFieldNumber = 2;
  private int gird_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Gird {
    get { return gird_; }
    set {
      gird_ = value;
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 3;
  /// <summary>
  /// Built with tag 26, which is field 3 with wire type 2, so the list is written packed: one tag,
  /// one byte length, then the varints back to back.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_list_codec
      = pb::FieldCodec.ForInt32(26);
  /// <summary>
  /// Readonly and never null. The List property has no setter, so callers change its contents in
  /// place.
  /// </summary>
  private readonly pbc::RepeatedField<int> list_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<int> List {
    get { return list_; }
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
    return Equals(other as Proto_SC_ItemUseEffect);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_ItemUseEffect other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Gird != other.Gird) return false;
    // RepeatedField equality compares the count and then the elements in order, so [1, 2] and [2,
    // 1] differ.
    if(!list_.Equals(other.list_)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Gird != 0) hash ^= Gird.GetHashCode();
    // Mixed in even when the list is empty. Lists that are equal give equal hashes, so this stays
    // in step with Equals.
    hash ^= list_.GetHashCode();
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
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Gird != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Gird);
    }
    // Writes nothing for an empty list. Otherwise [1, 300] becomes tag 26, length 3, then the byte
    // for 1 and the two bytes for 300.
    list_.WriteTo(ref output, _repeated_list_codec);
    if (KUid.Length != 0) {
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
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Gird != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gird);
    }
    // Matches the packed form. For [1, 300] that is 1 tag byte + 1 length byte + 1 + 2 = 5 bytes,
    // and an empty list adds 0.
    size += list_.CalculateSize(_repeated_list_codec);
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
  public void MergeFrom(Proto_SC_ItemUseEffect other) {
    if (other == null) {
      return;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Gird != 0) {
      Gird = other.Gird;
    }
    // Lists are joined, not replaced: merging [3] into [1, 2] gives [1, 2, 3], and duplicates are
    // kept.
    list_.Add(other.list_);
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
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
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 16: {
          Gird = input.ReadInt32();
          break;
        }
        // Accepts both encodings of field 3: 26 for a packed run, and 24 (wire type 0) for one
        // value per tag. Either form parses to the same list, and each read appends to what is
        // already there.
        case 26:
        case 24: {
          list_.AddEntriesFrom(ref input, _repeated_list_codec);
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

/// <summary>
/// Holds three int32 fields numbered 1 to 3, all varints, with no strings or lists; zero is the
/// unset value for each.
/// </summary>
public sealed class Proto_OEquip : pb::IMessage<Proto_OEquip>, pb::IBufferMessage {
  private static readonly pb::MessageParser<Proto_OEquip> _parser = new pb::MessageParser<Proto_OEquip>(() => new Proto_OEquip());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<Proto_OEquip> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[17]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_OEquip() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_OEquip(Proto_OEquip other) : this() {
    // All three fields are value types, so plain assignment copies them fully; only the
    // unknown-field set needs cloning.
    itemid_ = other.itemid_;
    minDurable_ = other.minDurable_;
    maxDurable_ = other.maxDurable_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_OEquip Clone() {
    return new Proto_OEquip(this);
  }

  /// <summary>Field number for the "itemid" field.</summary>
  public const int ItemidFieldNumber = 1;
  private int itemid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Itemid {
    get { return itemid_; }
    set {
      itemid_ = value;
    }
  }

  /// <summary>Field number for the "minDurable" field.</summary>
  public const int MinDurableFieldNumber = 2;
  private int minDurable_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MinDurable {
    get { return minDurable_; }
    set {
      minDurable_ = value;
    }
  }

  /// <summary>Field number for the "maxDurable" field.</summary>
  public const int MaxDurableFieldNumber = 3;
  private int maxDurable_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MaxDurable {
    get { return maxDurable_; }
    set {
      maxDurable_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_OEquip);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_OEquip other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Itemid != other.Itemid) return false;
    if (MinDurable != other.MinDurable) return false;
    if (MaxDurable != other.MaxDurable) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Itemid != 0) hash ^= Itemid.GetHashCode();
    if (MinDurable != 0) hash ^= MinDurable.GetHashCode();
    if (MaxDurable != 0) hash ^= MaxDurable.GetHashCode();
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
    // Tags 8, 16 and 24 are fields 1, 2 and 3 with varint wire type 0. Each field is skipped when
    // it is zero.
    if (Itemid != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Itemid);
    }
    if (MinDurable != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(MinDurable);
    }
    if (MaxDurable != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(MaxDurable);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Itemid != 0) {
      // Each field costs a one-byte tag plus its varint: an Itemid of 150 takes 1 + 2 = 3 bytes,
      // while an Itemid of 0 takes none.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Itemid);
    }
    if (MinDurable != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinDurable);
    }
    if (MaxDurable != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxDurable);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_OEquip other) {
    if (other == null) {
      return;
    }
    // A zero in the source never overwrites, so a merge cannot reset Itemid, MinDurable or
    // MaxDurable to 0.
    if (other.Itemid != 0) {
      Itemid = other.Itemid;
    }
    if (other.MinDurable != 0) {
      MinDurable = other.MinDurable;
    }
    if (other.MaxDurable != 0) {
      MaxDurable = other.MaxDurable;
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
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // An Itemid sent with any wire type other than varint arrives under a different tag and
        // falls to the default branch.
        case 8: {
          Itemid = input.ReadInt32();
          break;
        }
        case 16: {
          MinDurable = input.ReadInt32();
          break;
        }
        case 24: {
          MaxDurable = input.ReadInt32();
          break;
        }
      }
    }
  }
}

#endregion
