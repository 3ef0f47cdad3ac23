using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One goods row of a store list (NPC store, score store, stall, pet and skin stores): the goods'
/// icon, name and unit price. The row's own Toggle joins the list's ToggleGroup; SetNameColor marks
/// the selected row.
/// </summary>
public class Com_StoreItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_storeitem.prefab";
    public ReferenceCollector collector;
    public CustomToggle toggle;
    public Com_PetAndItem m_Com_PetAndItem;
    public TextMeshProUGUI m_Txt_Name;
    public Com_Money m_Com_Money;

    /// <summary>
    /// Index, in the main player's item list, of the item that a sell, repair or appraisal row shows.
    /// </summary>
    public int m_ItemIndex = -1;

    private static readonly Color selectedColor = new Color(1f, 0.843f, 0.243f);
    private Color normalColor;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[2] as ExportUI);
        // The toggle sits on the collector's own object.
        toggle = collector.GetComponent<CustomToggle>();
        normalColor = m_Txt_Name.color;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        toggle = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_Name = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
    }

    public void SetNameColor(bool selected)
    {
        m_Txt_Name.color = selected ? selectedColor : normalColor;
    }

    /// <summary>
    /// A row for one of the main player's items (sell, repair, appraisal): index is its place in the
    /// player's item list.
    /// </summary>
    public void SetData(int index, int price, PROTO_CURRENCY priceType)
    {
        m_ItemIndex = index;
        var data = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid)[index].data;
        m_Com_PetAndItem.SetData(data, data.Pile, false);
        m_Txt_Name.text = data.Name;
        m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, price);
    }

    /// <summary>
    /// An NPC store goods row known by its picture number, price and name only.
    /// </summary>
    public void SetSimpleData(int grano, int price, PROTO_CURRENCY priceType, string name)
    {
        m_Com_PetAndItem.SetItemIcom(grano);
        m_Txt_Name.text = name;
        m_Com_Money.collector.gameObject.SetActive(true);
        m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, price, true);
    }

    /// <summary>
    /// An exchange row: what is given and how many of the needed item it costs.
    /// </summary>
    public void SetData(Proto_Shop.Types.Exchanges data)
    {
        m_Com_PetAndItem.SetItemIcom(data.Grano);
        m_Txt_Name.text = data.Name;
        m_Com_Money.collector.gameObject.SetActive(false);
    }

    /// <summary>
    /// A stall goods row: type 1 is an item, any other a pet. Prices of type 0 are in coins, others
    /// in crystal, as the stall computes them.
    /// </summary>
    public void SetData(Proto_CommodityInfo info, bool showPrice, bool compare)
    {
        if (info.Type == 1)
        {
            m_Com_PetAndItem.SetData(info.Item, info.Item.Pile, false);
            m_Txt_Name.text = info.Item.Name;
        }
        else
        {
            m_Com_PetAndItem.SetData(info.Pet);
            m_Txt_Name.text = info.Pet.Name;
        }
        m_Com_Money.collector.gameObject.SetActive(showPrice);
        var type = info.PricType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, type, info.Pric, compare);
    }

    /// <summary>
    /// A store row priced in one currency (the skin store).
    /// </summary>
    public void SetShopItemData(Proto_ShopItemData info, PROTO_CURRENCY costType, string uid)
    {
        m_Com_PetAndItem.SetData(info, 0);
        m_Txt_Name.text = GetName(info.Item[0]);
        m_Com_Money.collector.gameObject.SetActive(true);
        m_Com_Money.SetData(uid, costType, info.Price, true);
    }

    /// <summary>
    /// A score store row: the first item of the goods, priced in the tab's score.
    /// </summary>
    public void SetScoreStoreData(Proto_ShopCfgScore info, PROTO_CURRENCY costType, string uid)
    {
        var goods = info.Shop[0];
        m_Com_PetAndItem.SetData(1, goods.Id, goods.Count);
        m_Txt_Name.text = Manager<ItemManager>.Instance.ItemDic[goods.Id].Name;
        m_Com_Money.collector.gameObject.SetActive(true);
        m_Com_Money.SetData(uid, costType, info.Price, true);
    }

    /// <summary>
    /// A pet store row of a pet, priced in the currency of its type-3 price entry.
    /// </summary>
    public void SetShopPetData(Proto_ShopItemData info)
    {
        m_Com_PetAndItem.SetData(info, 0);
        m_Txt_Name.text = GetName(info.Item[0]);
        SetPetPrice(info, 3);
    }

    /// <summary>
    /// A pet store row of a ride card, priced in the item of its type-1 price entry.
    /// </summary>
    public void SetShoRideCardData(Proto_ShopItemData info)
    {
        m_Com_PetAndItem.SetData(info, 0);
        m_Txt_Name.text = GetName(info.Item[0]);
        SetPetPrice(info, 1);
    }

    /// <summary>
    /// The price entry of type tp; a special price of that type overrides it, with a special count of
    /// 0 keeping the normal count. No entry of that type hides the price.
    /// </summary>
    private void SetPetPrice(Proto_ShopItemData info, int tp)
    {
        int num = -1, id = 0;
        foreach (var p in info.PetPrice)
        {
            if (p.Tp != tp)
            {
                continue;
            }
            num = p.Count;
            id = tp == 1 ? p.Item.Id : p.Id;
            foreach (var s in info.PetSpecial)
            {
                if (s.Tp == tp)
                {
                    num = s.Count > 0 ? s.Count : p.Count;
                    id = s.Id;
                }
            }
        }
        m_Com_Money.collector.gameObject.SetActive(num >= 0);
        if (num < 0)
        {
            return;
        }
        if (tp == 1)
        {
            m_Com_Money.SetItem(id, num, "#77C200", "#FF7E56", false, PlayerDataHolder.MainPlayerUid);
        }
        else
        {
            m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, (PROTO_CURRENCY)id, num);
        }
    }

    private static string GetName(Proto_AwardData award)
    {
        switch (award.Tp)
        {
            case 1:
                return award.Item.Name;
            case 2:
            case 4:
                return award.Pet.Name;
            default:
                return $"{Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[award.Id].Name}{award.Count}";
        }
    }
}
