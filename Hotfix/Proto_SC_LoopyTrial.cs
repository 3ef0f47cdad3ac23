/*
 * Holds one message of ten fields and converts it to and from the protobuf wire format. The fields
 * are the strings Type, Name and KUid; the ints TodayScore, LastWeekScore, LastWeekGetAward and
 * TodayChallengeTimes; and repeated lists of Proto_LoopyTrialRank (DayRank, WeekRank) and
 * Proto_LoopyTrialTeam (TeamInfo). Writing runs WriteTo → WriteRawMessage → InternalWriteTo in
 * field-number order. Reading runs Parser or MergeFrom(CodedInputStream) → ReadRawMessage →
 * InternalMergeFrom, looping over tags until the input ends. Default values are neither written
 * nor counted, so CalculateSize must track InternalWriteTo field for field. Unrecognised tags are
 * kept in _unknownFields, written back out and compared in Equals.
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
public sealed partial class Proto_SC_LoopyTrial : pb::IMessage<Proto_SC_LoopyTrial>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers; its lambda supplies a fresh, empty message for each
  /// parse, and the bytes are merged into it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_LoopyTrial> _parser = new pb::MessageParser<Proto_SC_LoopyTrial>(() => new Proto_SC_LoopyTrial());
  /// <summary>
  /// Stays null until an unrecognised tag is parsed or merged in, so a message built in code
  /// carries none.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_LoopyTrial> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 11 must match this message's position among GameReflection.Descriptor's message types;
    // reflection and ToString resolve field names through it.
    get { return global::GameReflection.Descriptor.MessageTypes[11]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_LoopyTrial() {
    // Calls a partial hook; if no part of this partial class implements OnConstruction, the
    // language drops the call.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_LoopyTrial(Proto_SC_LoopyTrial other) : this() {
    // Strings and ints are copied by assignment, which is enough because strings are immutable.
    type_ = other.type_;
    // The three lists are cloned so the copy owns its own lists, and adding to or removing from
    // one message's DayRank, WeekRank or TeamInfo leaves the other's alone.
    dayRank_ = other.dayRank_.Clone();
    weekRank_ = other.weekRank_.Clone();
    todayScore_ = other.todayScore_;
    lastWeekScore_ = other.lastWeekScore_;
    lastWeekGetAward_ = other.lastWeekGetAward_;
    todayChallengeTimes_ = other.todayChallengeTimes_;
    name_ = other.name_;
    teamInfo_ = other.teamInfo_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_LoopyTrial Clone() {
    // Goes through the copy constructor, so the clone gets its own lists and unknown fields.
    return new Proto_SC_LoopyTrial(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, never null; the setter throws on null through CheckNotNull. An
  /// empty Type counts as unset and is not written.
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

  /// <summary>Field number for the "dayRank" field.</summary>
  public const int DayRankFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 shifted left three bits (16) plus wire type 2: each rank is written as its
  /// own length-prefixed record and parsed back with Proto_LoopyTrialRank.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_LoopyTrialRank> _repeated_dayRank_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_LoopyTrialRank.Parser);
  /// <summary>
  /// Readonly and exposed by a getter only, so callers fill DayRank by adding to this list, never
  /// by replacing it; WeekRank and TeamInfo follow the same rule.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_LoopyTrialRank> dayRank_ = new pbc::RepeatedField<global::Proto_LoopyTrialRank>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_LoopyTrialRank> DayRank {
    get { return dayRank_; }
  }

  /// <summary>Field number for the "weekRank" field.</summary>
  public const int WeekRankFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 × 8 + 2. Each message keeps its own tag table, so 26 here means WeekRank,
  /// whatever it stands for in other messages.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_LoopyTrialRank> _repeated_weekRank_codec
      = pb::FieldCodec.ForMessage(26, global::Proto_LoopyTrialRank.Parser);
  private readonly pbc::RepeatedField<global::Proto_LoopyTrialRank> weekRank_ = new pbc::RepeatedField<global::Proto_LoopyTrialRank>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_LoopyTrialRank> WeekRank {
    get { return weekRank_; }
  }

  /// <summary>Field number for the "todayScore" field.</summary>
  public const int TodayScoreFieldNumber = 4;
  /// <summary>
  /// Zero is the default and is not written, so a receiver sees a TodayScore of 0 and an absent one
  /// alike; the same holds for the other three ints.
  /// </summary>
  private int todayScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TodayScore {
    get { return todayScore_; }
    set {
      todayScore_ = value;
    }
  }

  /// <summary>Field number for the "lastWeekScore" field.</summary>
  public const int LastWeekScoreFieldNumber = 5;
  private int lastWeekScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int LastWeekScore {
    get { return lastWeekScore_; }
    set {
      lastWeekScore_ = value;
    }
  }

  /// <summary>Field number for the "lastWeekGetAward" field.</summary>
  public const int LastWeekGetAwardFieldNumber = 6;
  private int lastWeekGetAward_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int LastWeekGetAward {
    get { return lastWeekGetAward_; }
    set {
      lastWeekGetAward_ = value;
    }
  }

  /// <summary>Field number for the "todayChallengeTimes" field.</summary>
  public const int TodayChallengeTimesFieldNumber = 7;
  private int todayChallengeTimes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TodayChallengeTimes {
    get { return todayChallengeTimes_; }
    set {
      todayChallengeTimes_ = value;
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 8;
  /// <summary>
  /// The setter rejects null like Type's; an empty Name is treated as unset.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "teamInfo" field.</summary>
  public const int TeamInfoFieldNumber = 9;
  /// <summary>
  /// Tag 74 is field 9 × 8 + 2; team entries are length-prefixed records read with
  /// Proto_LoopyTrialTeam.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_LoopyTrialTeam> _repeated_teamInfo_codec
      = pb::FieldCodec.ForMessage(74, global::Proto_LoopyTrialTeam.Parser);
  private readonly pbc::RepeatedField<global::Proto_LoopyTrialTeam> teamInfo_ = new pbc::RepeatedField<global::Proto_LoopyTrialTeam>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_LoopyTrialTeam> TeamInfo {
    get { return teamInfo_; }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field 99 needs a two-byte tag, which shows up in InternalWriteTo and CalculateSize.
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
    // The as cast yields null for any other type, and the typed Equals returns false for null.
    return Equals(other as Proto_SC_LoopyTrial);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_LoopyTrial other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Every field is compared, lists element by element in order, so the same ranks in a different
    // order make two messages unequal; unknown fields count too.
    if (Type != other.Type) return false;
    if(!dayRank_.Equals(other.dayRank_)) return false;
    if(!weekRank_.Equals(other.weekRank_)) return false;
    if (TodayScore != other.TodayScore) return false;
    if (LastWeekScore != other.LastWeekScore) return false;
    if (LastWeekGetAward != other.LastWeekGetAward) return false;
    if (TodayChallengeTimes != other.TodayChallengeTimes) return false;
    if (Name != other.Name) return false;
    if(!teamInfo_.Equals(other.teamInfo_)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in only non-default scalars plus every list's hash. An all-default
    // message with no unknown fields hashes to 1 XOR the three empty lists' hashes, so equal
    // messages always hash alike.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    hash ^= dayRank_.GetHashCode();
    hash ^= weekRank_.GetHashCode();
    if (TodayScore != 0) hash ^= TodayScore.GetHashCode();
    if (LastWeekScore != 0) hash ^= LastWeekScore.GetHashCode();
    if (LastWeekGetAward != 0) hash ^= LastWeekGetAward.GetHashCode();
    if (TodayChallengeTimes != 0) hash ^= TodayChallengeTimes.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    hash ^= teamInfo_.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Returns the message as JSON for logging and debugging.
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
    // 10 is field 1 × 8 + 2, a length-prefixed string.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    // Each list writes one tagged record per element and writes nothing when empty.
    dayRank_.WriteTo(ref output, _repeated_dayRank_codec);
    weekRank_.WriteTo(ref output, _repeated_weekRank_codec);
    if (TodayScore != 0) {
      // 32 is field 4 × 8 + 0; likewise 40, 48 and 56 are fields 5, 6 and 7 as varints.
      output.WriteRawTag(32);
      output.WriteInt32(TodayScore);
    }
    if (LastWeekScore != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(LastWeekScore);
    }
    if (LastWeekGetAward != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(LastWeekGetAward);
    }
    if (TodayChallengeTimes != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(TodayChallengeTimes);
    }
    if (Name.Length != 0) {
      // 66 is field 8 × 8 + 2.
      output.WriteRawTag(66);
      output.WriteString(Name);
    }
    teamInfo_.WriteTo(ref output, _repeated_teamInfo_codec);
    if (KUid.Length != 0) {
      // Tag 794 (99 × 8 + 2) as a varint: the low seven bits 26 plus the continuation bit 128 give
      // 154, and 794 / 128 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, after every known field.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must return exactly what InternalWriteTo emits: one tag byte for fields 1 to 9 and two for
    // KUid. Example: TodayScore = 300 alone gives 1 + 2 = 3 bytes, since 300 needs two varint
    // bytes.
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    // The list codecs count the tag and length prefix of every element.
    size += dayRank_.CalculateSize(_repeated_dayRank_codec);
    size += weekRank_.CalculateSize(_repeated_weekRank_codec);
    if (TodayScore != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayScore);
    }
    if (LastWeekScore != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastWeekScore);
    }
    if (LastWeekGetAward != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastWeekGetAward);
    }
    if (TodayChallengeTimes != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayChallengeTimes);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    size += teamInfo_.CalculateSize(_repeated_teamInfo_codec);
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
  public void MergeFrom(Proto_SC_LoopyTrial other) {
    // Merging null changes nothing.
    if (other == null) {
      return;
    }
    // Scalars overwrite only when the other message has a non-default value, so merging cannot
    // clear Type, Name, KUid or reset a count to 0.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // Lists are appended, not replaced: a DayRank of two entries merged with one of three ends
    // with five.
    dayRank_.Add(other.dayRank_);
    weekRank_.Add(other.weekRank_);
    if (other.TodayScore != 0) {
      TodayScore = other.TodayScore;
    }
    if (other.LastWeekScore != 0) {
      LastWeekScore = other.LastWeekScore;
    }
    if (other.LastWeekGetAward != 0) {
      LastWeekGetAward = other.LastWeekGetAward;
    }
    if (other.TodayChallengeTimes != 0) {
      TodayChallengeTimes = other.TodayChallengeTimes;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    teamInfo_.Add(other.teamInfo_);
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Fields already set are overwritten or appended to, not cleared first, so parsing into a used
    // message keeps its earlier list entries.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input is used up, ending the loop.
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
        // Each occurrence of tag 18 adds one rank to DayRank; the repeated records of a list need
        // not be adjacent in the input.
        case 18: {
          dayRank_.AddEntriesFrom(ref input, _repeated_dayRank_codec);
          break;
        }
        case 26: {
          weekRank_.AddEntriesFrom(ref input, _repeated_weekRank_codec);
          break;
        }
        // A repeated scalar tag overwrites the earlier value, so the last TodayScore in the input
        // wins; the same holds for fields 5 to 8.
        case 32: {
          TodayScore = input.ReadInt32();
          break;
        }
        case 40: {
          LastWeekScore = input.ReadInt32();
          break;
        }
        case 48: {
          LastWeekGetAward = input.ReadInt32();
          break;
        }
        case 56: {
          TodayChallengeTimes = input.ReadInt32();
          break;
        }
        case 66: {
          Name = input.ReadString();
          break;
        }
        // Tag 74 adds one team per record to TeamInfo.
        case 74: {
          teamInfo_.AddEntriesFrom(ref input, _repeated_teamInfo_codec);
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
