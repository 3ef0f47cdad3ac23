/*
 * Defines two protobuf message types: one holds twelve repeated lists of log records of different
 * kinds, and the other holds an SQL text plus a 64-bit id. Both follow the same flow. Callers fill
 * fields through the properties, WriteTo passes the stream to InternalWriteTo, which writes only
 * fields holding data plus any kept unknown fields, and CalculateSize must predict that exact byte
 * count. Reading runs the other way: MergeFrom(CodedInputStream) drives InternalMergeFrom, which
 * switches on each wire tag and sends unrecognised tags into _unknownFields. For each field, the
 * tag in its codec or write call must match the read switch, or round-tripping breaks.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

/// <summary>
/// Message made only of repeated message-typed fields, numbered 1 to 12. Every field is a list that
/// is never null, so an empty list means no entries of that kind, and such a list adds nothing to
/// the encoded bytes.
/// </summary>
public sealed class Proto_S2S_Logs : pb::IMessage<Proto_S2S_Logs>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by the whole type. Its factory builds a fresh empty message for each
  /// parse, so parsed results never share state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_S2S_Logs> _parser = new pb::MessageParser<Proto_S2S_Logs>(() => new Proto_S2S_Logs());
  /// <summary>
  /// Holds fields read from the wire whose tags match none of the known cases. It stays null until
  /// such a field arrives, which is why every later use first checks for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_S2S_Logs> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the message up by its position in the descriptor list of the GameReflection file, so
    // the index has to match this message's place in that file's message order.
    get { return global::GameReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Logs() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Logs(Proto_S2S_Logs other) : this() {
    // Each list is cloned rather than assigned, so adding to or removing from the copy's lists
    // never changes the source message's lists.
    logsGm_ = other.logsGm_.Clone();
    logsEmail_ = other.logsEmail_.Clone();
    logsItem_ = other.logsItem_.Clone();
    logsMoney_ = other.logsMoney_.Clone();
    logsPet_ = other.logsPet_.Clone();
    logsPay_ = other.logsPay_.Clone();
    logsUplevel_ = other.logsUplevel_.Clone();
    logsBattle_ = other.logsBattle_.Clone();
    logsSwitchjob_ = other.logsSwitchjob_.Clone();
    logsTradebank_ = other.logsTradebank_.Clone();
    logsTrade_ = other.logsTrade_.Clone();
    logsLoign_ = other.logsLoign_.Clone();
    // Unknown fields are copied too, so a cloned message writes back the same unrecognised data
    // the original would.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Logs Clone() {
    return new Proto_S2S_Logs(this);
  }

  /// <summary>Field number for the "logsGm" field.</summary>
  public const int LogsGmFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field number 1 shifted left by three bits, OR'd with wire type 2 (length-delimited):
  /// 1*8+2 = 10. The later codecs follow the same rule, for example field 12 gives 12*8+2 = 98.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_LogGm> _repeated_logsGm_codec
      = pb::FieldCodec.ForMessage(10, global::Proto_LogGm.Parser);
  /// <summary>
  /// Readonly and created once, so callers change the contents through LogsGm but can never swap or
  /// null out the list itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_LogGm> logsGm_ = new pbc::RepeatedField<global::Proto_LogGm>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_LogGm> LogsGm {
    get { return logsGm_; }
  }

  /// <summary>Field number for the "logsEmail" field.</summary>
  public const int LogsEmailFieldNumber = 2;
  private static readonly pb::FieldCodec<global::Proto_Log_Email> _repeated_logsEmail_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_Log_Email.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Email> logsEmail_ = new pbc::RepeatedField<global::Proto_Log_Email>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Email> LogsEmail {
    get { return logsEmail_; }
  }

  /// <summary>Field number for the "logsItem" field.</summary>
  public const int LogsItemFieldNumber = 3;
  private static readonly pb::FieldCodec<global::Proto_Log_Item> _repeated_logsItem_codec
      = pb::FieldCodec.ForMessage(26, global::Proto_Log_Item.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Item> logsItem_ = new pbc::RepeatedField<global::Proto_Log_Item>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Item> LogsItem {
    get { return logsItem_; }
  }

  /// <summary>Field number for the "logsMoney" field.</summary>
  public const int LogsMoneyFieldNumber = 4;
  private static readonly pb::FieldCodec<global::Proto_Log_Money> _repeated_logsMoney_codec
      = pb::FieldCodec.ForMessage(34, global::Proto_Log_Money.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Money> logsMoney_ = new pbc::RepeatedField<global::Proto_Log_Money>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Money> LogsMoney {
    get { return logsMoney_; }
  }

  /// <summary>Field number for the "logsPet" field.</summary>
  public const int LogsPetFieldNumber = 5;
  private static readonly pb::FieldCodec<global::Proto_Log_Pet> _repeated_logsPet_codec
      = pb::FieldCodec.ForMessage(42, global::Proto_Log_Pet.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Pet> logsPet_ = new pbc::RepeatedField<global::Proto_Log_Pet>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Pet> LogsPet {
    get { return logsPet_; }
  }

  /// <summary>Field number for the "logsPay" field.</summary>
  public const int LogsPayFieldNumber = 6;
  private static readonly pb::FieldCodec<global::Proto_Log_PayResult> _repeated_logsPay_codec
      = pb::FieldCodec.ForMessage(50, global::Proto_Log_PayResult.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_PayResult> logsPay_ = new pbc::RepeatedField<global::Proto_Log_PayResult>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_PayResult> LogsPay {
    get { return logsPay_; }
  }

  /// <summary>Field number for the "logsUplevel" field.</summary>
  public const int LogsUplevelFieldNumber = 7;
  private static readonly pb::FieldCodec<global::Proto_Log_UpLevel> _repeated_logsUplevel_codec
      = pb::FieldCodec.ForMessage(58, global::Proto_Log_UpLevel.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_UpLevel> logsUplevel_ = new pbc::RepeatedField<global::Proto_Log_UpLevel>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_UpLevel> LogsUplevel {
    get { return logsUplevel_; }
  }

  /// <summary>Field number for the "logsBattle" field.</summary>
  public const int LogsBattleFieldNumber = 8;
  private static readonly pb::FieldCodec<global::Proto_Log_BattleTimeOut> _repeated_logsBattle_codec
      = pb::FieldCodec.ForMessage(66, global::Proto_Log_BattleTimeOut.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_BattleTimeOut> logsBattle_ = new pbc::RepeatedField<global::Proto_Log_BattleTimeOut>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_BattleTimeOut> LogsBattle {
    get { return logsBattle_; }
  }

  /// <summary>Field number for the "logsSwitchjob" field.</summary>
  public const int LogsSwitchjobFieldNumber = 9;
  private static readonly pb::FieldCodec<global::Proto_Log_SwitchJog> _repeated_logsSwitchjob_codec
      = pb::FieldCodec.ForMessage(74, global::Proto_Log_SwitchJog.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_SwitchJog> logsSwitchjob_ = new pbc::RepeatedField<global::Proto_Log_SwitchJog>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_SwitchJog> LogsSwitchjob {
    get { return logsSwitchjob_; }
  }

  /// <summary>Field number for the "logsTradebank" field.</summary>
  public const int LogsTradebankFieldNumber = 10;
  private static readonly pb::FieldCodec<global::Proto_Log_TradeBank> _repeated_logsTradebank_codec
      = pb::FieldCodec.ForMessage(82, global::Proto_Log_TradeBank.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_TradeBank> logsTradebank_ = new pbc::RepeatedField<global::Proto_Log_TradeBank>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_TradeBank> LogsTradebank {
    get { return logsTradebank_; }
  }

  /// <summary>Field number for the "logsTrade" field.</summary>
  public const int LogsTradeFieldNumber = 11;
  private static readonly pb::FieldCodec<global::Proto_Log_Trade> _repeated_logsTrade_codec
      = pb::FieldCodec.ForMessage(90, global::Proto_Log_Trade.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Trade> logsTrade_ = new pbc::RepeatedField<global::Proto_Log_Trade>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Trade> LogsTrade {
    get { return logsTrade_; }
  }

  /// <summary>Field number for the "logsLoign" field.</summary>
  public const int LogsLoignFieldNumber = 12;
  /// <summary>
  /// The field and its property keep the spelling Loign. Renaming the C# member does not change the
  /// field number 12 or tag 98 used on the wire.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_Log_Login> _repeated_logsLoign_codec
      = pb::FieldCodec.ForMessage(98, global::Proto_Log_Login.Parser);
  private readonly pbc::RepeatedField<global::Proto_Log_Login> logsLoign_ = new pbc::RepeatedField<global::Proto_Log_Login>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Log_Login> LogsLoign {
    get { return logsLoign_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A null argument, or an object of another type, becomes null through the cast, and the typed
    // overload then returns false.
    return Equals(other as Proto_S2S_Logs);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_S2S_Logs other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // Same-instance check comes after the null check and skips the twelve list comparisons.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Lists compare element by element in order, so the same entries in a different order make the
    // messages unequal.
    if(!logsGm_.Equals(other.logsGm_)) return false;
    if(!logsEmail_.Equals(other.logsEmail_)) return false;
    if(!logsItem_.Equals(other.logsItem_)) return false;
    if(!logsMoney_.Equals(other.logsMoney_)) return false;
    if(!logsPet_.Equals(other.logsPet_)) return false;
    if(!logsPay_.Equals(other.logsPay_)) return false;
    if(!logsUplevel_.Equals(other.logsUplevel_)) return false;
    if(!logsBattle_.Equals(other.logsBattle_)) return false;
    if(!logsSwitchjob_.Equals(other.logsSwitchjob_)) return false;
    if(!logsTradebank_.Equals(other.logsTradebank_)) return false;
    if(!logsTrade_.Equals(other.logsTrade_)) return false;
    if(!logsLoign_.Equals(other.logsLoign_)) return false;
    // Unknown fields take part in equality, so two messages with equal known lists still differ if
    // only one of them carried unrecognised wire data.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each list. Equal messages have equal lists, so they
    // always produce the same hash.
    int hash = 1;
    hash ^= logsGm_.GetHashCode();
    hash ^= logsEmail_.GetHashCode();
    hash ^= logsItem_.GetHashCode();
    hash ^= logsMoney_.GetHashCode();
    hash ^= logsPet_.GetHashCode();
    hash ^= logsPay_.GetHashCode();
    hash ^= logsUplevel_.GetHashCode();
    hash ^= logsBattle_.GetHashCode();
    hash ^= logsSwitchjob_.GetHashCode();
    hash ^= logsTradebank_.GetHashCode();
    hash ^= logsTrade_.GetHashCode();
    hash ^= logsLoign_.GetHashCode();
    // Unknown fields are mixed in only when present, in line with Equals, which also counts them.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON for logs and debugging, not for exchange.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands the stream to the buffer-based path, which ends in InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each list writes one tag-plus-length-prefixed record per element, using its codec's tag.
    // Empty lists write nothing. Fields are written in field-number order.
    logsGm_.WriteTo(ref output, _repeated_logsGm_codec);
    logsEmail_.WriteTo(ref output, _repeated_logsEmail_codec);
    logsItem_.WriteTo(ref output, _repeated_logsItem_codec);
    logsMoney_.WriteTo(ref output, _repeated_logsMoney_codec);
    logsPet_.WriteTo(ref output, _repeated_logsPet_codec);
    logsPay_.WriteTo(ref output, _repeated_logsPay_codec);
    logsUplevel_.WriteTo(ref output, _repeated_logsUplevel_codec);
    logsBattle_.WriteTo(ref output, _repeated_logsBattle_codec);
    logsSwitchjob_.WriteTo(ref output, _repeated_logsSwitchjob_codec);
    logsTradebank_.WriteTo(ref output, _repeated_logsTradebank_codec);
    logsTrade_.WriteTo(ref output, _repeated_logsTrade_codec);
    logsLoign_.WriteTo(ref output, _repeated_logsLoign_codec);
    // Unknown fields go last, so data read from a newer schema is passed on rather than dropped.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must total exactly what InternalWriteTo emits, since callers use it to size buffers and
    // length prefixes. Each list's size counts tag, length prefix and body for every element.
    int size = 0;
    size += logsGm_.CalculateSize(_repeated_logsGm_codec);
    size += logsEmail_.CalculateSize(_repeated_logsEmail_codec);
    size += logsItem_.CalculateSize(_repeated_logsItem_codec);
    size += logsMoney_.CalculateSize(_repeated_logsMoney_codec);
    size += logsPet_.CalculateSize(_repeated_logsPet_codec);
    size += logsPay_.CalculateSize(_repeated_logsPay_codec);
    size += logsUplevel_.CalculateSize(_repeated_logsUplevel_codec);
    size += logsBattle_.CalculateSize(_repeated_logsBattle_codec);
    size += logsSwitchjob_.CalculateSize(_repeated_logsSwitchjob_codec);
    size += logsTradebank_.CalculateSize(_repeated_logsTradebank_codec);
    size += logsTrade_.CalculateSize(_repeated_logsTrade_codec);
    size += logsLoign_.CalculateSize(_repeated_logsLoign_codec);
    // Same null guard as in the write path, so size and output agree when no unknown fields were
    // seen.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_S2S_Logs other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Appends the other message's entries after the existing ones instead of replacing them.
    // Merging a message with 2 Gm entries into one with 3 leaves 5.
    logsGm_.Add(other.logsGm_);
    logsEmail_.Add(other.logsEmail_);
    logsItem_.Add(other.logsItem_);
    logsMoney_.Add(other.logsMoney_);
    logsPet_.Add(other.logsPet_);
    logsPay_.Add(other.logsPay_);
    logsUplevel_.Add(other.logsUplevel_);
    logsBattle_.Add(other.logsBattle_);
    logsSwitchjob_.Add(other.logsSwitchjob_);
    logsTradebank_.Add(other.logsTradebank_);
    logsTrade_.Add(other.logsTrade_);
    logsLoign_.Add(other.logsLoign_);
    // Combines both unknown-field sets and may return a new set, so the result is assigned back.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parses from the stream into this instance through InternalMergeFrom. Existing list entries
    // are kept and new ones are appended.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Each pass handles one field
    // occurrence.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits hold the wire type, and 4 marks an end-group tag. Meeting one ends this
    // message's parse, which matters when it is read as a group inside another message.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    // Repeated elements of one field may arrive scattered among other fields. Each occurrence of a
    // tag appends one more element to its list.
    switch(tag) {
        default:
          // Tags with no matching case, including known field numbers with an unexpected wire
          // type, are kept as unknown fields instead of being rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Tags 10 to 98 in steps of 8 map to fields 1 to 12, each with wire type 2, matching the
        // codecs declared above.
        case 10: {
          logsGm_.AddEntriesFrom(ref input, _repeated_logsGm_codec);
          break;
        }
        case 18: {
          logsEmail_.AddEntriesFrom(ref input, _repeated_logsEmail_codec);
          break;
        }
        case 26: {
          logsItem_.AddEntriesFrom(ref input, _repeated_logsItem_codec);
          break;
        }
        case 34: {
          logsMoney_.AddEntriesFrom(ref input, _repeated_logsMoney_codec);
          break;
        }
        case 42: {
          logsPet_.AddEntriesFrom(ref input, _repeated_logsPet_codec);
          break;
        }
        case 50: {
          logsPay_.AddEntriesFrom(ref input, _repeated_logsPay_codec);
          break;
        }
        case 58: {
          logsUplevel_.AddEntriesFrom(ref input, _repeated_logsUplevel_codec);
          break;
        }
        case 66: {
          logsBattle_.AddEntriesFrom(ref input, _repeated_logsBattle_codec);
          break;
        }
        case 74: {
          logsSwitchjob_.AddEntriesFrom(ref input, _repeated_logsSwitchjob_codec);
          break;
        }
        case 82: {
          logsTradebank_.AddEntriesFrom(ref input, _repeated_logsTradebank_codec);
          break;
        }
        case 90: {
          logsTrade_.AddEntriesFrom(ref input, _repeated_logsTrade_codec);
          break;
        }
        case 98: {
          logsLoign_.AddEntriesFrom(ref input, _repeated_logsLoign_codec);
          break;
        }
      }
    }
  }
}

/// <summary>
/// Message with one string field and one 64-bit integer field. Zero and empty values count as
/// unset: they are neither written nor merged over existing values.
/// </summary>
public sealed class Proto_S2S_Select : pb::IMessage<Proto_S2S_Select>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory gives each parse a new empty instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_S2S_Select> _parser = new pb::MessageParser<Proto_S2S_Select>(() => new Proto_S2S_Select());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_S2S_Select> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Sits at index 7 in GameReflection's message list, directly after the log bundle at index 6.
    // Both indexes must follow that file's order.
    get { return global::GameReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Select() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Select(Proto_S2S_Select other) : this() {
    // Strings are immutable in .NET, so sharing the reference between the two copies is enough for
    // a copy.
    sql_ = other.sql_;
    cid_ = other.cid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_S2S_Select Clone() {
    return new Proto_S2S_Select(this);
  }

  /// <summary>Field number for the "sql" field.</summary>
  public const int SqlFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, never null, so code reading Sql.Length needs no null check.
  /// </summary>
  private string sql_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Sql {
    get { return sql_; }
    set {
      // Setting null throws ArgumentNullException. To clear the field, assign the empty string.
      sql_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cid" field.</summary>
  public const int CidFieldNumber = 2;
  /// <summary>
  /// Defaults to 0, which also means the field is absent on the wire.
  /// </summary>
  private long cid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Cid {
    get { return cid_; }
    set {
      cid_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_S2S_Select);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_S2S_Select other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison here is by value, not by reference.
    if (Sql != other.Sql) return false;
    if (Cid != other.Cid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-default values change the hash, so a message with an empty Sql and zero Cid hashes
    // to 1 unless unknown fields exist.
    if (Sql.Length != 0) hash ^= Sql.GetHashCode();
    if (Cid != 0L) hash ^= Cid.GetHashCode();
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
    // An empty Sql writes nothing, so a reader cannot tell an explicit empty string from an unset
    // one.
    if (Sql.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited), followed by the UTF-8 byte length
      // and the bytes.
      output.WriteRawTag(10);
      output.WriteString(Sql);
    }
    if (Cid != 0L) {
      // Tag 16 is field 2 with wire type 0 (varint): 2*8+0 = 16.
      output.WriteRawTag(16);
      output.WriteInt64(Cid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Sql.Length != 0) {
      // One byte for the tag plus the length prefix and UTF-8 bytes. For Sql "abc" that is 1 + (1
      // + 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Sql);
    }
    if (Cid != 0L) {
      // One tag byte plus the varint length. Cid 300 needs 2 varint bytes, giving 3, while any
      // negative Cid takes 10 varint bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_S2S_Select other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only a non-empty Sql overwrites, so merging can never reset Sql back to empty.
    if (other.Sql.Length != 0) {
      Sql = other.Sql;
    }
    // Likewise a zero Cid in the source keeps the current Cid. A value of 0 cannot be merged in.
    if (other.Cid != 0L) {
      Cid = other.Cid;
    }
    // Unknown fields from both sides are combined, and the result is assigned back.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads into this instance. Later occurrences of a scalar field on the wire replace earlier
    // ones.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of input, stopping early on an end-group tag.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Goes through the Sql setter, so the value read passes the same null check as any
        // caller's value.
        case 10: {
          Sql = input.ReadString();
          break;
        }
        // Reads a varint as a signed 64-bit value, matching WriteInt64 on the write side.
        case 16: {
          Cid = input.ReadInt64();
          break;
        }
      }
    }
  }
}

#endregion Designer generated code
