/*
 * Defines three protobuf message classes for game data. The first is an item record with a string
 * code and two int-keyed maps. The second is a pet record made only of six int-keyed maps. The
 * third is a small record holding an unsigned time and a signed level. Each class works the same
 * way: callers parse bytes through the static Parser, which fills a fresh instance via
 * InternalMergeFrom, and write bytes through WriteTo, which routes into InternalWriteTo.
 * CalculateSize must predict exactly the bytes InternalWriteTo emits, and tags a class does not
 * recognise are kept in an unknown-field set so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Item message with field 1 as a string, field 2 as an int-to-int map and field 3 as an
/// int-to-string map; all three start empty rather than null, so readers need no null checks.
/// </summary>
public sealed class PbItemData : pb::IMessage<PbItemData>
    , pb::IBufferMessage
{
  /// <summary>
  /// Holds tags from parsed input that match no case in InternalMergeFrom; it stays null until the
  /// first such tag, which is why every use either checks for null or goes through the static
  /// UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PbItemData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 is this message's position in the message list of the GameReflection file
    // descriptor; reflection and JSON formatting rely on it pointing at the matching type.
    get { return global::GameReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// The factory hands each parse a new empty instance, so parsed data never mixes with an existing
  /// object; MergeFrom is the way to add input into one that already exists.
  /// </summary>
  private static readonly pb::MessageParser<PbItemData> _parser = new pb::MessageParser<PbItemData>(() => new PbItemData());
  /// <summary>
  /// Each map entry is encoded as a small nested message: key as field 1 varint (tag 8 =
  /// 1&lt;&lt;3|0), value as field 2 varint (tag 16 = 2&lt;&lt;3|0). The last argument, 18, is the
  /// outer tag (field 2, length-delimited, 2&lt;&lt;3|2) and must equal the matching case in
  /// InternalMergeFrom.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_intData_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
  /// <summary>
  /// Same entry layout, but the value is a string, so its inner tag is 18 (field 2, wire type 2);
  /// the entries sit under outer tag 26, which is field 3 with wire type 2.
  /// </summary>
  private static readonly pbc::MapField<int, string>.Codec _map_intString_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 26);
  /// <summary>
  /// Proto3 default: an empty string counts as not set and is never written, so "" and an absent
  /// field read back the same.
  /// </summary>
  private string itemUniquecode_ = "";
  private readonly pbc::MapField<int, int> intData_ = new pbc::MapField<int, int>();
  private readonly pbc::MapField<int, string> intString_ = new pbc::MapField<int, string>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbItemData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbItemData(PbItemData other) : this() {
    itemUniquecode_ = other.itemUniquecode_;
    // The copy gets its own map, so editing the clone's IntData does not affect the source; keys
    // and values are ints and immutable strings, so nothing deeper needs copying.
    intData_ = other.intData_.Clone();
    intString_ = other.intString_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbItemData Clone() {
    return new PbItemData(this);
  }

  /// <summary>Field number for the "itemUniquecode" field.</summary>
  public const int ItemUniquecodeFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ItemUniquecode {
    get { return itemUniquecode_; }
    set {
      // Null is rejected with an ArgumentNullException; assign "" to clear the code instead.
      itemUniquecode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IntData" field.</summary>
  public const int IntDataFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> IntData {
    // Get-only: callers change the map in place rather than replacing it, which keeps the field
    // readonly and never null.
    get { return intData_; }
  }

  /// <summary>Field number for the "IntString" field.</summary>
  public const int IntStringFieldNumber = 3;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, string> IntString {
    get { return intString_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PbItemData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PbItemData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // C# string inequality compares content ordinally, so codes differing only in letter case are
    // unequal.
    if (ItemUniquecode != other.ItemUniquecode) return false;
    // Map equality compares entries rather than references, so two separately built maps holding
    // the same pairs count as equal.
    if (!IntData.Equals(other.IntData)) return false;
    if (!IntString.Equals(other.IntString)) return false;
    // Static object.Equals treats two null sets as equal and a null set as different from a
    // non-null one.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An empty code adds nothing to the hash, matching the rule that an empty string is the unset
    // value.
    if (ItemUniquecode.Length != 0) hash ^= ItemUniquecode.GetHashCode();
    hash ^= IntData.GetHashCode();
    hash ^= IntString.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text through the library's diagnostic formatter; meant for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage reaches InternalWriteTo below through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ItemUniquecode.Length != 0) {
      // Tag 10 is field 1 << 3 | wire type 2; WriteString then writes the UTF-8 byte count
      // followed by the bytes.
      output.WriteRawTag(10);
      output.WriteString(ItemUniquecode);
    }
    // Every map entry is written with its own outer tag, and an empty map writes nothing; fields
    // go out in field-number order with unknown fields last.
    intData_.WriteTo(ref output, _map_intData_codec);
    intString_.WriteTo(ref output, _map_intString_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ItemUniquecode.Length != 0) {
      // One byte for tag 10 plus the length prefix and UTF-8 bytes; for "ab" that is 1 + (1 + 2) =
      // 4 bytes, and non-ASCII characters take more than one byte each.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemUniquecode);
    }
    // These sizes must stay in step with InternalWriteTo; if they drift, length prefixes written
    // for this message inside another message come out wrong.
    size += intData_.CalculateSize(_map_intData_codec);
    size += intString_.CalculateSize(_map_intString_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PbItemData other) {
    if (other == null) {
      return;
    }
    // Proto3 merge rule: a non-empty code in other replaces this one, an empty one leaves it
    // unchanged, so a merge can never clear the code.
    if (other.ItemUniquecode.Length != 0) {
      ItemUniquecode = other.ItemUniquecode;
    }
    // Entries from other are added into this map; keys present only here are kept.
    intData_.Add(other.intData_);
    intString_.Add(other.intString_);
    // Unknown fields from both sides are combined into this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input or the end of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag are the wire type, and 4 marks the end of a group; this message
    // opens no group, so parsing stops and hands control back to the caller.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Tags with no case here are stored, not dropped. This includes a known field number
          // with an unexpected wire type. They are written back out after the known fields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated tag 10 overwrites the earlier value, so the last occurrence wins.
          ItemUniquecode = input.ReadString();
          break;
        }
        case 18: {
          // Each tag 18 occurrence carries one entry, and entries build up across occurrences.
          intData_.AddEntriesFrom(ref input, _map_intData_codec);
          break;
        }
        case 26: {
          intString_.AddEntriesFrom(ref input, _map_intString_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Pet message made of six independent maps at fields 1 to 6. It has no scalar fields, so its size,
/// hash and equality depend only on map contents and unknown fields.
/// </summary>
public sealed class PbPetData : pb::IMessage<PbPetData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PbPetData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 is this message's position in the GameReflection descriptor's message list.
    get { return global::GameReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private static readonly pb::MessageParser<PbPetData> _parser = new pb::MessageParser<PbPetData>(() => new PbPetData());
  /// <summary>
  /// Here IntData is field 1, so its outer tag is 10 (1&lt;&lt;3|2); the codecs below step by 8 per
  /// field number: 18, 26, 34, 42 and 50 for fields 2 through 6.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_intData_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);
  private static readonly pbc::MapField<int, int>.Codec _map_petIntData_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
  private static readonly pbc::MapField<int, int>.Codec _map_petSkillData_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 26);
  /// <summary>
  /// The two int-to-string maps, at fields 4 and 5, use a string value codec with inner tag 18; the
  /// key still uses inner tag 8.
  /// </summary>
  private static readonly pbc::MapField<int, string>.Codec _map_charCharData_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 34);
  private static readonly pbc::MapField<int, string>.Codec _map_petCharData_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 42);
  private static readonly pbc::MapField<int, int>.Codec _map_charFlgData_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 50);
  private readonly pbc::MapField<int, int> intData_ = new pbc::MapField<int, int>();
  private readonly pbc::MapField<int, int> petIntData_ = new pbc::MapField<int, int>();
  private readonly pbc::MapField<int, int> petSkillData_ = new pbc::MapField<int, int>();
  private readonly pbc::MapField<int, string> charCharData_ = new pbc::MapField<int, string>();
  private readonly pbc::MapField<int, string> petCharData_ = new pbc::MapField<int, string>();
  private readonly pbc::MapField<int, int> charFlgData_ = new pbc::MapField<int, int>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbPetData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbPetData(PbPetData other) : this() {
    // Each map is cloned separately, so the copy shares no map instance with the source.
    intData_ = other.intData_.Clone();
    petIntData_ = other.petIntData_.Clone();
    petSkillData_ = other.petSkillData_.Clone();
    charCharData_ = other.charCharData_.Clone();
    petCharData_ = other.petCharData_.Clone();
    charFlgData_ = other.charFlgData_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PbPetData Clone() {
    return new PbPetData(this);
  }

  /// <summary>Field number for the "IntData" field.</summary>
  public const int IntDataFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> IntData {
    get { return intData_; }
  }

  /// <summary>Field number for the "PetIntData" field.</summary>
  public const int PetIntDataFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> PetIntData {
    get { return petIntData_; }
  }

  /// <summary>Field number for the "PetSkillData" field.</summary>
  public const int PetSkillDataFieldNumber = 3;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> PetSkillData {
    get { return petSkillData_; }
  }

  /// <summary>Field number for the "CharCharData" field.</summary>
  public const int CharCharDataFieldNumber = 4;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, string> CharCharData {
    get { return charCharData_; }
  }

  /// <summary>Field number for the "PetCharData" field.</summary>
  public const int PetCharDataFieldNumber = 5;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, string> PetCharData {
    get { return petCharData_; }
  }

  /// <summary>Field number for the "CharFlgData" field.</summary>
  public const int CharFlgDataFieldNumber = 6;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> CharFlgData {
    get { return charFlgData_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PbPetData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PbPetData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Comparison stops at the first map whose entries differ, checking them in field order before
    // the unknown fields.
    if (!IntData.Equals(other.IntData)) return false;
    if (!PetIntData.Equals(other.PetIntData)) return false;
    if (!PetSkillData.Equals(other.PetSkillData)) return false;
    if (!CharCharData.Equals(other.CharCharData)) return false;
    if (!PetCharData.Equals(other.PetCharData)) return false;
    if (!CharFlgData.Equals(other.CharFlgData)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Map hashes are combined with XOR. A hash match only means the two may be equal; Equals is
    // the exact test.
    hash ^= IntData.GetHashCode();
    hash ^= PetIntData.GetHashCode();
    hash ^= PetSkillData.GetHashCode();
    hash ^= CharCharData.GetHashCode();
    hash ^= PetCharData.GetHashCode();
    hash ^= CharFlgData.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Empty maps emit nothing, so a message with all maps empty and no unknown fields serialises
    // to zero bytes.
    intData_.WriteTo(ref output, _map_intData_codec);
    petIntData_.WriteTo(ref output, _map_petIntData_codec);
    petSkillData_.WriteTo(ref output, _map_petSkillData_codec);
    charCharData_.WriteTo(ref output, _map_charCharData_codec);
    petCharData_.WriteTo(ref output, _map_petCharData_codec);
    charFlgData_.WriteTo(ref output, _map_charFlgData_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Mirrors InternalWriteTo map by map with the same codecs; each entry's size includes its
    // outer tag, length prefix, key and value.
    int size = 0;
    size += intData_.CalculateSize(_map_intData_codec);
    size += petIntData_.CalculateSize(_map_petIntData_codec);
    size += petSkillData_.CalculateSize(_map_petSkillData_codec);
    size += charCharData_.CalculateSize(_map_charCharData_codec);
    size += petCharData_.CalculateSize(_map_petCharData_codec);
    size += charFlgData_.CalculateSize(_map_charFlgData_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PbPetData other) {
    if (other == null) {
      return;
    }
    // Each map gains other's entries; merging an empty message changes nothing.
    intData_.Add(other.intData_);
    petIntData_.Add(other.petIntData_);
    petSkillData_.Add(other.petSkillData_);
    charCharData_.Add(other.charCharData_);
    petCharData_.Add(other.petCharData_);
    charFlgData_.Add(other.charFlgData_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    // Same end-group rule as the item message: wire type 4 stops parsing here.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each case value equals the outer tag given to the matching codec; a codec whose tag
          // disagrees with its case would send entries into the unknown-field set.
          intData_.AddEntriesFrom(ref input, _map_intData_codec);
          break;
        }
        case 18: {
          petIntData_.AddEntriesFrom(ref input, _map_petIntData_codec);
          break;
        }
        case 26: {
          petSkillData_.AddEntriesFrom(ref input, _map_petSkillData_codec);
          break;
        }
        case 34: {
          charCharData_.AddEntriesFrom(ref input, _map_charCharData_codec);
          break;
        }
        case 42: {
          petCharData_.AddEntriesFrom(ref input, _map_petCharData_codec);
          break;
        }
        case 50: {
          // Field 6, tag 50 = 6<<3|2; entries from repeated occurrences accumulate.
          charFlgData_.AddEntriesFrom(ref input, _map_charFlgData_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with two varint scalars: LastTime as an unsigned field 1 and Level as a signed field 2.
/// </summary>
public sealed class ChangeSceneSkinData : pb::IMessage<ChangeSceneSkinData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChangeSceneSkinData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 is this message's position in the GameReflection descriptor's message list.
    get { return global::GameReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private static readonly pb::MessageParser<ChangeSceneSkinData> _parser = new pb::MessageParser<ChangeSceneSkinData>(() => new ChangeSceneSkinData());
  /// <summary>
  /// Both fields default to 0, which also means not set, so a zero is never written and reads back
  /// as absent.
  /// </summary>
  private uint lastTime_;
  private int level_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSceneSkinData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSceneSkinData(ChangeSceneSkinData other) : this() {
    lastTime_ = other.lastTime_;
    level_ = other.level_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSceneSkinData Clone() {
    return new ChangeSceneSkinData(this);
  }

  /// <summary>Field number for the "lastTime" field.</summary>
  public const int LastTimeFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint LastTime {
    get { return lastTime_; }
    set {
      // Any value is accepted; no range check applies.
      lastTime_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ChangeSceneSkinData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChangeSceneSkinData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (LastTime != other.LastTime) return false;
    if (Level != other.Level) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero values add nothing to the hash, consistent with zero being the unset value.
    if (LastTime != 0) hash ^= LastTime.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (LastTime != 0) {
      // Tag 8 is field 1 with wire type 0 (varint).
      output.WriteRawTag(8);
      output.WriteUInt32(LastTime);
    }
    if (Level != 0) {
      // Tag 16 is field 2 with wire type 0; WriteInt32 sign-extends negative values, so each
      // negative level takes ten bytes.
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (LastTime != 0) {
      // One tag byte plus the varint; for example LastTime 300 needs two varint bytes, giving 3
      // bytes in total.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastTime);
    }
    if (Level != 0) {
      // For example Level 5 gives 1 + 1 = 2 bytes, while Level -1 gives 1 + 10 = 11 bytes because
      // of sign extension.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChangeSceneSkinData other) {
    if (other == null) {
      return;
    }
    // A zero in other cannot overwrite a non-zero value here; merging only moves non-default
    // scalars.
    if (other.LastTime != 0) {
      LastTime = other.LastTime;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
          // A repeated tag 8 overwrites the earlier value, so the last occurrence wins.
          LastTime = input.ReadUInt32();
          break;
        }
        case 16: {
          // ReadInt32 reads the varint and keeps the low 32 bits, which restores negative values
          // written sign-extended.
          Level = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
