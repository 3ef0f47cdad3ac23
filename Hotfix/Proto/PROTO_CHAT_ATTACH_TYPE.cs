/*
 * Lists the kinds of attachment a chat entry can carry, player through URL, numbered 0 to 7 in
 * order. Each OriginalName attribute gives the protobuf name that reflection matches. The values
 * are sequential, not bits, so OR-ing them collides: ITEM | PET gives 3, which is TEAM.
 */
namespace Proto {
  /// <summary>
  ///* [服务器推送]
  ///* 聊天记录条目
  /// </summary>
  public enum PROTO_CHAT_ATTACH_TYPE {
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_PLAYER")]
    PROTO_CHAT_ATTACH_TYPE_PLAYER = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_ITEM")]
    PROTO_CHAT_ATTACH_TYPE_ITEM = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_PET")]
    PROTO_CHAT_ATTACH_TYPE_PET = 2,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_TEAM")]
    PROTO_CHAT_ATTACH_TYPE_TEAM = 3,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_FAMILY")]
    PROTO_CHAT_ATTACH_TYPE_FAMILY = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_WATCH")]
    PROTO_CHAT_ATTACH_TYPE_WATCH = 5,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_TASK")]
    PROTO_CHAT_ATTACH_TYPE_TASK = 6,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAT_ATTACH_TYPE_URL")]
    PROTO_CHAT_ATTACH_TYPE_URL = 7,
  }
}
