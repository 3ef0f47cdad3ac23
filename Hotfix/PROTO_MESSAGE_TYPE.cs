/// <summary>
/// Lists three protobuf enum values; ADD is 1 and DEL is 2, and ALL is 0, so an unset field of this
/// type decodes as ALL.
/// </summary>
public enum PROTO_MESSAGE_TYPE {
	[Google.Protobuf.Reflection.OriginalName("PROTO_MESSAGE_TYPE_ALL")] PROTO_MESSAGE_TYPE_ALL = 0,
	[Google.Protobuf.Reflection.OriginalName("PROTO_MESSAGE_TYPE_ADD")] PROTO_MESSAGE_TYPE_ADD = 1,
	[Google.Protobuf.Reflection.OriginalName("PROTO_MESSAGE_TYPE_DEL")] PROTO_MESSAGE_TYPE_DEL = 2,
}
