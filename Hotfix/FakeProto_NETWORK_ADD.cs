using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Moli;

public sealed class Proto_SC_JobSwitch : IMessage<Proto_SC_JobSwitch>, IMessage, IEquatable<Proto_SC_JobSwitch>, IDeepCloneable<Proto_SC_JobSwitch>, IBufferMessage
{
  private UnknownFieldSet _unknownFields;
  public const int TypeFieldNumber = 1;
  private static readonly FieldCodec<Proto_SwitchJob> _repeated_jobList_codec = FieldCodec.ForMessage<Proto_SwitchJob>(18U, Proto_SwitchJob.Parser);
  public const int JobListFieldNumber = 2;
  public const int IdFieldNumber = 3;
  private int id_;
  public const int MaxCountFieldNumber = 4;
  private int maxCount_;
  private static readonly MapField<int, Proto_AutoSkillInfo>.Codec _map_playerAutoSkills_codec = new MapField<int, Proto_AutoSkillInfo>.Codec(FieldCodec.ForInt32(8U, 0), FieldCodec.ForMessage<Proto_AutoSkillInfo>(18U, Proto_AutoSkillInfo.Parser), 42U);
  public const int PlayerAutoSkillsFieldNumber = 5;
  private static readonly MapField<string, Proto_AutoPetSkillInfo>.Codec _map_petsAutoSkills_codec = new MapField<string, Proto_AutoPetSkillInfo>.Codec(FieldCodec.ForString(10U, ""), FieldCodec.ForMessage<Proto_AutoPetSkillInfo>(18U, Proto_AutoPetSkillInfo.Parser), 50U);
  public const int PetsAutoSkillsFieldNumber = 6;
  public const int PlayerAutoSkillFlgFieldNumber = 7;
  private int playerAutoSkillFlg_;
  public const int PetAutoSkillFlgFieldNumber = 8;
  private int petAutoSkillFlg_;
  public const int KUidFieldNumber = 99;
  private static readonly MessageParser<Proto_SC_JobSwitch> _parser = new MessageParser<Proto_SC_JobSwitch>((Func<Proto_SC_JobSwitch>) (() => new Proto_SC_JobSwitch()));
  private string type_ = "";
  private readonly RepeatedField<Proto_SwitchJob> jobList_ = new RepeatedField<Proto_SwitchJob>();
  private readonly MapField<int, Proto_AutoSkillInfo> playerAutoSkills_ = new MapField<int, Proto_AutoSkillInfo>();
  private readonly MapField<string, Proto_AutoPetSkillInfo> petsAutoSkills_ = new MapField<string, Proto_AutoPetSkillInfo>();
  private string kUid_ = "";

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public static MessageParser<Proto_SC_JobSwitch> Parser
  {
    get
    {return _parser;}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public static MessageDescriptor Descriptor
  {
    get
    {return (MessageDescriptor) GameReflection.Descriptor.MessageTypes[0];}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  MessageDescriptor IMessage.Descriptor
  {
    get
    {return Proto_SC_JobSwitch.Descriptor;}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_SC_JobSwitch()
  {}

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_SC_JobSwitch(Proto_SC_JobSwitch other)
    : this()
  {
    this.type_ = other.type_;
    this.jobList_ = other.jobList_.Clone();
    this.id_ = other.id_;
    this.maxCount_ = other.maxCount_;
    this.playerAutoSkills_ = other.playerAutoSkills_.Clone();
    this.petsAutoSkills_ = other.petsAutoSkills_.Clone();
    this.playerAutoSkillFlg_ = other.playerAutoSkillFlg_;
    this.petAutoSkillFlg_ = other.petAutoSkillFlg_;
    this.kUid_ = other.kUid_;
    this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_SC_JobSwitch Clone()
  {
    return new Proto_SC_JobSwitch(this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public string Type
  {
    get
    {
      return this.type_;
    }
    set
    {
      this.type_ = ProtoPreconditions.CheckNotNull<string>(value, "value");
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public RepeatedField<Proto_SwitchJob> JobList
  {
    get
    {
      return this.jobList_;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int Id
  {
    get
    {
      return this.id_;
    }
    set
    {
      this.id_ = value;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int MaxCount
  {
    get
    {
      return this.maxCount_;
    }
    set
    {
      this.maxCount_ = value;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public MapField<int, Proto_AutoSkillInfo> PlayerAutoSkills
  {
    get
    {
      return this.playerAutoSkills_;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public MapField<string, Proto_AutoPetSkillInfo> PetsAutoSkills
  {
    get
    {
      return this.petsAutoSkills_;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int PlayerAutoSkillFlg
  {
    get
    {
      return this.playerAutoSkillFlg_;
    }
    set
    {
      this.playerAutoSkillFlg_ = value;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int PetAutoSkillFlg
  {
    get
    {
      return this.petAutoSkillFlg_;
    }
    set
    {
      this.petAutoSkillFlg_ = value;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public string KUid
  {
    get
    {
      return this.kUid_;
    }
    set
    {
      this.kUid_ = ProtoPreconditions.CheckNotNull<string>(value, "value");
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override bool Equals(object other)
  {
    return this.Equals(other as Proto_SC_JobSwitch);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public bool Equals(Proto_SC_JobSwitch other)
  {
    if (other == null)
      return false;
    if (other == this)
      return true;
    if (this.Type != other.Type)
      return false;
    if (!this.jobList_.Equals(other.jobList_))
      return false;
    if (this.Id != other.Id)
      return false;
    if (this.MaxCount != other.MaxCount)
      return false;
    if (!this.PlayerAutoSkills.Equals(other.PlayerAutoSkills))
      return false;
    if (!this.PetsAutoSkills.Equals(other.PetsAutoSkills))
      return false;
    if (this.PlayerAutoSkillFlg != other.PlayerAutoSkillFlg)
      return false;
    if (this.PetAutoSkillFlg != other.PetAutoSkillFlg)
      return false;
    if (this.KUid != other.KUid)
      return false;
    return object.Equals((object) this._unknownFields, (object) other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override int GetHashCode()
  {
    int num = 1;
    if (this.Type.Length != 0)
      num ^= this.Type.GetHashCode();
    int hashCode = num ^ this.jobList_.GetHashCode();
    if (this.Id != 0)
      hashCode ^= this.Id.GetHashCode();
    if (this.MaxCount != 0)
      hashCode ^= this.MaxCount.GetHashCode();
    int num1 = hashCode ^ this.PlayerAutoSkills.GetHashCode() ^ this.PetsAutoSkills.GetHashCode();
    if (this.PlayerAutoSkillFlg != 0)
      num1 ^= this.PlayerAutoSkillFlg.GetHashCode();
    if (this.PetAutoSkillFlg != 0)
      num1 ^= this.PetAutoSkillFlg.GetHashCode();
    if (this.KUid.Length != 0)
      num1 ^= this.KUid.GetHashCode();
    if (this._unknownFields != null)
      num1 ^= this._unknownFields.GetHashCode();
    return num1;
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override string ToString()
  {
    return JsonFormatter.ToDiagnosticString((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void WriteTo(CodedOutputStream output)
  {
    output.WriteRawMessage((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  void IBufferMessage.InternalWriteTo(ref WriteContext output)
  {
    if (this.Type.Length != 0)
    {
      output.WriteRawTag((byte) 10);
      output.WriteString(this.Type);
    }
    this.jobList_.WriteTo(ref output, Proto_SC_JobSwitch._repeated_jobList_codec);
    if (this.Id != 0)
    {
      output.WriteRawTag((byte) 24);
      output.WriteInt32(this.Id);
    }
    if (this.MaxCount != 0)
    {
      output.WriteRawTag((byte) 32);
      output.WriteInt32(this.MaxCount);
    }
    this.playerAutoSkills_.WriteTo(ref output, Proto_SC_JobSwitch._map_playerAutoSkills_codec);
    this.petsAutoSkills_.WriteTo(ref output, Proto_SC_JobSwitch._map_petsAutoSkills_codec);
    if (this.PlayerAutoSkillFlg != 0)
    {
      output.WriteRawTag((byte) 56);
      output.WriteInt32(this.PlayerAutoSkillFlg);
    }
    if (this.PetAutoSkillFlg != 0)
    {
      output.WriteRawTag((byte) 64);
      output.WriteInt32(this.PetAutoSkillFlg);
    }
    if (this.KUid.Length != 0)
    {
      output.WriteRawTag((byte) 154, (byte) 6);
      output.WriteString(this.KUid);
    }
    if (this._unknownFields == null)
      return;
    this._unknownFields.WriteTo(ref output);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int CalculateSize()
  {
    int num = 0;
    if (this.Type.Length != 0)
      num += 1 + CodedOutputStream.ComputeStringSize(this.Type);
    int val1 = num + this.jobList_.CalculateSize(Proto_SC_JobSwitch._repeated_jobList_codec);
    if (this.Id != 0)
      val1 += 1 + CodedOutputStream.ComputeInt32Size(this.Id);
    if (this.MaxCount != 0)
      val1 += 1 + CodedOutputStream.ComputeInt32Size(this.MaxCount);
    int num1 = val1 + this.playerAutoSkills_.CalculateSize(Proto_SC_JobSwitch._map_playerAutoSkills_codec) + this.petsAutoSkills_.CalculateSize(Proto_SC_JobSwitch._map_petsAutoSkills_codec);
    if (this.PlayerAutoSkillFlg != 0)
      num1 += 1 + CodedOutputStream.ComputeInt32Size(this.PlayerAutoSkillFlg);
    if (this.PetAutoSkillFlg != 0)
      num1 += 1 + CodedOutputStream.ComputeInt32Size(this.PetAutoSkillFlg);
    if (this.KUid.Length != 0)
      num1 += 2 + CodedOutputStream.ComputeStringSize(this.KUid);
    if (this._unknownFields != null)
      num1 += this._unknownFields.CalculateSize();
    return num1;
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_SC_JobSwitch other)
  {
    if (other == null)
      return;
    if (other.Type.Length != 0)
      this.Type = other.Type;
    this.jobList_.Add((IEnumerable<Proto_SwitchJob>) other.jobList_);
    if (other.Id != 0)
      this.Id = other.Id;
    if (other.MaxCount != 0)
      this.MaxCount = other.MaxCount;
    this.playerAutoSkills_.Add((IDictionary<int, Proto_AutoSkillInfo>) other.playerAutoSkills_);
    this.petsAutoSkills_.Add((IDictionary<string, Proto_AutoPetSkillInfo>) other.petsAutoSkills_);
    if (other.PlayerAutoSkillFlg != 0)
      this.PlayerAutoSkillFlg = other.PlayerAutoSkillFlg;
    if (other.PetAutoSkillFlg != 0)
      this.PetAutoSkillFlg = other.PetAutoSkillFlg;
    if (other.KUid.Length != 0)
      this.KUid = other.KUid;
    this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void MergeFrom(CodedInputStream input)
  {
    input.ReadRawMessage((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  void IBufferMessage.InternalMergeFrom(ref ParseContext input)
  {
    uint num;
    while ((num = input.ReadTag()) != 0U)
    {
      switch (num)
      {
        case 10:
          this.Type = input.ReadString();
          continue;
        case 18:
          this.jobList_.AddEntriesFrom(ref input, Proto_SC_JobSwitch._repeated_jobList_codec);
          continue;
        case 24:
          this.Id = input.ReadInt32();
          continue;
        case 32:
          this.MaxCount = input.ReadInt32();
          continue;
        case 42:
          this.playerAutoSkills_.AddEntriesFrom(ref input, Proto_SC_JobSwitch._map_playerAutoSkills_codec);
          continue;
        case 50:
          this.petsAutoSkills_.AddEntriesFrom(ref input, Proto_SC_JobSwitch._map_petsAutoSkills_codec);
          continue;
        case 56:
          this.PlayerAutoSkillFlg = input.ReadInt32();
          continue;
        case 64:
          this.PetAutoSkillFlg = input.ReadInt32();
          continue;
        case 794:
          this.KUid = input.ReadString();
          continue;
        default:
          this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
          continue;
      }
    }
  }
}


public sealed class Proto_CS_FlashSale : IMessage<Proto_CS_FlashSale>, IMessage, IEquatable<Proto_CS_FlashSale>, IDeepCloneable<Proto_CS_FlashSale>, IBufferMessage
{
  private UnknownFieldSet _unknownFields;
  public const int TypeFieldNumber = 1;
  public const int IndexFieldNumber = 2;
  private int index_;
  public const int KUidFieldNumber = 99;
  private static readonly MessageParser<Proto_CS_FlashSale> _parser = new MessageParser<Proto_CS_FlashSale>((Func<Proto_CS_FlashSale>) (() => new Proto_CS_FlashSale()));
  private string type_ = "";
  private string kUid_ = "";

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public static MessageParser<Proto_CS_FlashSale> Parser
  {
    get
    {return _parser;}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public static MessageDescriptor Descriptor
  {
    get
    {return (MessageDescriptor) GameReflection.Descriptor.MessageTypes[1];}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  MessageDescriptor IMessage.Descriptor
  {
    get
    {return Proto_CS_FlashSale.Descriptor;}
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_CS_FlashSale()
  {}

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_CS_FlashSale(Proto_CS_FlashSale other)
    : this()
  {
    this.type_ = other.type_;
    this.index_ = other.index_;
    this.kUid_ = other.kUid_;
    this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public Proto_CS_FlashSale Clone()
  {
    return new Proto_CS_FlashSale(this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public string Type
  {
    get
    {
      return this.type_;
    }
    set
    {
      this.type_ = ProtoPreconditions.CheckNotNull<string>(value, "value");
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int Index
  {
    get
    {
      return this.index_;
    }
    set
    {
      this.index_ = value;
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public string KUid
  {
    get
    {
      return this.kUid_;
    }
    set
    {
      this.kUid_ = ProtoPreconditions.CheckNotNull<string>(value, "value");
    }
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override bool Equals(object other)
  {
    return this.Equals(other as Proto_CS_FlashSale);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public bool Equals(Proto_CS_FlashSale other)
  {
    if (other == null)
      return false;
    if (other == this)
      return true;
    if (this.Type != other.Type)
      return false;
    if (this.Index != other.Index)
      return false;
    if (this.KUid != other.KUid)
      return false;
    return object.Equals((object) this._unknownFields, (object) other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override int GetHashCode()
  {
    int num = 1;
    if (this.Type.Length != 0)
      num ^= this.Type.GetHashCode();
    if (this.Index != 0)
      num ^= this.Index.GetHashCode();
    if (this.KUid.Length != 0)
      num ^= this.KUid.GetHashCode();
    if (this._unknownFields != null)
      num ^= this._unknownFields.GetHashCode();
    return num;
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public override string ToString()
  {
    return JsonFormatter.ToDiagnosticString((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void WriteTo(CodedOutputStream output)
  {
    output.WriteRawMessage((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  void IBufferMessage.InternalWriteTo(ref WriteContext output)
  {
    if (this.Type.Length != 0)
    {
      output.WriteRawTag((byte) 10);
      output.WriteString(this.Type);
    }
    if (this.Index != 0)
    {
      output.WriteRawTag((byte) 16);
      output.WriteInt32(this.Index);
    }
    if (this.KUid.Length != 0)
    {
      output.WriteRawTag((byte) 154, (byte) 6);
      output.WriteString(this.KUid);
    }
    if (this._unknownFields == null)
      return;
    this._unknownFields.WriteTo(ref output);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public int CalculateSize()
  {
    int num = 0;
    if (this.Type.Length != 0)
      num += 1 + CodedOutputStream.ComputeStringSize(this.Type);
    if (this.Index != 0)
      num += 1 + CodedOutputStream.ComputeInt32Size(this.Index);
    if (this.KUid.Length != 0)
      num += 2 + CodedOutputStream.ComputeStringSize(this.KUid);
    if (this._unknownFields != null)
      num += this._unknownFields.CalculateSize();
    return num;
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_CS_FlashSale other)
  {
    if (other == null)
      return;
    if (other.Type.Length != 0)
      this.Type = other.Type;
    if (other.Index != 0)
      this.Index = other.Index;
    if (other.KUid.Length != 0)
      this.KUid = other.KUid;
    this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  public void MergeFrom(CodedInputStream input)
  {
    input.ReadRawMessage((IMessage) this);
  }

  [DebuggerNonUserCode]
  [GeneratedCode("protoc", null)]
  void IBufferMessage.InternalMergeFrom(ref ParseContext input)
  {
    uint num;
    while ((num = input.ReadTag()) != 0U)
    {
      switch (num)
      {
        case 10:
          this.Type = input.ReadString();
          continue;
        case 16:
          this.Index = input.ReadInt32();
          continue;
        case 794:
          this.KUid = input.ReadString();
          continue;
        default:
          this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
          continue;
      }
    }
  }
}
