/// <summary>
/// What BuyItemPanel confirms: the texts, the price, and what is bought (an award, an item or a
/// pet), or, for a pet or ride card, the currency and item it costs. _callback runs on confirm.
/// </summary>
public class BuyItemData
{
    public string title;
    public string submitname = "确定";
    public string cancelname = "取消";
    public System.Action _callback;

    public bool isPet;
    public PROTO_CURRENCY currType;
    public int currNum;
    public cfg.Item.ItemConfig needItemData;
    public int needItemNum;

    public Proto_AwardData awardItem;
    public Proto_ItemData item;
    public Proto_PetInfo petInfo;
    public int itemNum;
    public int itemCount = 1;
    public bool showAppaisal = true;
}
