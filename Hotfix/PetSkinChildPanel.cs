/*
 * Store tab that lists pet skins in a recycled grid on the left and shows the chosen skin's name,
 * 3D model, price and attribute bonuses on the right, with a crystal buy button. Open stores the
 * shop reply, and OnShow wires the grid, the model helper and the button, then loads the grid. The
 * grid calls OnPetSkinCallback for each visible cell. Turning a cell's toggle on records that cell
 * and its data index in m_LastId and m_LastIdx, which RefreshSkinShow, OnClickBuySkin and
 * BuyCommoditySure all read. A newer shop reply goes through RefreshSkinShow(info), which replaces
 * the item copy and redraws both sides.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PetSkinChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/petskinchildpanel.prefab";

    public ReferenceCollector collector;
    //左侧皮肤列表
    public LoopGridScroll m_GRoll_LeftView;
    public Com_StoreItem m_Com_StoreItem1;
    //右侧
    public TextMeshProUGUI m_Txt_HeadGearName;
    //宠物模型
    public Com_Character m_Com_Character;
    public GameObject m_Obj_AttrContent;
    public PetSkinAttrItem m_Com_PetSkinAttrItem;
    public TextMeshProUGUI m_Txt_Money;
    public CustomButton m_Btn_Buy;

    private string m_Uid;
    //皮肤数据
    private Proto_SC_Shop m_Info;
    /// <summary>
    /// Copy of m_Info.Items; grid cell indices point into this list, and it is rebuilt whenever the
    /// reply is reloaded.
    /// </summary>
    private List<Proto_ShopItemData> m_ItemDatas;
    //<实例id，Com_StoreItem>
    private Dictionary<int, Com_StoreItem> m_ItemDic;
    //模型管理工具
    private UICharacterEntity m_CharacterEntity;
    //属性列表
    private List<PetSkinAttrItem> m_SkinAttrLst;
    /// <summary>
    /// Instance id of the cell last toggled on, used as the key into m_ItemDic when the buy price
    /// is read.
    /// </summary>
    private int m_LastId;
    /// <summary>
    /// Data index of the selected skin; it starts at 0, so the first skin comes up selected when
    /// its cell is first shown.
    /// </summary>
    private int m_LastIdx;

    #region 程序自动生成 不要手动修改
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Widgets are bound by fixed slot position in the collector's ReferenceMap; composite widgets
    /// get a wrapper object initialised from their slot, so reordering the prefab's references
    /// means changing these indices.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_GRoll_LeftView = objs[0] as LoopGridScroll;
        this.m_Com_StoreItem1 = new Com_StoreItem();
        this.m_Com_StoreItem1.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Txt_HeadGearName = objs[2] as TextMeshProUGUI;
        this.m_Com_Character = new Com_Character();
        this.m_Com_Character.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Obj_AttrContent = objs[4] as GameObject;
        this.m_Com_PetSkinAttrItem = new PetSkinAttrItem();
        this.m_Com_PetSkinAttrItem.InitGeneralObjects(objs[5] as ExportUI);
        this.m_Txt_Money = objs[6] as TextMeshProUGUI;
        this.m_Btn_Buy = objs[7] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;

        this.m_GRoll_LeftView = null;
        this.m_Com_StoreItem1.ClearGeneralObjects();
        this.m_Com_StoreItem1 = null;
        this.m_Txt_HeadGearName = null;
        this.m_Com_Character.ClearGeneralObjects();
        this.m_Com_Character = null;
        this.m_Obj_AttrContent = null;
        this.m_Com_PetSkinAttrItem.ClearGeneralObjects();
        this.m_Com_PetSkinAttrItem = null;
        this.m_Txt_Money = null;
        this.m_Btn_Buy = null;
    }
    #endregion

    /// <summary>
    /// The reply is stored before the base Open so the data is in place when OnShow reads
    /// m_Info.Items.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_Shop info, int selectPage)
    {
        this.m_Info = info;
        this.m_Uid = info.KUid;
        this.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_SkinAttrLst = new List<PetSkinAttrItem>();
        m_ItemDic = new Dictionary<int, Com_StoreItem>();
        //用于滚动列表可见时回调里面的内容 适合对列表子物体初始化等。请再网上查询libx.loopgridview使用 
        m_GRoll_LeftView.OnCellValid = OnPetSkinCallback;
        //创建模型管理工具 
        m_CharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        //购买按钮
        m_Btn_Buy.onClick.AddListener(OnClickBuySkin);
        RefreshSkinLst();
    }

    /// <summary>
    /// Takes a newer reply, replaces the item copy, refreshes the grid cells and redraws the right
    /// side for the still-selected index m_LastIdx.
    /// </summary>
    public void RefreshSkinShow(Proto_SC_Shop info)
    {
        this.m_Info = info;
        this.m_Uid = info.KUid;
        m_ItemDatas = new List<Proto_ShopItemData>(m_Info.Items);
        m_GRoll_LeftView.Refresh();
        RefreshSkinShow();
    }

    private void RefreshSkinLst()
    {
        m_ItemDatas = new List<Proto_ShopItemData>(m_Info.Items);
        m_GRoll_LeftView.Load(m_ItemDatas.Count, 0);
    }

    //根据滚动列表可见时回调的index和内存实例 可显示具体内容
    private void OnPetSkinCallback(int rIndex, GameObject rObj)
    {
        // Grid cells are recycled GameObjects, so each wrapper is cached by instance id and built
        // only the first time that object appears; new wrappers join the grid's ToggleGroup so at
        // most one cell is on.
        Proto_ShopItemData info = m_ItemDatas[rIndex];
        int insId = rObj.GetInstanceID();
        Com_StoreItem storeItem;
        if (this.m_ItemDic.ContainsKey(insId))
        {
            storeItem = this.m_ItemDic[insId];
        }
        else
        {
            storeItem = new Com_StoreItem();
            storeItem.InitGeneralObjects(rObj);
            storeItem.toggle.group = m_GRoll_LeftView.GetComponent<ToggleGroup>();
            m_ItemDic.Add(insId, storeItem);
        }
        PROTO_CURRENCY costType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        storeItem.SetShopItemData(info, costType, m_Uid);

        // Old listeners are removed because a reused cell may now show another index, and the
        // closure left from its previous index would also fire.
        storeItem.toggle.onValueChanged.RemoveAllListeners();
        storeItem.toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                m_LastId = insId;
                m_LastIdx = rIndex;
                RefreshSkinShow();
            }
        });
        // With switch-off disallowed the group always keeps one toggle on; the cell showing
        // m_LastIdx is turned on, which fires the listener above and redraws the right side.
        m_GRoll_LeftView.GetComponent<ToggleGroup>().allowSwitchOff = false;
        if (m_LastIdx == rIndex)
        {
            m_ItemDic[insId].toggle.IsOn = true;
        }
        else
        {
            // A recycled cell still on from an earlier index is turned off, which the group allows
            // only after allowSwitchOff is set to true. For example, with m_LastIdx 0, the cell
            // that showed index 0 may come back as index 9 while still on. It is switched off
            // here, and allowSwitchOff stays true until the next callback resets it.
            if (m_ItemDic[insId].toggle.IsOn && m_LastIdx != rIndex)
            {
                m_GRoll_LeftView.GetComponent<ToggleGroup>().allowSwitchOff = true;
                m_ItemDic[insId].toggle.IsOn = false;
            }
        }
    }

    public void RefreshSkinShow()
    {
        // The name and the attribute lookup use the first award entry of the selected item, and
        // the model id comes from Args[1].
        Proto_ShopItemData info = m_ItemDatas[m_LastIdx];
        m_Txt_HeadGearName.text = info.Item[0].Item.Name;
        this.m_CharacterEntity.UIDisplaySys.SetCharacter((uint)info.Args[1], 0, 0, "");

        m_Txt_Money.text = $"售价:{info.Price}";
        int id = info.Item[0].Item.Id;
        Dictionary<string, double> dict = Manager<PetManager>.Instance.GetPetSkinAttrData(id);
        // Attribute rows are pooled: every row is hidden first, then each dictionary entry reuses
        // the row at its position or clones the template under m_Obj_AttrContent. With three
        // pooled rows and two entries, rows 0 and 1 are shown and row 2 stays hidden. A null
        // lookup leaves all rows hidden.
        for (int i = 0; i < m_SkinAttrLst.Count; i++)
        {
            m_SkinAttrLst[i].collector.gameObject.SetActive(false);
        }
        if (dict == null) { return; }
        int searchIndex = 0;
        foreach (KeyValuePair<string, double> item in dict)
        {
            PetSkinAttrItem tempAttri;
            if (m_SkinAttrLst.Count > searchIndex)
            {
                tempAttri = m_SkinAttrLst[searchIndex];
            }
            else
            {
                tempAttri = new PetSkinAttrItem();
                var tempCollector = UnityEngine.Object.Instantiate(m_Com_PetSkinAttrItem.collector as ReferenceCollector, m_Obj_AttrContent.transform) as ReferenceCollector;
                tempAttri.InitGeneralObjects(tempCollector);
                m_SkinAttrLst.Add(tempAttri);
            }
            tempAttri.collector.gameObject.SetActive(true);
            bool isPercent;
            string attrName = Manager<PlayerManager>.Instance.GetAttrName(item.Key, out isPercent);
            tempAttri.m_Txt_AttrName.text = attrName;
            // Percent attributes get a trailing sign, so 5 shows as "+5%" while a flat 12 shows as
            // "+12".
            if (isPercent)
            {
                tempAttri.m_Txt_AttrValue.text = $"+{item.Value}%";
            }
            else
            {
                tempAttri.m_Txt_AttrValue.text = $"+{item.Value}";
            }
            searchIndex++;
        }
    }

    private void OnClickBuySkin()
    {
        // The price passed to the confirm dialog is read from the money widget of the cell last
        // toggled on, not from the item data; BuyCommoditySure is given to the dialog as its
        // callback.
        Proto_AwardData award = m_ItemDatas[m_LastIdx].Item[0];
        int price = m_ItemDic[m_LastId].m_Com_Money.m_Num;
        //提示
        Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, price, 1, BuyCommoditySure, award.Item, null);
    }

    private void BuyCommoditySure()
    {
        // Buys one unit, identified by the reply's tab index and the item's Index, paid in
        // crystal.
        Proto_ShopItemData info = m_ItemDatas[m_LastIdx];
        Manager<ShopManager>.Instance.SendBuy("购买商品", m_Info.TabIndex, info.Index, 1, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL);
    }

    protected override void OnDestroy()
    {
        // Every cached cell wrapper is cleared before the model helper is destroyed.
        m_ItemDatas.Clear();
        m_ItemDatas = null;

        foreach (KeyValuePair<int, Com_StoreItem> kv in m_ItemDic)
        {
            kv.Value.ClearGeneralObjects();
        }
        m_ItemDic = null;
        this.m_CharacterEntity.Destroy();
        m_CharacterEntity = null;
        m_SkinAttrLst = null;
    }
}
