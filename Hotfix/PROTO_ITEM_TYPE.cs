/// <summary>
/// Kind of a table award entry (Award_s.Type): 1 an item, 3 a currency, as the tables' award kinds
/// (and Com_PetAndItem.SetData) read them.
/// </summary>
public enum PROTO_ITEM_TYPE {
  REWARD_ITEM = 1,
  REWARD_CURRENCY = 3,
}
