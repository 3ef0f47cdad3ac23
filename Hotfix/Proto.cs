/*
 * Defines two protobuf message classes, Proto_SC_HundredLayerBattle and Proto_CS_SkinLevelUp,
 * which hold field values and convert them to and from the protobuf binary wire format. Each class
 * reads bytes through its static Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom, and writes through WriteTo, which hands off to InternalWriteTo. CalculateSize
 * must count exactly the bytes InternalWriteTo emits. Scalar fields at zero or the empty string
 * are skipped on write, size, hash and merge, so a default value looks the same as an absent one.
 * Both classes carry Type as field 1 and KUid as field 99, and keep any tag they do not recognise
 * in _unknownFields so it is written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class Proto_SC_HundredLayerBattle : pb::IMessage<Proto_SC_HundredLayerBattle>, pb::IBufferMessage {
    /// <summary>
    /// Holds fields read from the wire whose tags InternalMergeFrom does not recognise; it stays
    /// null until the first such field arrives, so each use below either checks for null or goes
    /// through the UnknownFieldSet static helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser whose factory, _parser near the end of the class, builds an empty instance for
    /// each parse.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_HundredLayerBattle> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's reflection descriptor by position in GameReflection's message
      // list, so the index must stay in step with that list's order.
      get { return global::GameReflection.Descriptor.MessageTypes[8]; }
    }

    /// <summary>
    /// Explicit interface member, so code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// String fields start empty rather than null, and the setters reject null, so the Type.Length
    /// and KUid.Length checks below never meet a null.
    /// </summary>
    private string type_ = "";
    /// <summary>
    /// The collection fields are readonly and exposed only through getters, so callers fill them in
    /// place; MergeFrom and parsing add to these same instances rather than replacing them.
    /// </summary>
    private readonly pbc::MapField<int, int> layStar_ = new pbc::MapField<int, int>();
    private readonly pbc::MapField<int, bool> dayGets_ = new pbc::MapField<int, bool>();
    private readonly pbc::MapField<int, bool> wekGets_ = new pbc::MapField<int, bool>();
    /// <summary>
    /// Two lists of the same element type, kept apart only by field number: 11 for passPirze_ and
    /// 12 for starPirze_.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_AwardData> passPirze_ = new pbc::RepeatedField<global::Proto_AwardData>();
    private readonly pbc::RepeatedField<global::Proto_AwardData> starPirze_ = new pbc::RepeatedField<global::Proto_AwardData>();
    private string kUid_ = "";

    /// <summary>
    /// Leaves every int at zero, both strings empty and all collections empty, the same state a
    /// parse of zero bytes yields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_HundredLayerBattle() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_HundredLayerBattle(Proto_SC_HundredLayerBattle other) : this() {
      // Strings are immutable and ints are values, so plain assignment shares nothing that can
      // change later.
      type_ = other.type_;
      layer_ = other.layer_;
      lstar_ = other.lstar_;
      ltrun_ = other.ltrun_;
      mayer_ = other.mayer_;
      dayStar_ = other.dayStar_;
      weekStar_ = other.weekStar_;
      // Each collection is cloned so the copy owns its own map and list instances, and adding to
      // one message does not change the other.
      layStar_ = other.layStar_.Clone();
      dayGets_ = other.dayGets_.Clone();
      wekGets_ = other.wekGets_.Clone();
      passPirze_ = other.passPirze_.Clone();
      starPirze_ = other.starPirze_.Clone();
      starServer_ = other.starServer_;
      kUid_ = other.kUid_;
      // Carries the unrecognised fields into the copy as well, so writing the copy emits the same
      // extra bytes as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_HundredLayerBattle Clone() {
      return new Proto_SC_HundredLayerBattle(this);
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// The setter throws through CheckNotNull on null; assigning an empty string instead resets the
    /// field, and that also stops it being written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Layer" field.</summary>
    public const int LayerFieldNumber = 2;
    /// <summary>
    /// Int32 fields default to 0, which InternalWriteTo treats as not set and omits.
    /// </summary>
    private int layer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Layer {
      get { return layer_; }
      set {
        layer_ = value;
      }
    }

    /// <summary>Field number for the "Lstar" field.</summary>
    public const int LstarFieldNumber = 3;
    private int lstar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Lstar {
      get { return lstar_; }
      set {
        lstar_ = value;
      }
    }

    /// <summary>Field number for the "Ltrun" field.</summary>
    public const int LtrunFieldNumber = 4;
    private int ltrun_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Ltrun {
      get { return ltrun_; }
      set {
        ltrun_ = value;
      }
    }

    /// <summary>Field number for the "Mayer" field.</summary>
    public const int MayerFieldNumber = 5;
    private int mayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Mayer {
      get { return mayer_; }
      set {
        mayer_ = value;
      }
    }

    /// <summary>Field number for the "DayStar" field.</summary>
    public const int DayStarFieldNumber = 6;
    private int dayStar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DayStar {
      get { return dayStar_; }
      set {
        dayStar_ = value;
      }
    }

    /// <summary>Field number for the "WeekStar" field.</summary>
    public const int WeekStarFieldNumber = 7;
    private int weekStar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int WeekStar {
      get { return weekStar_; }
      set {
        weekStar_ = value;
      }
    }

    /// <summary>Field number for the "LayStar" field.</summary>
    public const int LayStarFieldNumber = 8;
    /// <summary>
    /// Getter only: change entries through the returned MapField. Key and value are both int32 on
    /// the wire.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<int, int> LayStar {
      get { return layStar_; }
    }

    /// <summary>Field number for the "DayGets" field.</summary>
    public const int DayGetsFieldNumber = 9;
    /// <summary>
    /// DayGets and WekGets share the int-to-bool shape and differ only in field number, 9 versus
    /// 10.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<int, bool> DayGets {
      get { return dayGets_; }
    }

    /// <summary>Field number for the "WekGets" field.</summary>
    public const int WekGetsFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<int, bool> WekGets {
      get { return wekGets_; }
    }

    /// <summary>Field number for the "PassPirze" field.</summary>
    public const int PassPirzeFieldNumber = 11;
    /// <summary>
    /// Getter-only list; add to or clear the returned RepeatedField to change what is sent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_AwardData> PassPirze {
      get { return passPirze_; }
    }

    /// <summary>Field number for the "StarPirze" field.</summary>
    public const int StarPirzeFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_AwardData> StarPirze {
      get { return starPirze_; }
    }

    /// <summary>Field number for the "StarServer" field.</summary>
    public const int StarServerFieldNumber = 13;
    /// <summary>
    /// StarServer is field 13, so InternalWriteTo emits it after the collection fields 8 to 12,
    /// keeping field-number order.
    /// </summary>
    private int starServer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int StarServer {
      get { return starServer_; }
      set {
        starServer_ = value;
      }
    }

    /// <summary>Field number for the "KUid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Field number 99 is above 15, so its tag takes two bytes on the wire, as InternalWriteTo and
    /// CalculateSize show.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid {
      get { return kUid_; }
      set {
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, which the typed overload answers
      // with false.
      return Equals(other as Proto_SC_HundredLayerBattle);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_HundredLayerBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in field-number order and returns false at the first difference.
      if (Type != other.Type) return false;
      if (Layer != other.Layer) return false;
      if (Lstar != other.Lstar) return false;
      if (Ltrun != other.Ltrun) return false;
      if (Mayer != other.Mayer) return false;
      if (DayStar != other.DayStar) return false;
      if (WeekStar != other.WeekStar) return false;
      // MapField and RepeatedField Equals compare contents, so two separately built messages with
      // the same entries are equal.
      if (!LayStar.Equals(other.LayStar)) return false;
      if (!DayGets.Equals(other.DayGets)) return false;
      if (!WekGets.Equals(other.WekGets)) return false;
      if(!passPirze_.Equals(other.passPirze_)) return false;
      if(!starPirze_.Equals(other.starPirze_)) return false;
      if (StarServer != other.StarServer) return false;
      if (KUid != other.KUid) return false;
      // Static object.Equals treats two null sets as equal, so messages with no unknown fields
      // match on that point.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash, skipping defaults as the wire does; for
      // example, only Layer = 5 set gives 1 ^ 5 = 4, since an int hashes to itself.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Layer != 0) hash ^= Layer.GetHashCode();
      if (Lstar != 0) hash ^= Lstar.GetHashCode();
      if (Ltrun != 0) hash ^= Ltrun.GetHashCode();
      if (Mayer != 0) hash ^= Mayer.GetHashCode();
      if (DayStar != 0) hash ^= DayStar.GetHashCode();
      if (WeekStar != 0) hash ^= WeekStar.GetHashCode();
      // The collections are XORed in every time, even when empty.
      hash ^= LayStar.GetHashCode();
      hash ^= DayGets.GetHashCode();
      hash ^= WekGets.GetHashCode();
      hash ^= passPirze_.GetHashCode();
      hash ^= starPirze_.GetHashCode();
      if (StarServer != 0) hash ^= StarServer.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text through JsonFormatter's diagnostic form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is (field number << 3) | wire type. Type is field 1 and length-delimited
      // (wire type 2), so 1 << 3 | 2 = 10.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Layer != 0) {
        // Int fields use wire type 0 (varint). Layer is field 2, giving 2 << 3 = 16, and fields 3
        // to 7 follow as 24, 32, 40, 48 and 56.
        output.WriteRawTag(16);
        output.WriteInt32(Layer);
      }
      if (Lstar != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Lstar);
      }
      if (Ltrun != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Ltrun);
      }
      if (Mayer != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Mayer);
      }
      if (DayStar != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(DayStar);
      }
      if (WeekStar != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(WeekStar);
      }
      // Each map entry and list element carries its own tag from the codecs declared at the end;
      // an empty collection writes nothing.
      layStar_.WriteTo(ref output, _map_layStar_codec);
      dayGets_.WriteTo(ref output, _map_dayGets_codec);
      wekGets_.WriteTo(ref output, _map_wekGets_codec);
      passPirze_.WriteTo(ref output, _repeated_passPirze_codec);
      starPirze_.WriteTo(ref output, _repeated_starPirze_codec);
      if (StarServer != 0) {
        // Field 13 as varint gives 13 << 3 = 104, still a single byte because it is under 128.
        output.WriteRawTag(104);
        output.WriteInt32(StarServer);
      }
      if (KUid.Length != 0) {
        // The tag for field 99, wire type 2, is 794, which needs two varint bytes: the low seven
        // bits, 26, plus the continuation bit 128 give 154, then 794 >> 7 = 6.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      // Unknown fields go last, after every known field, so a re-encoded message keeps bytes it
      // could not interpret.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo writes, using the same zero checks field by
      // field; each leading 1 is the one-byte tag.
      int size = 0;
      if (Type.Length != 0) {
        // ComputeStringSize includes the length prefix, so Type = "ab" adds 1 + (1 + 2) = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Layer != 0) {
        // Varint size grows with magnitude: Layer = 300 takes 2 bytes plus the tag, 3 in all, and
        // any negative int32 takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Layer);
      }
      if (Lstar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lstar);
      }
      if (Ltrun != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ltrun);
      }
      if (Mayer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mayer);
      }
      if (DayStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DayStar);
      }
      if (WeekStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeekStar);
      }
      // The codecs count each entry's own tag and length overhead, so no separate tag byte is
      // added here.
      size += layStar_.CalculateSize(_map_layStar_codec);
      size += dayGets_.CalculateSize(_map_dayGets_codec);
      size += wekGets_.CalculateSize(_map_wekGets_codec);
      size += passPirze_.CalculateSize(_repeated_passPirze_codec);
      size += starPirze_.CalculateSize(_repeated_starPirze_codec);
      if (StarServer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StarServer);
      }
      if (KUid.Length != 0) {
        // The 2 matches the two tag bytes, 154 and 6, written for KUid.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_HundredLayerBattle other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging in a message whose Type is empty or whose
      // Layer is 0 never clears what this one already holds.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Layer != 0) {
        Layer = other.Layer;
      }
      if (other.Lstar != 0) {
        Lstar = other.Lstar;
      }
      if (other.Ltrun != 0) {
        Ltrun = other.Ltrun;
      }
      if (other.Mayer != 0) {
        Mayer = other.Mayer;
      }
      if (other.DayStar != 0) {
        DayStar = other.DayStar;
      }
      if (other.WeekStar != 0) {
        WeekStar = other.WeekStar;
      }
      // Map entries from other are added into these maps and list elements appended to these
      // lists; none of the collections is replaced as a whole.
      layStar_.Add(other.layStar_);
      dayGets_.Add(other.dayGets_);
      wekGets_.Add(other.wekGets_);
      passPirze_.Add(other.passPirze_);
      starPirze_.Add(other.starPirze_);
      if (other.StarServer != 0) {
        StarServer = other.StarServer;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Combines both unknown-field sets and keeps the result here.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing into an instance that already holds data merges into it, since InternalMergeFrom
      // only sets and adds.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input ends, which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with a different wire type,
            // is kept in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A scalar tag seen twice just overwrites, so the last occurrence in the input wins.
            Type = input.ReadString();
            break;
          }
          case 16: {
            Layer = input.ReadInt32();
            break;
          }
          case 24: {
            Lstar = input.ReadInt32();
            break;
          }
          case 32: {
            Ltrun = input.ReadInt32();
            break;
          }
          case 40: {
            Mayer = input.ReadInt32();
            break;
          }
          case 48: {
            DayStar = input.ReadInt32();
            break;
          }
          case 56: {
            WeekStar = input.ReadInt32();
            break;
          }
          case 66: {
            // Tag 66 is field 8 with wire type 2; each occurrence is one map entry, read with the
            // matching codec.
            layStar_.AddEntriesFrom(ref input, _map_layStar_codec);
            break;
          }
          case 74: {
            dayGets_.AddEntriesFrom(ref input, _map_dayGets_codec);
            break;
          }
          case 82: {
            wekGets_.AddEntriesFrom(ref input, _map_wekGets_codec);
            break;
          }
          case 90: {
            // Each tag-90 occurrence parses one Proto_AwardData and appends it, so list order
            // follows the input.
            passPirze_.AddEntriesFrom(ref input, _repeated_passPirze_codec);
            break;
          }
          case 98: {
            starPirze_.AddEntriesFrom(ref input, _repeated_starPirze_codec);
            break;
          }
          case 104: {
            StarServer = input.ReadInt32();
            break;
          }
          // 794 is the two-byte tag 154, 6 for field 99 decoded back into one number.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Factory passed to MessageParser; it builds a fresh empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_HundredLayerBattle> _parser = new pb::MessageParser<Proto_SC_HundredLayerBattle>(() => new Proto_SC_HundredLayerBattle());
    /// <summary>
    /// A map entry is encoded as a small message with the key as field 1 (tag 8) and the value as
    /// field 2 (tag 16); 66 is the tag of the map field itself, 8 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_layStar_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 66);
    /// <summary>
    /// Same key layout with a bool value codec; 74 is field 9, length-delimited.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_dayGets_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForBool(16, false), 74);
    /// <summary>
    /// Same as the DayGets codec except for tag 82, field 10.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_wekGets_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForBool(16, false), 82);
    /// <summary>
    /// Element codec for field 11, tag 90 = 11 &lt;&lt; 3 | 2, which parses each element with
    /// Proto_AwardData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_passPirze_codec
        = pb::FieldCodec.ForMessage(90, global::Proto_AwardData.Parser);
    /// <summary>
    /// Field 12, tag 98 = 12 &lt;&lt; 3 | 2, with the same element parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_starPirze_codec
        = pb::FieldCodec.ForMessage(98, global::Proto_AwardData.Parser);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class Proto_CS_SkinLevelUp : pb::IMessage<Proto_CS_SkinLevelUp>, pb::IBufferMessage {
    /// <summary>
    /// Same role as in the message above: it collects tags this class does not recognise and stays
    /// null until one appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_CS_SkinLevelUp> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position in the same descriptor list as the message above, two places later.
      get { return global::GameReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Only three fields: Type (1), Index (2, declared beside its property) and KUid (99).
    /// </summary>
    private string type_ = "";
    private string kUid_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_SkinLevelUp() {
    }

    /// <summary>
    /// Copies all three values and the unknown fields; with no collections, plain assignment covers
    /// everything.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_SkinLevelUp(Proto_CS_SkinLevelUp other) : this() {
      type_ = other.type_;
      index_ = other.index_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_SkinLevelUp Clone() {
      return new Proto_CS_SkinLevelUp(this);
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Index" field.</summary>
    public const int IndexFieldNumber = 2;
    /// <summary>
    /// Index is a plain int32 varint; negative values cost 10 bytes on the wire.
    /// </summary>
    private int index_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>Field number for the "KUid" field.</summary>
    public const int KUidFieldNumber = 99;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid {
      get { return kUid_; }
      set {
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Objects of any other type become null and return false.
      return Equals(other as Proto_CS_SkinLevelUp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_CS_SkinLevelUp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, with unknown fields last.
      if (Type != other.Type) return false;
      if (Index != other.Index) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Defaults are skipped; for example, only Index = 3 set gives 1 ^ 3 = 2.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Index != 0) hash ^= Index.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
      // Hands off to InternalWriteTo through WriteRawMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes tags 10, 16 and 154, 6 in field-number order, each only when its value is not the
      // default.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Index != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Index);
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo: one tag byte each for fields 1 and 2, and two for field 99.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (KUid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_CS_SkinLevelUp other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Non-default values from other win; default values leave this message unchanged.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Index != 0) {
        Index = other.Index;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges parsed values into this instance via InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags, for example a tag 24 from a differently shaped message, land here and
            // are written back unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 16: {
            Index = input.ReadInt32();
            break;
          }
          // Field 99 arrives as the two-byte tag 154, 6, read back as 794.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Factory that creates an empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<Proto_CS_SkinLevelUp> _parser = new pb::MessageParser<Proto_CS_SkinLevelUp>(() => new Proto_CS_SkinLevelUp());
  }
