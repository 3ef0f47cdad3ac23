using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using pb = global::Google.Protobuf;

public sealed class Proto_SC_SkyDropRedPack : IMessage<Proto_SC_SkyDropRedPack>, pb::IBufferMessage {
    private UnknownFieldSet _unknownFields;
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Proto_SC_SkyDropRedPack> Parser {
        get {
            return _parser;
        }
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        get {
            return GameReflection.Descriptor.MessageTypes[18];
        }
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
        get {
            return Descriptor;
        }
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_SC_SkyDropRedPack() {
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_SC_SkyDropRedPack(Proto_SC_SkyDropRedPack other) : this() {
        type_ = other.type_;
        id_ = other.id_;
        got_ = other.got_;
        ret_ = other.ret_.Clone();
        map_ = other.map_.Clone();
        onSec_ = other.onSec_;
        offSec_ = other.offSec_;
        nowSec_ = other.nowSec_;
        onLevel_ = other.onLevel_;
        kUid_ = other.kUid_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_SC_SkyDropRedPack Clone() {
        return new Proto_SC_SkyDropRedPack(this);
    }
    
    public const int TypeFieldNumber = 1;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Type {
        get { return type_; }
        set {
            type_ = ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    private string type_ = "";
    
    public const int IdFieldNumber = 2;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Id {
        get { return id_; }
        set {
            id_ = value;
        }
    }
    private int id_;

    public const int GotFieldNumber = 3;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Got {
        get { return got_; }
        set {
            got_ = value;
        }
    }
    private bool got_;
    
    public const int RetFieldNumber = 4;
    private readonly Google.Protobuf.Collections.RepeatedField<Proto_AwardData> ret_ = new Google.Protobuf.Collections.RepeatedField<Proto_AwardData>();

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<Proto_AwardData> Ret {
        get { return ret_; }
    }
    
    public const int MapFieldNumber = 5;
    private readonly Google.Protobuf.Collections.MapField<int, Proto_SkyRedPackStatus> map_ = new Google.Protobuf.Collections.MapField<int, Proto_SkyRedPackStatus>();

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.MapField<int, Proto_SkyRedPackStatus> Map {
        get { return map_; }
    }

    public const int OnSecFieldNumber = 6;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int OnSec {
        get { return onSec_; }
        set {
            onSec_ = value;
        }
    }
    private int onSec_;

    public const int OffSecFieldNumber = 7;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int OffSec {
        get { return offSec_; }
        set {
            offSec_ = value;
        }
    }
    private int offSec_;

    public const int NowSecFieldNumber = 8;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int NowSec {
        get { return nowSec_; }
        set {
            nowSec_ = value;
        }
    }
    private int nowSec_;

    public const int OnLevelFieldNumber = 9;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int OnLevel {
        get { return onLevel_; }
        set {
            onLevel_ = value;
        }
    }
    private int onLevel_;
    
    public const int KUidFieldNumber = 99;
    private string kUid_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string KUid {
        get { return kUid_; }
        set {
            kUid_ = ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as Proto_SC_SkyDropRedPack);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Proto_SC_SkyDropRedPack other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Type != other.Type) return false;
        if (Id != other.Id) return false;
        if (Got != other.Got) return false;
        if(!ret_.Equals(other.ret_)) return false;
        if (!Map.Equals(other.Map)) return false;
        if (OnSec != other.OnSec) return false;
        if (OffSec != other.OffSec) return false;
        if (NowSec != other.NowSec) return false;
        if (OnLevel != other.OnLevel) return false;
        if (KUid != other.KUid) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (Type.Length != 0) hash ^= Type.GetHashCode();
        if (Id != 0) hash ^= Id.GetHashCode();
        if (Got != false) hash ^= Got.GetHashCode();
        hash ^= ret_.GetHashCode();
        hash ^= Map.GetHashCode();
        if (OnSec != 0) hash ^= OnSec.GetHashCode();
        if (OffSec != 0) hash ^= OffSec.GetHashCode();
        if (NowSec != 0) hash ^= NowSec.GetHashCode();
        if (OnLevel != 0) hash ^= OnLevel.GetHashCode();
        if (KUid.Length != 0) hash ^= KUid.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString() {
        return JsonFormatter.ToDiagnosticString(this);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (Type.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Type);
        }
        if (Id != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Id);
        }
        if (Got != false) {
            output.WriteRawTag(24);
            output.WriteBool(Got);
        }
        ret_.WriteTo(ref output, _repeated_ret_codec);
        map_.WriteTo(ref output, _map_map_codec);
        if (OnSec != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(OnSec);
        }
        if (OffSec != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(OffSec);
        }
        if (NowSec != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(NowSec);
        }
        if (OnLevel != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(OnLevel);
        }
        if (KUid.Length != 0) {
            output.WriteRawTag(154, 6);
            output.WriteString(KUid);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (Type.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
        }
        if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
        }
        if (Got != false) {
            size += 1 + 1;
        }
        size += ret_.CalculateSize(_repeated_ret_codec);
        size += map_.CalculateSize(_map_map_codec);
        if (OnSec != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(OnSec);
        }
        if (OffSec != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(OffSec);
        }
        if (NowSec != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(NowSec);
        }
        if (OnLevel != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(OnLevel);
        }
        if (KUid.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Proto_SC_SkyDropRedPack other) {
        if (other == null) {
            return;
        }
        if (other.Type.Length != 0) {
            Type = other.Type;
        }
        if (other.Id != 0) {
            Id = other.Id;
        }
        if (other.Got != false) {
            Got = other.Got;
        }
        ret_.Add(other.ret_);
        map_.Add(other.map_);
        if (other.OnSec != 0) {
            OnSec = other.OnSec;
        }
        if (other.OffSec != 0) {
            OffSec = other.OffSec;
        }
        if (other.NowSec != 0) {
            NowSec = other.NowSec;
        }
        if (other.OnLevel != 0) {
            OnLevel = other.OnLevel;
        }
        if (other.KUid.Length != 0) {
            KUid = other.KUid;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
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
                    Id = input.ReadInt32();
                    break;
                }
                case 24: {
                    Got = input.ReadBool();
                    break;
                }
                case 34: {
                    ret_.AddEntriesFrom(ref input, _repeated_ret_codec);
                    break;
                }
                case 42: {
                    map_.AddEntriesFrom(ref input, _map_map_codec);
                    break;
                }
                case 48: {
                    OnSec = input.ReadInt32();
                    break;
                }
                case 56: {
                    OffSec = input.ReadInt32();
                    break;
                }
                case 64: {
                    NowSec = input.ReadInt32();
                    break;
                }
                case 72: {
                    OnLevel = input.ReadInt32();
                    break;
                }
                case 794: {
                    KUid = input.ReadString();
                    break;
                }
            }
        }
    }
    
    private static readonly pb::MessageParser<Proto_SC_SkyDropRedPack> _parser = new pb::MessageParser<Proto_SC_SkyDropRedPack>(() => new Proto_SC_SkyDropRedPack());

    private static readonly pb::FieldCodec<Proto_AwardData> _repeated_ret_codec
        = pb::FieldCodec.ForMessage(34, Proto_AwardData.Parser);

    private static readonly pb::Collections.MapField<int, Proto_SkyRedPackStatus>.Codec _map_map_codec
        = new pb::Collections.MapField<int, Proto_SkyRedPackStatus>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, Proto_SkyRedPackStatus.Parser), 42);
}
