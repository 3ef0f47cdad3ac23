/// <summary>
/// Kind of an award entry (Proto_AwardData.Tp): an item or a currency, in the order of
/// Proto_AwardData.Types.Type.
/// </summary>
public enum PROTO_ITEM_TYPE {
  REWARD_ITEM = 0,
  REWARD_CURRENCY = 1,
}
