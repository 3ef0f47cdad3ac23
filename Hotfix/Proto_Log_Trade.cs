/*
 * Defines a protobuf message with 25 scalar fields, numbered 1 to 25: one unsigned 64-bit value,
 * eight strings and sixteen 32-bit integers. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hand the buffer to InternalMergeFrom to read it tag by tag.
 * Writing goes through WriteTo into InternalWriteTo, and CalculateSize must predict exactly the
 * bytes that method emits. A field holding zero or an empty string counts as unset in every
 * method: it is not written, not hashed, and not copied by MergeFrom. Tags the parser does not
 * recognise are kept in _unknownFields and written back after the known fields.
 */
using pb = global::Google.Protobuf;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
/// <summary>
/// Implements IMessage for the stream-based API and IBufferMessage so the library can call the
/// context-based InternalWriteTo and InternalMergeFrom paths below.
/// </summary>
public sealed class Proto_Log_Trade : pb::IMessage<Proto_Log_Trade>, pb::IBufferMessage {
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in, so every use either checks for
    /// null or goes through the static UnknownFieldSet helpers, which accept a null set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_Log_Trade> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Index 5 picks a message from the order in which GameReflection lists its message types. If
      // that order changes, this returns another message's descriptor, and reflection and JSON
      // output would use the wrong field names.
      get { return global::GameReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_Log_Trade() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_Log_Trade(Proto_Log_Trade other) : this() {
      // Copies every known field directly, bypassing the setters. The strings are immutable, so
      // sharing their references between the two instances is harmless.
      sort_ = other.sort_;
      opt_ = other.opt_;
      name_ = other.name_;
      cdkey_ = other.cdkey_;
      aboutname_ = other.aboutname_;
      aboutcdkey_ = other.aboutcdkey_;
      whattype_ = other.whattype_;
      shopname_ = other.shopname_;
      uuid_ = other.uuid_;
      id_ = other.id_;
      count_ = other.count_;
      level_ = other.level_;
      maxhp_ = other.maxhp_;
      ack_ = other.ack_;
      def_ = other.def_;
      aglie_ = other.aglie_;
      magicpower_ = other.magicpower_;
      vital_ = other.vital_;
      str_ = other.str_;
      tough_ = other.tough_;
      quick_ = other.quick_;
      magic_ = other.magic_;
      allocpoint_ = other.allocpoint_;
      petallocpoint_ = other.petallocpoint_;
      date_ = other.date_;
      // The unknown-field set is cloned rather than shared, so merging more unknown data into the
      // copy later leaves the original unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_Log_Trade Clone() {
      // Because every known field is a value type or an immutable string, the copy constructor
      // already produces a fully independent message.
      return new Proto_Log_Trade(this);
    }

    /// <summary>Field number for the "sort" field.</summary>
    public const int SortFieldNumber = 1;
    /// <summary>
    /// A value of 0 is the proto3 default and means "absent": InternalWriteTo skips it, and
    /// MergeFrom never copies it over another value.
    /// </summary>
    private ulong sort_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Sort {
      get { return sort_; }
      set {
        sort_ = value;
      }
    }

    /// <summary>Field number for the "opt" field.</summary>
    public const int OptFieldNumber = 2;
    /// <summary>
    /// Starting at "" and rejecting null in the setter keeps every string field non-null. This lets
    /// GetHashCode, InternalWriteTo, CalculateSize and MergeFrom read .Length without a null check.
    /// </summary>
    private string opt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Opt {
      get { return opt_; }
      set {
        // A null value throws ArgumentNullException here; to clear the field, assign "" instead.
        opt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "cdkey" field.</summary>
    public const int CdkeyFieldNumber = 4;
    private string cdkey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Cdkey {
      get { return cdkey_; }
      set {
        cdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "aboutname" field.</summary>
    public const int AboutnameFieldNumber = 5;
    private string aboutname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Aboutname {
      get { return aboutname_; }
      set {
        aboutname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "aboutcdkey" field.</summary>
    public const int AboutcdkeyFieldNumber = 6;
    private string aboutcdkey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Aboutcdkey {
      get { return aboutcdkey_; }
      set {
        aboutcdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "whattype" field.</summary>
    public const int WhattypeFieldNumber = 7;
    private string whattype_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Whattype {
      get { return whattype_; }
      set {
        whattype_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "shopname" field.</summary>
    public const int ShopnameFieldNumber = 8;
    private string shopname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Shopname {
      get { return shopname_; }
      set {
        shopname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 9;
    private string uuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Uuid {
      get { return uuid_; }
      set {
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 10;
    /// <summary>
    /// Negative values are accepted, but as int32 varints they take 10 bytes each on the wire (see
    /// CalculateSize).
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 11;
    private int count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 12;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "maxhp" field.</summary>
    public const int MaxhpFieldNumber = 13;
    private int maxhp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxhp {
      get { return maxhp_; }
      set {
        maxhp_ = value;
      }
    }

    /// <summary>Field number for the "ack" field.</summary>
    public const int AckFieldNumber = 14;
    private int ack_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Ack {
      get { return ack_; }
      set {
        ack_ = value;
      }
    }

    /// <summary>Field number for the "def" field.</summary>
    public const int DefFieldNumber = 15;
    private int def_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Def {
      get { return def_; }
      set {
        def_ = value;
      }
    }

    /// <summary>Field number for the "aglie" field.</summary>
    public const int AglieFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag needs two bytes, so from here on InternalWriteTo
    /// writes two tag bytes and CalculateSize adds 2 instead of 1.
    /// </summary>
    private int aglie_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Aglie {
      get { return aglie_; }
      set {
        aglie_ = value;
      }
    }

    /// <summary>Field number for the "magicpower" field.</summary>
    public const int MagicpowerFieldNumber = 17;
    private int magicpower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Magicpower {
      get { return magicpower_; }
      set {
        magicpower_ = value;
      }
    }

    /// <summary>Field number for the "vital" field.</summary>
    public const int VitalFieldNumber = 18;
    private int vital_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Vital {
      get { return vital_; }
      set {
        vital_ = value;
      }
    }

    /// <summary>Field number for the "str" field.</summary>
    public const int StrFieldNumber = 19;
    private int str_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Str {
      get { return str_; }
      set {
        str_ = value;
      }
    }

    /// <summary>Field number for the "tough" field.</summary>
    public const int ToughFieldNumber = 20;
    private int tough_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Tough {
      get { return tough_; }
      set {
        tough_ = value;
      }
    }

    /// <summary>Field number for the "quick" field.</summary>
    public const int QuickFieldNumber = 21;
    private int quick_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Quick {
      get { return quick_; }
      set {
        quick_ = value;
      }
    }

    /// <summary>Field number for the "magic" field.</summary>
    public const int MagicFieldNumber = 22;
    private int magic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Magic {
      get { return magic_; }
      set {
        magic_ = value;
      }
    }

    /// <summary>Field number for the "allocpoint" field.</summary>
    public const int AllocpointFieldNumber = 23;
    private int allocpoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Allocpoint {
      get { return allocpoint_; }
      set {
        allocpoint_ = value;
      }
    }

    /// <summary>Field number for the "petallocpoint" field.</summary>
    public const int PetallocpointFieldNumber = 24;
    private int petallocpoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Petallocpoint {
      get { return petallocpoint_; }
      set {
        petallocpoint_ = value;
      }
    }

    /// <summary>Field number for the "date" field.</summary>
    public const int DateFieldNumber = 25;
    /// <summary>
    /// Stored and transmitted as a plain int32; no conversion is applied anywhere in this class.
    /// </summary>
    private int date_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Date {
      get { return date_; }
      set {
        date_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The "as" cast yields null for any other type, so the typed overload returns false rather
      // than throwing.
      return Equals(other as Proto_Log_Trade);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_Log_Trade other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Identity short-cut: a message always equals itself, so the field-by-field comparison is
      // skipped.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Sort != other.Sort) return false;
      // String != compares the characters ordinally, so two strings with the same text are equal
      // even when they are different instances.
      if (Opt != other.Opt) return false;
      if (Name != other.Name) return false;
      if (Cdkey != other.Cdkey) return false;
      if (Aboutname != other.Aboutname) return false;
      if (Aboutcdkey != other.Aboutcdkey) return false;
      if (Whattype != other.Whattype) return false;
      if (Shopname != other.Shopname) return false;
      if (Uuid != other.Uuid) return false;
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      if (Level != other.Level) return false;
      if (Maxhp != other.Maxhp) return false;
      if (Ack != other.Ack) return false;
      if (Def != other.Def) return false;
      if (Aglie != other.Aglie) return false;
      if (Magicpower != other.Magicpower) return false;
      if (Vital != other.Vital) return false;
      if (Str != other.Str) return false;
      if (Tough != other.Tough) return false;
      if (Quick != other.Quick) return false;
      if (Magic != other.Magic) return false;
      if (Allocpoint != other.Allocpoint) return false;
      if (Petallocpoint != other.Petallocpoint) return false;
      if (Date != other.Date) return false;
      // Unknown fields take part in equality as well. Two messages with identical known fields but
      // different unrecognised payloads compare unequal, and the static Equals treats two null
      // sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Skipping defaults matches
      // Equals, where an unset field equals a zeroed one. For example, with only Id = 5 set, the
      // result is 1 ^ 5 = 4, since an int hashes to itself.
      int hash = 1;
      if (Sort != 0UL) hash ^= Sort.GetHashCode();
      if (Opt.Length != 0) hash ^= Opt.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
      if (Aboutname.Length != 0) hash ^= Aboutname.GetHashCode();
      if (Aboutcdkey.Length != 0) hash ^= Aboutcdkey.GetHashCode();
      if (Whattype.Length != 0) hash ^= Whattype.GetHashCode();
      if (Shopname.Length != 0) hash ^= Shopname.GetHashCode();
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Maxhp != 0) hash ^= Maxhp.GetHashCode();
      if (Ack != 0) hash ^= Ack.GetHashCode();
      if (Def != 0) hash ^= Def.GetHashCode();
      if (Aglie != 0) hash ^= Aglie.GetHashCode();
      if (Magicpower != 0) hash ^= Magicpower.GetHashCode();
      if (Vital != 0) hash ^= Vital.GetHashCode();
      if (Str != 0) hash ^= Str.GetHashCode();
      if (Tough != 0) hash ^= Tough.GetHashCode();
      if (Quick != 0) hash ^= Quick.GetHashCode();
      if (Magic != 0) hash ^= Magic.GetHashCode();
      if (Allocpoint != 0) hash ^= Allocpoint.GetHashCode();
      if (Petallocpoint != 0) hash ^= Petallocpoint.GetHashCode();
      if (Date != 0) hash ^= Date.GetHashCode();
      // Null check is needed because _unknownFields is created lazily; a message that never saw
      // unknown tags contributes nothing here.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text through the library's diagnostic formatter, which suits
      // logging and debugging rather than wire transfer.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo through the IBufferMessage interface, so the
      // encoding itself lives in one place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A tag is (field number << 3) | wire type, so field 1 as a varint (type 0) gives 1 << 3 | 0
      // = 8.
      if (Sort != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Sort);
      }
      if (Opt.Length != 0) {
        // Field 2 with wire type 2 (length-delimited) gives 2 << 3 | 2 = 18. WriteString then
        // emits the UTF-8 byte length followed by the bytes.
        output.WriteRawTag(18);
        output.WriteString(Opt);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Cdkey.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Cdkey);
      }
      if (Aboutname.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Aboutname);
      }
      if (Aboutcdkey.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Aboutcdkey);
      }
      if (Whattype.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Whattype);
      }
      if (Shopname.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Shopname);
      }
      if (Uuid.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Uuid);
      }
      if (Id != 0) {
        // Integer fields use wire type 0, so field 10 gives 10 << 3 = 80, still small enough for a
        // single tag byte.
        output.WriteRawTag(80);
        output.WriteInt32(Id);
      }
      if (Count != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Count);
      }
      if (Level != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Level);
      }
      if (Maxhp != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Maxhp);
      }
      if (Ack != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Ack);
      }
      if (Def != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(Def);
      }
      if (Aglie != 0) {
        // Field 16 gives 16 << 3 = 128, which exceeds 7 bits. As a varint, the low seven bits (0)
        // go out with the continuation bit set, giving byte 128, followed by 128 >> 7 = 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Aglie);
      }
      if (Magicpower != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Magicpower);
      }
      if (Vital != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(Vital);
      }
      if (Str != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(Str);
      }
      if (Tough != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(Tough);
      }
      if (Quick != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(Quick);
      }
      if (Magic != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(Magic);
      }
      if (Allocpoint != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(Allocpoint);
      }
      if (Petallocpoint != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(Petallocpoint);
      }
      if (Date != 0) {
        // Field 25 gives 25 << 3 = 200. Its low seven bits are 72, which with the continuation bit
        // makes 200, and the remaining 200 >> 7 = 1 forms the second byte.
        output.WriteRawTag(200, 1);
        output.WriteInt32(Date);
      }
      if (_unknownFields != null) {
        // Unknown fields are always appended after every known field, so their position relative
        // to known fields can differ from the order in which they arrived.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The total must equal the byte count InternalWriteTo produces for the same state. Adding a
      // field to only one of the two methods would produce wrong length prefixes when this message
      // is nested or written to a length-checked buffer.
      int size = 0;
      if (Sort != 0UL) {
        // The 1 counts the single-byte tag 8. For example, Sort = 300 is a two-byte varint, so
        // this field adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Sort);
      }
      if (Opt.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, Opt =
        // "abc" adds 1 (tag) + 1 (length) + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Opt);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Cdkey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Cdkey);
      }
      if (Aboutname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Aboutname);
      }
      if (Aboutcdkey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Aboutcdkey);
      }
      if (Whattype.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Whattype);
      }
      if (Shopname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Shopname);
      }
      if (Uuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (Id != 0) {
        // For example, Id = 300 adds 1 + 2 = 3, while Id = -1 adds 1 + 10 = 11, because negative
        // int32 values are sign-extended to 64 bits before varint encoding.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Maxhp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Maxhp);
      }
      if (Ack != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ack);
      }
      if (Def != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Def);
      }
      if (Aglie != 0) {
        // The 2 matches the two tag bytes written for fields 16 to 25. For example, Aglie = 5 adds
        // 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Aglie);
      }
      if (Magicpower != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Magicpower);
      }
      if (Vital != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Vital);
      }
      if (Str != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Str);
      }
      if (Tough != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Tough);
      }
      if (Quick != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Quick);
      }
      if (Magic != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Magic);
      }
      if (Allocpoint != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Allocpoint);
      }
      if (Petallocpoint != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Petallocpoint);
      }
      if (Date != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Date);
      }
      if (_unknownFields != null) {
        // Adds the exact encoded length of the preserved unknown fields, which InternalWriteTo
        // appends at the end.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_Log_Trade other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Proto3 merge rules: only non-default values overwrite this message. A merge can therefore
      // set a field but never reset it to 0 or "", since those values are indistinguishable from
      // "not set".
      if (other.Sort != 0UL) {
        Sort = other.Sort;
      }
      if (other.Opt.Length != 0) {
        // Assigning through the property keeps the non-null string guarantee, although other.Opt
        // is already non-null by the same rule.
        Opt = other.Opt;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Cdkey.Length != 0) {
        Cdkey = other.Cdkey;
      }
      if (other.Aboutname.Length != 0) {
        Aboutname = other.Aboutname;
      }
      if (other.Aboutcdkey.Length != 0) {
        Aboutcdkey = other.Aboutcdkey;
      }
      if (other.Whattype.Length != 0) {
        Whattype = other.Whattype;
      }
      if (other.Shopname.Length != 0) {
        Shopname = other.Shopname;
      }
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Maxhp != 0) {
        Maxhp = other.Maxhp;
      }
      if (other.Ack != 0) {
        Ack = other.Ack;
      }
      if (other.Def != 0) {
        Def = other.Def;
      }
      if (other.Aglie != 0) {
        Aglie = other.Aglie;
      }
      if (other.Magicpower != 0) {
        Magicpower = other.Magicpower;
      }
      if (other.Vital != 0) {
        Vital = other.Vital;
      }
      if (other.Str != 0) {
        Str = other.Str;
      }
      if (other.Tough != 0) {
        Tough = other.Tough;
      }
      if (other.Quick != 0) {
        Quick = other.Quick;
      }
      if (other.Magic != 0) {
        Magic = other.Magic;
      }
      if (other.Allocpoint != 0) {
        Allocpoint = other.Allocpoint;
      }
      if (other.Petallocpoint != 0) {
        Petallocpoint = other.Petallocpoint;
      }
      if (other.Date != 0) {
        Date = other.Date;
      }
      // The two unknown-field sets are combined, and one is created when this message had none, so
      // data neither side understands survives the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom. Values read from the stream are merged into the
      // current state; nothing is cleared first, so fields absent from the input keep their old
      // values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop; field number 0 is not
      // valid, so 0 can safely serve as the stop value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a matching case is preserved here rather than dropped. This includes
            // a known field number sent with an unexpected wire type, such as field 1 as
            // length-delimited (tag 10).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A field repeated in the input is simply assigned again, so the last occurrence wins.
            Sort = input.ReadUInt64();
            break;
          }
          case 18: {
            // ReadString decodes the length-prefixed UTF-8 bytes and never returns null, so the
            // setter's null check cannot fail here.
            Opt = input.ReadString();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 34: {
            Cdkey = input.ReadString();
            break;
          }
          case 42: {
            Aboutname = input.ReadString();
            break;
          }
          case 50: {
            Aboutcdkey = input.ReadString();
            break;
          }
          case 58: {
            Whattype = input.ReadString();
            break;
          }
          case 66: {
            Shopname = input.ReadString();
            break;
          }
          case 74: {
            Uuid = input.ReadString();
            break;
          }
          case 80: {
            // ReadInt32 reads a varint and keeps its low 32 bits, which restores negative values
            // written as 10-byte varints.
            Id = input.ReadInt32();
            break;
          }
          case 88: {
            Count = input.ReadInt32();
            break;
          }
          case 96: {
            Level = input.ReadInt32();
            break;
          }
          case 104: {
            Maxhp = input.ReadInt32();
            break;
          }
          case 112: {
            Ack = input.ReadInt32();
            break;
          }
          case 120: {
            Def = input.ReadInt32();
            break;
          }
          case 128: {
            // ReadTag returns the decoded tag value, so the two raw bytes 128, 1 written for field
            // 16 arrive here as the single number 128.
            Aglie = input.ReadInt32();
            break;
          }
          case 136: {
            Magicpower = input.ReadInt32();
            break;
          }
          case 144: {
            Vital = input.ReadInt32();
            break;
          }
          case 152: {
            Str = input.ReadInt32();
            break;
          }
          case 160: {
            Tough = input.ReadInt32();
            break;
          }
          case 168: {
            Quick = input.ReadInt32();
            break;
          }
          case 176: {
            Magic = input.ReadInt32();
            break;
          }
          case 184: {
            Allocpoint = input.ReadInt32();
            break;
          }
          case 192: {
            Petallocpoint = input.ReadInt32();
            break;
          }
          case 200: {
            // Field 25 is the highest case; anything above it falls to the default branch and is
            // kept as unknown data.
            Date = input.ReadInt32();
            break;
          }
        }
      }
    }

  /// <summary>
  /// The factory gives the shared parser a fresh, all-default instance for each parse, which
  /// InternalMergeFrom then fills from the input.
  /// </summary>
  private static readonly pb::MessageParser<Proto_Log_Trade> _parser = new pb::MessageParser<Proto_Log_Trade>(() => new Proto_Log_Trade());
}
