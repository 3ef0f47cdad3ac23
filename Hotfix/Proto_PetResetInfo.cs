/*
 * Holds a flat record of 24 proto3 scalar fields, 17 int32 and 7 bool, numbered 1 to 24, and
 * converts it to and from the protobuf wire format through the Google.Protobuf buffer API. Writing
 * goes from WriteTo to CodedOutputStream.WriteRawMessage, which calls back into InternalWriteTo.
 * Reading goes from MergeFrom(CodedInputStream) to ReadRawMessage, which calls InternalMergeFrom.
 * Any field left at 0 or false is skipped on write, so CalculateSize must skip the same fields and
 * count the same tag widths, or the computed length will not match the bytes written. Tags the
 * parser does not recognize are kept in _unknownFields and written back after the known fields, so
 * a parse-then-write round trip preserves them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implements both the generic IMessage contract and IBufferMessage, so the library can serialize
/// it directly over buffers as well as through the stream methods. Instances are mutable and take
/// no locks. Every property setter stores its value as given, with no range check.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_PetResetInfo : pb::IMessage<Proto_PetResetInfo>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory lambda creates a new empty instance for each parse, which
    /// MergeFrom then fills. Parsed messages therefore never share field storage with each other.
    /// </summary>
    private static readonly pb::MessageParser<Proto_PetResetInfo> _parser = new pb::MessageParser<Proto_PetResetInfo>(() => new Proto_PetResetInfo());
    /// <summary>
    /// Stays null until the parser reads a tag that has no matching case, or until a merge or clone
    /// brings unknown data in. Every method that uses it either checks for null first or passes it
    /// to an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, for example Parser.ParseFrom(bytes). It returns a new message
    /// rather than filling an existing one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_PetResetInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 is zero-based, so this is the tenth message type in the file descriptor exposed by
      // GameReflection. Reflection-based code such as the JSON formatting in ToString reads field
      // names and numbers from this descriptor.
      get { return global::GameReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code that holds only an IMessage reaches the same
      // static descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// All fields start at 0 or false and _unknownFields starts at null. An empty byte sequence
    /// parses to this same state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetResetInfo() {
    }
    /// <summary>
    /// Copy constructor used by Clone. Every known field is a value type, so plain assignment gives
    /// an independent copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetResetInfo(Proto_PetResetInfo other) : this() {
      vitalbase_ = other.vitalbase_;
      strbase_ = other.strbase_;
      tghbase_ = other.tghbase_;
      quickbase_ = other.quickbase_;
      magicbase_ = other.magicbase_;
      luck_ = other.luck_;
      useFlag_ = other.useFlag_;
      vitalLock_ = other.vitalLock_;
      strLock_ = other.strLock_;
      tghLock_ = other.tghLock_;
      quickLock_ = other.quickLock_;
      magicLock_ = other.magicLock_;
      unlockNum_ = other.unlockNum_;
      isReset_ = other.isReset_;
      vitalAuto_ = other.vitalAuto_;
      strAuto_ = other.strAuto_;
      tghAuto_ = other.tghAuto_;
      quickAuto_ = other.quickAuto_;
      magicAuto_ = other.magicAuto_;
      groomCostType_ = other.groomCostType_;
      groomCostId_ = other.groomCostId_;
      groomCostCount_ = other.groomCostCount_;
      supplementLevel_ = other.supplementLevel_;
      supplementCost_ = other.supplementCost_;
      // The unknown-field set is a reference type, so it goes through UnknownFieldSet.Clone
      // instead of being assigned. Direct assignment would make both messages point at one set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetResetInfo Clone() {
      // Returns a new instance built by the copy constructor. Later setter calls on either object
      // leave the other's 24 known fields unchanged.
      return new Proto_PetResetInfo(this);
    }

    /// <summary>Field number for the "vitalbase" field.</summary>
    public const int VitalbaseFieldNumber = 1;
    /// <summary>
    /// Field 1 uses wire tag 8, which is (1 &lt;&lt; 3) | 0, where 0 is the varint wire type shared
    /// by every field in this message. A value of 0 counts as unset and is never written.
    /// </summary>
    private int vitalbase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Vitalbase {
      get { return vitalbase_; }
      set {
        // There is no range check. Negative values are accepted and, encoded as int32 varints,
        // take ten bytes each on the wire.
        vitalbase_ = value;
      }
    }

    /// <summary>Field number for the "strbase" field.</summary>
    public const int StrbaseFieldNumber = 2;
    private int strbase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Strbase {
      get { return strbase_; }
      set {
        strbase_ = value;
      }
    }

    /// <summary>Field number for the "tghbase" field.</summary>
    public const int TghbaseFieldNumber = 3;
    private int tghbase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Tghbase {
      get { return tghbase_; }
      set {
        tghbase_ = value;
      }
    }

    /// <summary>Field number for the "quickbase" field.</summary>
    public const int QuickbaseFieldNumber = 4;
    private int quickbase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Quickbase {
      get { return quickbase_; }
      set {
        quickbase_ = value;
      }
    }

    /// <summary>Field number for the "magicbase" field.</summary>
    public const int MagicbaseFieldNumber = 5;
    private int magicbase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Magicbase {
      get { return magicbase_; }
      set {
        magicbase_ = value;
      }
    }

    /// <summary>Field number for the "luck" field.</summary>
    public const int LuckFieldNumber = 6;
    private int luck_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Luck {
      get { return luck_; }
      set {
        luck_ = value;
      }
    }

    /// <summary>Field number for the "useFlag" field.</summary>
    public const int UseFlagFieldNumber = 7;
    /// <summary>
    /// First bool field, number 7, with tag 56 = (7 &lt;&lt; 3) | 0. False counts as unset; true is
    /// written as a single varint byte.
    /// </summary>
    private bool useFlag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool UseFlag {
      get { return useFlag_; }
      set {
        useFlag_ = value;
      }
    }

    /// <summary>Field number for the "vitalLock" field.</summary>
    public const int VitalLockFieldNumber = 8;
    private bool vitalLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool VitalLock {
      get { return vitalLock_; }
      set {
        vitalLock_ = value;
      }
    }

    /// <summary>Field number for the "strLock" field.</summary>
    public const int StrLockFieldNumber = 9;
    private bool strLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool StrLock {
      get { return strLock_; }
      set {
        strLock_ = value;
      }
    }

    /// <summary>Field number for the "tghLock" field.</summary>
    public const int TghLockFieldNumber = 10;
    private bool tghLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool TghLock {
      get { return tghLock_; }
      set {
        tghLock_ = value;
      }
    }

    /// <summary>Field number for the "quickLock" field.</summary>
    public const int QuickLockFieldNumber = 11;
    private bool quickLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool QuickLock {
      get { return quickLock_; }
      set {
        quickLock_ = value;
      }
    }

    /// <summary>Field number for the "magicLock" field.</summary>
    public const int MagicLockFieldNumber = 12;
    private bool magicLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool MagicLock {
      get { return magicLock_; }
      set {
        magicLock_ = value;
      }
    }

    /// <summary>Field number for the "unlockNum" field.</summary>
    public const int UnlockNumFieldNumber = 13;
    /// <summary>
    /// Field 13 is an int32 placed between the bool fields. Its tag, 104, still fits in one byte.
    /// </summary>
    private int unlockNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int UnlockNum {
      get { return unlockNum_; }
      set {
        unlockNum_ = value;
      }
    }
    /// <summary>Field number for the "isReset" field.</summary>
    public const int IsResetFieldNumber = 14;
    private bool isReset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsReset {
      get { return isReset_; }
      set {
        isReset_ = value;
      }
    }

    /// <summary>Field number for the "vitalAuto" field.</summary>
    public const int VitalAutoFieldNumber = 15;
    /// <summary>
    /// Field 15 uses tag 120, the last tag in this message that fits in one varint byte.
    /// </summary>
    private int vitalAuto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int VitalAuto {
      get { return vitalAuto_; }
      set {
        vitalAuto_ = value;
      }
    }

    /// <summary>Field number for the "strAuto" field.</summary>
    public const int StrAutoFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first whose tag, 128 = 16 &lt;&lt; 3, exceeds 127. From here on each tag
    /// takes two varint bytes, which is why the writer passes two raw bytes and CalculateSize adds
    /// 2 instead of 1.
    /// </summary>
    private int strAuto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int StrAuto {
      get { return strAuto_; }
      set {
        strAuto_ = value;
      }
    }

    /// <summary>Field number for the "tghAuto" field.</summary>
    public const int TghAutoFieldNumber = 17;
    private int tghAuto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TghAuto {
      get { return tghAuto_; }
      set {
        tghAuto_ = value;
      }
    }

    /// <summary>Field number for the "quickAuto" field.</summary>
    public const int QuickAutoFieldNumber = 18;
    private int quickAuto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int QuickAuto {
      get { return quickAuto_; }
      set {
        quickAuto_ = value;
      }
    }

    /// <summary>Field number for the "magicAuto" field.</summary>
    public const int MagicAutoFieldNumber = 19;
    private int magicAuto_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MagicAuto {
      get { return magicAuto_; }
      set {
        magicAuto_ = value;
      }
    }

    /// <summary>Field number for the "groomCostType" field.</summary>
    public const int GroomCostTypeFieldNumber = 20;
    private int groomCostType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int GroomCostType {
      get { return groomCostType_; }
      set {
        groomCostType_ = value;
      }
    }

    /// <summary>Field number for the "groomCostId" field.</summary>
    public const int GroomCostIdFieldNumber = 21;
    private int groomCostId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int GroomCostId {
      get { return groomCostId_; }
      set {
        groomCostId_ = value;
      }
    }

    /// <summary>Field number for the "groomCostCount" field.</summary>
    public const int GroomCostCountFieldNumber = 22;
    private int groomCostCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int GroomCostCount {
      get { return groomCostCount_; }
      set {
        groomCostCount_ = value;
      }
    }

    /// <summary>Field number for the "supplementLevel" field.</summary>
    public const int SupplementLevelFieldNumber = 23;
    private int supplementLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SupplementLevel {
      get { return supplementLevel_; }
      set {
        supplementLevel_ = value;
      }
    }

    /// <summary>Field number for the "supplementCost" field.</summary>
    public const int SupplementCostFieldNumber = 24;
    /// <summary>
    /// Highest field number, 24, whose tag 192 is written as bytes 192 and 1. A field added after
    /// it needs matching code in the copy constructor, Equals, GetHashCode, InternalWriteTo,
    /// CalculateSize, both merge paths and the parser switch.
    /// </summary>
    private int supplementCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SupplementCost {
      get { return supplementCost_; }
      set {
        supplementCost_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a Proto_PetResetInfo, including null, into null,
      // so such an object compares unequal through the typed overload.
      return Equals(other as Proto_PetResetInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_PetResetInfo other) {
      // A null argument is never equal, even to a message whose fields are all at their defaults.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference returns true before any of the 24 field comparisons run.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first difference returns false. A field
      // explicitly set to 0 equals one never set, because these proto3 scalars carry no presence
      // flag.
      if (Vitalbase != other.Vitalbase) return false;
      if (Strbase != other.Strbase) return false;
      if (Tghbase != other.Tghbase) return false;
      if (Quickbase != other.Quickbase) return false;
      if (Magicbase != other.Magicbase) return false;
      if (Luck != other.Luck) return false;
      if (UseFlag != other.UseFlag) return false;
      if (VitalLock != other.VitalLock) return false;
      if (StrLock != other.StrLock) return false;
      if (TghLock != other.TghLock) return false;
      if (QuickLock != other.QuickLock) return false;
      if (MagicLock != other.MagicLock) return false;
      if (UnlockNum != other.UnlockNum) return false;
      if (IsReset != other.IsReset) return false;
      if (VitalAuto != other.VitalAuto) return false;
      if (StrAuto != other.StrAuto) return false;
      if (TghAuto != other.TghAuto) return false;
      if (QuickAuto != other.QuickAuto) return false;
      if (MagicAuto != other.MagicAuto) return false;
      if (GroomCostType != other.GroomCostType) return false;
      if (GroomCostId != other.GroomCostId) return false;
      if (GroomCostCount != other.GroomCostCount) return false;
      if (SupplementLevel != other.SupplementLevel) return false;
      if (SupplementCost != other.SupplementCost) return false;
      // Uses the static object.Equals. Two null sets are equal, null against a non-null set is
      // unequal, and otherwise the set's own Equals decides.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field's hash is XORed into a seed of 1, so default fields contribute
      // nothing and equal messages get equal hashes. Int32.GetHashCode returns the value itself
      // and true hashes to 1. For example, Vitalbase = 6 and UseFlag = true with everything else
      // at default gives 1 ^ 6 ^ 1 = 6.
      int hash = 1;
      if (Vitalbase != 0) hash ^= Vitalbase.GetHashCode();
      if (Strbase != 0) hash ^= Strbase.GetHashCode();
      if (Tghbase != 0) hash ^= Tghbase.GetHashCode();
      if (Quickbase != 0) hash ^= Quickbase.GetHashCode();
      if (Magicbase != 0) hash ^= Magicbase.GetHashCode();
      if (Luck != 0) hash ^= Luck.GetHashCode();
      if (UseFlag != false) hash ^= UseFlag.GetHashCode();
      if (VitalLock != false) hash ^= VitalLock.GetHashCode();
      if (StrLock != false) hash ^= StrLock.GetHashCode();
      if (TghLock != false) hash ^= TghLock.GetHashCode();
      if (QuickLock != false) hash ^= QuickLock.GetHashCode();
      if (MagicLock != false) hash ^= MagicLock.GetHashCode();
      if (UnlockNum != 0) hash ^= UnlockNum.GetHashCode();
      if (IsReset != false) hash ^= IsReset.GetHashCode();
      if (VitalAuto != 0) hash ^= VitalAuto.GetHashCode();
      if (StrAuto != 0) hash ^= StrAuto.GetHashCode();
      if (TghAuto != 0) hash ^= TghAuto.GetHashCode();
      if (QuickAuto != 0) hash ^= QuickAuto.GetHashCode();
      if (MagicAuto != 0) hash ^= MagicAuto.GetHashCode();
      if (GroomCostType != 0) hash ^= GroomCostType.GetHashCode();
      if (GroomCostId != 0) hash ^= GroomCostId.GetHashCode();
      if (GroomCostCount != 0) hash ^= GroomCostCount.GetHashCode();
      if (SupplementLevel != 0) hash ^= SupplementLevel.GetHashCode();
      if (SupplementCost != 0) hash ^= SupplementCost.GetHashCode();
      // Unknown data takes part in the hash only when it is present, matching the null handling in
      // Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text from the descriptor, intended for logging and debugging rather than for
      // the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes no length prefix. The output is just the field sequence that InternalWriteTo
      // produces.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each as a fixed tag followed by a
      // varint value, and only when not at the default. A message with every field at default and
      // no unknown fields writes zero bytes.
      if (Vitalbase != 0) {
        // 8 is the one-byte tag for field 1. For example, Vitalbase = 300 is written as bytes 08
        // AC 02, because 300 needs two varint bytes.
        output.WriteRawTag(8);
        output.WriteInt32(Vitalbase);
      }
      if (Strbase != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Strbase);
      }
      if (Tghbase != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Tghbase);
      }
      if (Quickbase != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Quickbase);
      }
      if (Magicbase != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Magicbase);
      }
      if (Luck != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Luck);
      }
      if (UseFlag != false) {
        output.WriteRawTag(56);
        // WriteBool emits one byte. Only true reaches this line, so that byte is always 1.
        output.WriteBool(UseFlag);
      }
      if (VitalLock != false) {
        output.WriteRawTag(64);
        output.WriteBool(VitalLock);
      }
      if (StrLock != false) {
        output.WriteRawTag(72);
        output.WriteBool(StrLock);
      }
      if (TghLock != false) {
        output.WriteRawTag(80);
        output.WriteBool(TghLock);
      }
      if (QuickLock != false) {
        output.WriteRawTag(88);
        output.WriteBool(QuickLock);
      }
      if (MagicLock != false) {
        output.WriteRawTag(96);
        output.WriteBool(MagicLock);
      }
      if (UnlockNum != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(UnlockNum);
      }
      if (IsReset != false) {
        output.WriteRawTag(112);
        output.WriteBool(IsReset);
      }
      if (VitalAuto != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(VitalAuto);
      }
      if (StrAuto != 0) {
        // Two-byte tag for field 16: 128 encodes as 0x80, which has the continuation bit set,
        // followed by 0x01.
        output.WriteRawTag(128, 1);
        output.WriteInt32(StrAuto);
      }
      if (TghAuto != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(TghAuto);
      }
      if (QuickAuto != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(QuickAuto);
      }
      if (MagicAuto != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(MagicAuto);
      }
      if (GroomCostType != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(GroomCostType);
      }
      if (GroomCostId != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(GroomCostId);
      }
      if (GroomCostCount != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(GroomCostCount);
      }
      if (SupplementLevel != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(SupplementLevel);
      }
      if (SupplementCost != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(SupplementCost);
      }
      if (_unknownFields != null) {
        // Unknown fields always go last, after all known ones, wherever they appeared in the input
        // that was parsed.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must total exactly the bytes InternalWriteTo emits: for each non-default field, the tag
      // width plus the varint width of the value.
      int size = 0;
      if (Vitalbase != 0) {
        // One tag byte plus ComputeInt32Size, which is 1 to 5 for non-negative values and 10 for
        // negatives because they are sign-extended to 64 bits. For example, Vitalbase = 300 adds 1
        // + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Vitalbase);
      }
      if (Strbase != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Strbase);
      }
      if (Tghbase != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Tghbase);
      }
      if (Quickbase != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quickbase);
      }
      if (Magicbase != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Magicbase);
      }
      if (Luck != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Luck);
      }
      if (UseFlag != false) {
        // One tag byte plus one byte for the true value.
        size += 1 + 1;
      }
      if (VitalLock != false) {
        size += 1 + 1;
      }
      if (StrLock != false) {
        size += 1 + 1;
      }
      if (TghLock != false) {
        size += 1 + 1;
      }
      if (QuickLock != false) {
        size += 1 + 1;
      }
      if (MagicLock != false) {
        size += 1 + 1;
      }
      if (UnlockNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnlockNum);
      }
      if (IsReset != false) {
        size += 1 + 1;
      }
      if (VitalAuto != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(VitalAuto);
      }
      if (StrAuto != 0) {
        // Fields 16 to 24 have two-byte tags, matching the two raw bytes passed to WriteRawTag in
        // InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(StrAuto);
      }
      if (TghAuto != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TghAuto);
      }
      if (QuickAuto != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(QuickAuto);
      }
      if (MagicAuto != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MagicAuto);
      }
      if (GroomCostType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(GroomCostType);
      }
      if (GroomCostId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(GroomCostId);
      }
      if (GroomCostCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(GroomCostCount);
      }
      if (SupplementLevel != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SupplementLevel);
      }
      if (SupplementCost != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SupplementCost);
      }
      if (_unknownFields != null) {
        // Adds the exact size of the preserved unknown data, which InternalWriteTo appends after
        // the known fields.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays fields one at a time. Each non-default value in other overwrites the value here;
    /// default values in other leave this message unchanged. So merging an other with Luck = 0
    /// cannot reset a Luck of 5 here, and clearing a field requires setting it directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_PetResetInfo other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.Vitalbase != 0) {
        Vitalbase = other.Vitalbase;
      }
      if (other.Strbase != 0) {
        Strbase = other.Strbase;
      }
      if (other.Tghbase != 0) {
        Tghbase = other.Tghbase;
      }
      if (other.Quickbase != 0) {
        Quickbase = other.Quickbase;
      }
      if (other.Magicbase != 0) {
        Magicbase = other.Magicbase;
      }
      if (other.Luck != 0) {
        Luck = other.Luck;
      }
      if (other.UseFlag != false) {
        UseFlag = other.UseFlag;
      }
      if (other.VitalLock != false) {
        VitalLock = other.VitalLock;
      }
      if (other.StrLock != false) {
        StrLock = other.StrLock;
      }
      if (other.TghLock != false) {
        TghLock = other.TghLock;
      }
      if (other.QuickLock != false) {
        QuickLock = other.QuickLock;
      }
      if (other.MagicLock != false) {
        MagicLock = other.MagicLock;
      }
      if (other.UnlockNum != 0) {
        UnlockNum = other.UnlockNum;
      }
      if (other.IsReset != false) {
        IsReset = other.IsReset;
      }
      if (other.VitalAuto != 0) {
        VitalAuto = other.VitalAuto;
      }
      if (other.StrAuto != 0) {
        StrAuto = other.StrAuto;
      }
      if (other.TghAuto != 0) {
        TghAuto = other.TghAuto;
      }
      if (other.QuickAuto != 0) {
        QuickAuto = other.QuickAuto;
      }
      if (other.MagicAuto != 0) {
        MagicAuto = other.MagicAuto;
      }
      if (other.GroomCostType != 0) {
        GroomCostType = other.GroomCostType;
      }
      if (other.GroomCostId != 0) {
        GroomCostId = other.GroomCostId;
      }
      if (other.GroomCostCount != 0) {
        GroomCostCount = other.GroomCostCount;
      }
      if (other.SupplementLevel != 0) {
        SupplementLevel = other.SupplementLevel;
      }
      if (other.SupplementCost != 0) {
        SupplementCost = other.SupplementCost;
      }
      // The helper's return value replaces the field, because this message's set may start out
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads fields until the input ends. Any field present in the input overwrites the current
      // value, and fields absent from the input keep their current values.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each tag is the field number
      // shifted left by 3, with the wire type in the low 3 bits.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group. Returning here hands control back to whoever started
      // reading this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // Tags are matched whole, wire type included. A known field number that arrives with a
      // different wire type falls to the default branch and is kept as unknown data instead of
      // being read into its property.
      switch(tag) {
          default:
            // Unrecognized tags, including field numbers above 24, are stored with their data so
            // that writing the message emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Field 1, read as an int32 varint. If the input repeats a field, each later value
          // overwrites the earlier one, so the last one wins.
          case 8: {
            Vitalbase = input.ReadInt32();
            break;
          }
          case 16: {
            Strbase = input.ReadInt32();
            break;
          }
          case 24: {
            Tghbase = input.ReadInt32();
            break;
          }
          case 32: {
            Quickbase = input.ReadInt32();
            break;
          }
          case 40: {
            Magicbase = input.ReadInt32();
            break;
          }
          case 48: {
            Luck = input.ReadInt32();
            break;
          }
          case 56: {
            // Field 7, read as a bool: any nonzero varint reads as true.
            UseFlag = input.ReadBool();
            break;
          }
          case 64: {
            VitalLock = input.ReadBool();
            break;
          }
          case 72: {
            StrLock = input.ReadBool();
            break;
          }
          case 80: {
            TghLock = input.ReadBool();
            break;
          }
          case 88: {
            QuickLock = input.ReadBool();
            break;
          }
          case 96: {
            MagicLock = input.ReadBool();
            break;
          }
          case 104: {
            UnlockNum = input.ReadInt32();
            break;
          }
          case 112: {
            IsReset = input.ReadBool();
            break;
          }
          case 120: {
            VitalAuto = input.ReadInt32();
            break;
          }
          // Field 16. ReadTag has already decoded the two tag bytes 0x80 0x01 into the single
          // value 128, so each case label is the decoded tag, not the raw bytes.
          case 128: {
            StrAuto = input.ReadInt32();
            break;
          }
          case 136: {
            TghAuto = input.ReadInt32();
            break;
          }
          case 144: {
            QuickAuto = input.ReadInt32();
            break;
          }
          case 152: {
            MagicAuto = input.ReadInt32();
            break;
          }
          case 160: {
            // Fields 20 to 24 are read the same way as the other int32 fields; each needs a
            // two-byte tag in the input.
            GroomCostType = input.ReadInt32();
            break;
          }
          case 168: {
            GroomCostId = input.ReadInt32();
            break;
          }
          case 176: {
            GroomCostCount = input.ReadInt32();
            break;
          }
          case 184: {
            SupplementLevel = input.ReadInt32();
            break;
          }
          case 192: {
            // Field 24, the last known field. Any tag beyond it goes to the default branch and is
            // preserved as unknown data.
            SupplementCost = input.ReadInt32();
            break;
          }
        }
      }
    }

}

#endregion
