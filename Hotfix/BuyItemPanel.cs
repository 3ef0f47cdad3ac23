/*
 * Confirmation dialog for a purchase, driven entirely by the BuyItemData passed to Open(object).
 * OnShow wires the close, cancel, background and confirm buttons, copies the title and button
 * captions, then picks the pet layout or the normal layout from isPet. The normal layout fills one
 * slot from an award, an item or a pet, plus a cost line. The pet layout fills two optional slots,
 * one for the currency and one for the required item. Confirm runs the data's callback and then
 * closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg.Currency;

public class BuyItemPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/buyitempanel.prefab";
    public ReferenceCollector collector;

    public Button m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Normal;
    public Com_Money m_Com_Money;
    public Com_PetAndItem m_Com_PetAndItem;
    public TextMeshProUGUI m_Txt_itemName;
    public GameObject m_Obj_Pet;
    public Com_PetAndItem m_Com_PetAndItem1;
    public Com_PetAndItem m_Com_PetAndItem2;
    public CustomButton m_Btn_confirm;
    public CustomButton m_Btn_cancle;

    private System.Action doOnConfirm;
    private BuyItemData m_itemData;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap is read by position. Indices 4, 5, 8 and 9 are nested ExportUI blocks with
        // their own wrapper objects, which ClearGeneralObjects must clear before it drops them.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_Normal = objs[3] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[5] as ExportUI);
        m_Txt_itemName = objs[6] as TextMeshProUGUI;
        m_Obj_Pet = objs[7] as GameObject;
        m_Com_PetAndItem1 = new Com_PetAndItem();
        m_Com_PetAndItem1.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_PetAndItem2 = new Com_PetAndItem();
        m_Com_PetAndItem2.InitGeneralObjects(objs[9] as ExportUI);
        m_Btn_confirm = objs[10] as CustomButton;
        m_Btn_cancle = objs[11] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_Obj_Normal = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_itemName = null;
        m_Obj_Pet = null;
        m_Com_PetAndItem1.ClearGeneralObjects();
        m_Com_PetAndItem1 = null;
        m_Com_PetAndItem2.ClearGeneralObjects();
        m_Com_PetAndItem2 = null;
        m_Btn_confirm = null;
        m_Btn_cancle = null;
    }

    public BuyItemPanel() : base(EUILayer.UIPanel)
    {
    }

    public void Open(object obj)
    {
        // The explicit cast throws if obj is not a BuyItemData. The data is stored before Open
        // because OnShow reads it.
        m_itemData = (BuyItemData)obj;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_cancle.onClick.AddListener(Close);
        m_Btn_confirm.onClick.AddListener(OnClickConfirm);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        doOnConfirm = m_itemData._callback;
        m_Txt_Title.text = m_itemData.title;
        m_Btn_confirm.GetComponentInChildren<TextMeshProUGUI>().text = m_itemData.submitname;
        m_Btn_cancle.GetComponentInChildren<TextMeshProUGUI>().text = m_itemData.cancelname;
        if (m_itemData.isPet)
        {
            RefreshPet();
        }
        else
        {
            RefreshNormal();
        }
    }

    private void RefreshPet()
    {
        m_Obj_Normal.SetActive(false);
        m_Obj_Pet.SetActive(true);
        // A slot is shown only for a positive count. For example, currNum 0 hides the currency
        // slot, while needItemNum 3 still shows the required item.
        if (m_itemData.currNum > 0)
        {
            m_Com_PetAndItem1.SetData(m_itemData.currType, m_itemData.currNum);
            m_Com_PetAndItem1.collector.gameObject.SetActive(true);
        }
        else
        {
            m_Com_PetAndItem1.collector.gameObject.SetActive(false);
        }

        if (m_itemData.needItemNum > 0)
        {
            m_Com_PetAndItem2.SetData(m_itemData.needItemData, m_itemData.needItemNum);
            m_Com_PetAndItem2.collector.gameObject.SetActive(true);
        }
        else
        {
            m_Com_PetAndItem2.collector.gameObject.SetActive(false);
        }
    }

    private void RefreshNormal()
    {
        m_Obj_Normal.SetActive(true);
        m_Obj_Pet.SetActive(false);
        // An award fills the slot first. Tp 1 uses the item record and itemNum. Tp 3 treats Id as
        // a currency, hides the pet head and shows the currency icon. Any other Tp leaves the slot
        // untouched.
        if (m_itemData.awardItem != null)
        {
            Proto_AwardData awardItem = m_itemData.awardItem;
            //物品
            if (awardItem.Tp == 1)
            {
                m_Com_PetAndItem.SetData(awardItem.Item, m_itemData.itemNum,m_itemData.showAppaisal);
                m_Txt_itemName.text = awardItem.Item.Name;
            }
            //货币
            else if (awardItem.Tp == 3)
            {
                m_Com_PetAndItem.m_Com_Item.SetCurrencyData((PROTO_CURRENCY)awardItem.Id);
                m_Com_PetAndItem.m_Com_PetHead.collector.gameObject.SetActive(false);
                m_Com_PetAndItem.m_Com_Item.collector.gameObject.SetActive(true);
                CurrencyTypeConfig ctc = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[awardItem.Id];
                // Name and count are joined with no separator, so a config name X with count 50
                // becomes X50.
                m_Txt_itemName.text = string.Format("{0}{1}", ctc.Name, awardItem.Count);
            }
        }

        // This runs after the award, so an item or pet in the same data overwrites the slot and
        // name set above, and item takes precedence over petInfo. The amount shown is itemNum
        // times itemCount, so 2 per bundle times 5 bundles shows 10.
        if (m_itemData.item != null)
        {
            m_Com_PetAndItem.SetData(m_itemData.item, m_itemData.itemNum * m_itemData.itemCount,m_itemData.showAppaisal);
            m_Txt_itemName.text = m_itemData.item.Name;
        }
        else if (m_itemData.petInfo != null)
        {
            m_Com_PetAndItem.SetData(m_itemData.petInfo);
            m_Txt_itemName.text = m_itemData.petInfo.Name;
        }

        // The cost line is filled in every normal layout, using the selected player's uid and
        // currNum of currType.
        m_Com_Money.SetData(PlayerDataHolder.SelectPlayerUid, m_itemData.currType,
            m_itemData.currNum, true, "#D1EA29", "#FF7E56");
    }

    protected override void OnDestroy()
    {
        doOnConfirm = null;
        m_itemData = null;
    }

    private void OnClickConfirm()
    {
        // The callback is optional, and the dialog closes whether or not one was given.
        doOnConfirm?.Invoke();
        Close();
    }
}
