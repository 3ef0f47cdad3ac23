/// <summary>
/// Values must match the server's protobuf enum; the attribute keeps the original proto name.
/// </summary>
public enum PROTO_CHANNEL_TYPE {
  /// <summary>
  /// 世界
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_WORLD")]
  PROTO_CHANNEL_TYPE_WORLD = 0,
  /// <summary>
  /// 附近
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_NORMAL")]
  PROTO_CHANNEL_TYPE_NORMAL = 1,
  /// <summary>
  /// 家族
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_FAMILY")]
  PROTO_CHANNEL_TYPE_FAMILY = 2,
  /// <summary>
  /// 队伍
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_PARTY")]
  PROTO_CHANNEL_TYPE_PARTY = 3,
  /// <summary>
  /// 系统
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_SYSTEM")]
  PROTO_CHANNEL_TYPE_SYSTEM = 4,
  /// <summary>
  /// 朋友
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_FRIEND")]
  PROTO_CHANNEL_TYPE_FRIEND = 5,
  /// <summary>
  /// 综合
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_COMPOSITIVE")]
  PROTO_CHANNEL_TYPE_COMPOSITIVE = 6,
  /// <summary>
  /// GM
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_GM")]
  PROTO_CHANNEL_TYPE_GM = 7,
  /// <summary>
  /// 组队频道
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_TEAM")]
  PROTO_CHANNEL_TYPE_TEAM = 8,
  /// <summary>
  /// 星球频道
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_PLANET")]
  PROTO_CHANNEL_TYPE_PLANET = 9,
  /// <summary>
  /// 最大頻道數目
  /// </summary>
  [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHANNEL_TYPE_MAX_")]
  PROTO_CHANNEL_TYPE_MAX_ = 10,
}
