using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The family store, store tab 7, shown inside the family screen: ShopManager hands it the tab's
/// goods while it is open. Buying one of the chosen goods is refused when its price is more than
/// the family contribution held.
/// </summary>
public class FamilyStoreChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familystorechildpanel.prefab";
    public const int TabIndex = 7;
    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_itemList;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Buy;

    private List<Proto_ShopItemData> goods = new List<Proto_ShopItemData>();
    private Dictionary<int, Com_StoreItem> storeItemDict;
    private string m_Uid;
    private int selectedIndex = -1;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_GRoll_itemList = objs[0] as LoopGridScroll;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[1] as ExportUI);
        m_Btn_Buy = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_itemList = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Buy = null;
    }

    protected override void OnShow()
    {
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        m_GRoll_itemList.OnCellValid = OnCellCallback;
        m_Btn_Buy.onClick.AddListener(BuyCommodity);
        base.TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(OnEvent));
    }

    protected override void OnDestroy()
    {
        foreach (var kv in storeItemDict)
        {
            kv.Value.ClearGeneralObjects();
        }
        storeItemDict = null;
        goods.Clear();
        selectedIndex = -1;
    }

    private void OnEvent(SHOP_TYPE_EVENT type, object obj)
    {
        var info = obj as Proto_SC_Shop;
        if (type == SHOP_TYPE_EVENT.REFRESH && info.TabIndex == TabIndex)
        {
            goods = info.Items.ToList();
            selectedIndex = -1;
            m_GRoll_itemList.Load(goods.Count);
        }
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        int id = obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(id))
        {
            var item = new Com_StoreItem();
            item.InitGeneralObjects(obj);
            item.toggle.group = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItemDict.Add(id, item);
        }
        var row = storeItemDict[id];
        row.SetShopItemData(goods[index], PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE, m_Uid);
        row.toggle.onValueChanged.RemoveAllListeners();
        row.toggle.SetIsOnWithoutNotify(index == selectedIndex);
        row.toggle.onValueChanged.AddListener(ison =>
        {
            row.SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;
                m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE, goods[index].Price, true);
            }
        });
    }

    private void BuyCommodity()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        if (!m_Com_Money.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE, m_Com_Money.m_Num, m_Uid);
            return;
        }
        Manager<ShopManager>.Instance.SendBuy("购买商品", TabIndex, goods[selectedIndex].Index, 1, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE);
    }
}
