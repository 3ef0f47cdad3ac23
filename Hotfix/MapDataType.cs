/// <summary>
/// Map data kinds; each OriginalName attribute keeps the protobuf name for reflection lookups.
/// </summary>
public enum MapDataType {
  [Google.Protobuf.Reflection.OriginalNameAttribute("None")]
  None = 0,
  [Google.Protobuf.Reflection.OriginalNameAttribute("UpdateObjInfo")]
  UpdateObjInfo = 1,
  [Google.Protobuf.Reflection.OriginalNameAttribute("WatchEvent")]
  WatchEvent = 2,
}
