using System.Collections.Generic;

/// <summary>
/// A player's item slots, as PlayerDataHolder keeps them: the worn equipment first, then the
/// backpack.
/// </summary>
public class ItemDataList : List<ItemData>
{
}
