/*
 * Shows a pet's star-upgrade panel, with the pet name, the number of upgrades used, five attribute
 * star rows, and the items that upgrading and resetting cost. A host binds the prefab's references
 * through InitGeneralObjects, which then wires the fixed config text, the item-change event and
 * the two buttons. SetData is then called for each pet: it refreshes item counts only when the
 * owner uid changes, and it switches between the upgrade view and the cannot-upgrade view.
 * ClearGeneralObjects undoes the wiring before it drops the references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using cfg;
using cfg.Pet;

public class Com_PetUpgradeStar : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petupgradestar.prefab";

    public ReferenceCollector collector;

    public GameObject m_Obj_CanUpgrade;
    public TMPro.TextMeshProUGUI m_Txt_PetName;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    
    public Com_PetUgradeStarItem m_Com_StarVital;
    public Com_PetUgradeStarItem m_Com_StarStr;
    public Com_PetUgradeStarItem m_Com_StarDef;
    public Com_PetUgradeStarItem m_Com_StarAgility;
    public Com_PetUgradeStarItem m_Com_StarMagic;

    public Com_Item m_Com_ItemUp;
    public TMPro.TextMeshProUGUI m_Txt_UpDesc;
    public TMPro.TextMeshProUGUI m_Txt_Success;
    public CustomButton m_Btn_UpStar;
    
    public Com_Item m_Com_ItemReset;
    public TMPro.TextMeshProUGUI m_Txt_ResetDesc;
    public CustomButton m_Btn_ResetStar;

    public GameObject m_Obj_CannotUp;

    /// <summary>
    /// Owner uid, used to look up held item counts. OnClear empties it so that the next SetData
    /// always sees a changed uid and refreshes the items.
    /// </summary>
    private string m_Uid;
    private Proto_PetInfo m_PetData;
    private string upItemName;
    private string resetItemName;
    /// <summary>
    /// Stars gained per upgrade, copied from the base config in SetUiData. Each star row receives
    /// it, and ShowLeftCount divides by it.
    /// </summary>
    private int m_UpStarAttrCnt;

    /// <summary>
    /// Runs at the end of InitGeneralObjects, after every reference is bound, because SetUiData
    /// writes to the texts and the item buttons.
    /// </summary>
    void OnInit()
    {
        SetUiData();
        // Paired with the unsubscribe in OnClear, so a cleared panel stops receiving item updates
        // from the static event.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChange;

        m_Btn_UpStar.onClick.AddListener(OnClickUpStar);
        m_Btn_ResetStar.onClick.AddListener(OnClickResetStar);
    }

    void OnClear()
    {
        m_Uid = "";
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChange;

        m_Btn_UpStar.onClick.RemoveListener(OnClickUpStar);
        m_Btn_ResetStar.onClick.RemoveListener(OnClickResetStar);
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// The references are read by fixed positions 0 to 15 in ReferenceMap. With the as casts, an
    /// entry of the wrong type becomes null instead of throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;

        m_Obj_CanUpgrade = objects[0] as GameObject;
        m_Txt_PetName = objects[1] as TMPro.TextMeshProUGUI;
        m_Txt_Num = objects[2] as TMPro.TextMeshProUGUI;
        
        m_Com_StarVital = new Com_PetUgradeStarItem();
        m_Com_StarVital.InitGeneralObjects(objects[3] as ExportUI);
        m_Com_StarStr = new Com_PetUgradeStarItem();
        m_Com_StarStr.InitGeneralObjects(objects[4] as ExportUI);
        m_Com_StarDef = new Com_PetUgradeStarItem();
        m_Com_StarDef.InitGeneralObjects(objects[5] as ExportUI);
        m_Com_StarAgility = new Com_PetUgradeStarItem();
        m_Com_StarAgility.InitGeneralObjects(objects[6] as ExportUI);
        m_Com_StarMagic = new Com_PetUgradeStarItem();
        m_Com_StarMagic.InitGeneralObjects(objects[7] as ExportUI);

        m_Com_ItemUp = new Com_Item();
        m_Com_ItemUp.InitGeneralObjects(objects[8] as ExportUI);
        m_Txt_UpDesc = objects[9] as TMPro.TextMeshProUGUI;
        m_Txt_Success = objects[10] as TMPro.TextMeshProUGUI;
        m_Btn_UpStar = objects[11] as CustomButton;
        
        m_Com_ItemReset = new Com_Item();
        m_Com_ItemReset.InitGeneralObjects(objects[12] as ExportUI);
        m_Txt_ResetDesc = objects[13] as TMPro.TextMeshProUGUI;
        m_Btn_ResetStar = objects[14] as CustomButton;

        m_Obj_CannotUp = objects[15] as GameObject;

        OnInit();
    }

    /// <summary>
    /// OnClear runs first, while the button references are still set, so its listeners can be
    /// removed before the fields are nulled.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Obj_CanUpgrade = null;
        m_Txt_PetName = null;
        m_Txt_Num = null;
        
        m_Com_StarVital.ClearGeneralObjects();
        m_Com_StarVital = null;
        m_Com_StarStr.ClearGeneralObjects();
        m_Com_StarStr = null;
        m_Com_StarDef.ClearGeneralObjects();
        m_Com_StarDef = null;
        m_Com_StarAgility.ClearGeneralObjects();
        m_Com_StarAgility = null;
        m_Com_StarMagic.ClearGeneralObjects();
        m_Com_StarMagic = null;

        m_Com_ItemUp.ClearGeneralObjects();
        m_Com_ItemUp = null;
        m_Txt_UpDesc = null;
        m_Txt_Success = null;
        m_Btn_UpStar = null;
        
        m_Com_ItemReset.ClearGeneralObjects();
        m_Com_ItemReset = null;
        m_Txt_ResetDesc = null;
        m_Btn_ResetStar = null;

        m_Obj_CannotUp = null;
    }

    /// <summary>
    /// The item refresh runs only on a uid change. Item changes for the same uid arrive through
    /// OnItemDataChange instead.
    /// </summary>
    public void SetData(string uid, Proto_PetInfo petData)
    {
        if (m_Uid != uid)
        {
            m_Uid = uid;

            RefreshItem();
        }

        m_PetData = petData;

        TbPetUpStarMabyConfig upStarMabyConfig = Manager<ConfigManager>.Instance.GetTbPetUpStarMabyConfig();
        // A pet with no entry in this config gets the cannot-upgrade view, and its star rows and
        // count are left untouched.
        if (!upStarMabyConfig.DataMap.ContainsKey(petData.Id))
        {
            m_Obj_CanUpgrade.SetActive(false);
            m_Obj_CannotUp.SetActive(true);
            return;
        }
        m_Obj_CanUpgrade.SetActive(true);
        m_Obj_CannotUp.SetActive(false);

        // Each row gets a fixed label, the pet's current star count for that attribute, and the
        // per-upgrade star count.
        m_Com_StarVital.SetData("体力", petData.NowVitalStar, m_UpStarAttrCnt);
        m_Com_StarStr.SetData("力量", petData.NowStrStar, m_UpStarAttrCnt);
        m_Com_StarDef.SetData("强度", petData.NowTghStar, m_UpStarAttrCnt);
        m_Com_StarAgility.SetData("速度", petData.NowQuickStar, m_UpStarAttrCnt);
        m_Com_StarMagic.SetData("魔法", petData.NowMagicStar, m_UpStarAttrCnt);

        ShowLeftCount();
    }

    void SetUiData()
    {
        // 设置固定数据
        TbPetUpStarBaseConfig baseConfig = Manager<ConfigManager>.Instance.GetTbPetUpStarBaseConfig();
        
        m_Txt_UpDesc.text = baseConfig.UpDescribe;
        m_Txt_ResetDesc.text = baseConfig.ResetDescribe;
        // A rate of 35 in the config is shown as "35%".
        m_Txt_Success.text = string.Format("{0}%", baseConfig.UpStarHRate);

        upItemName = Manager<ConfigManager>.Instance.GetTbItemConfig().Get(baseConfig.UpStarItemId).Secretname;
        resetItemName = Manager<ConfigManager>.Instance.GetTbItemConfig().Get(baseConfig.RsStarItemId).Secretname;
        m_UpStarAttrCnt = baseConfig.UpStarAttrCnt;

        // The lambdas capture baseConfig. Tapping either item icon opens that item's template at
        // zero position with centered vectors.
        m_Com_ItemUp.m_Button.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(baseConfig.UpStarItemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        });
        
        m_Com_ItemReset.m_Button.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(baseConfig.RsStarItemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        });
    }

    void OnClickUpStar()
    {
        // The item widget's m_Enough flag decides whether the request is sent or a shortage tip
        // naming the item is shown instead.
        if (!m_Com_ItemUp.m_Enough)
        {
            Manager<NotifyManager>.Instance.Tip($"{upItemName}不足，无法升星");
            return;
        }

        Manager<PetManager>.Instance.SendPetUpStarMessage("宠物升星", m_PetData.Index, m_Uid);
    }

    void OnClickResetStar()
    {
        if (!m_Com_ItemReset.m_Enough)
        {
            Manager<NotifyManager>.Instance.Tip($"{resetItemName}不足，无法重置");
            return;
        }
        // When PetUpStarFlg is set, the reset request goes out at once. Otherwise the confirm
        // panel opens and sends the same request from its callback.
        if (PlayerDataHolder.PetUpStarFlg)
        {
            Manager<PetManager>.Instance.SendPetUpStarMessage("升星重置", m_PetData.Index, m_Uid);
        }
        else
        {
            UIManager.GetUIPanel<PetResetConfirmPanel>().Open(null, 0, () =>
            {
                Manager<PetManager>.Instance.SendPetUpStarMessage("升星重置", m_PetData.Index, m_Uid);
            });
        }
        
    }

    private void ShowLeftCount()
    {
        m_Txt_PetName.text = m_PetData.Name;

        // 计算升星次数
        int totalBaseValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(m_PetData);
        int nowBaseValue = Manager<PetManager>.Instance.GetPetNowBaseValue(m_PetData);
        
        // The count config is keyed by the total base value minus the current base value; for
        // example, totals of 120 and 100 look up key 20. If there is no row, the count text is
        // blanked.
        PetUpStarCountConfig upStarConfig = Manager<ConfigManager>.Instance.GetTbPetUpStarCountConfig().GetOrDefault(totalBaseValue - nowBaseValue);
        if (upStarConfig != null)
        {
            // Integer division of the summed stars by stars per upgrade. For example, 3+2+1+0+0 =
            // 6 stars with 2 per upgrade gives "3/Max", and 7 stars would also give 3.
            int alreadyUpCount = (m_PetData.NowVitalStar + m_PetData.NowStrStar + m_PetData.NowTghStar + m_PetData.NowQuickStar + m_PetData.NowMagicStar) / m_UpStarAttrCnt;
            m_Txt_Num.text = $"升星次数：{alreadyUpCount}/{upStarConfig.Max}";
        }
        else
        {
            m_Txt_Num.text = "";
        }
    }

    /// <summary>
    /// For both the upgrade item and the reset item, the held count for this uid and the configured
    /// required count are passed to the widget along with two color strings.
    /// </summary>
    private void RefreshItem()
    {
        TbPetUpStarBaseConfig baseConfig = Manager<ConfigManager>.Instance.GetTbPetUpStarBaseConfig();
        // 设置消耗品
        int itemUpCount = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, baseConfig.UpStarItemId);
        m_Com_ItemUp.SetDataWithColor(baseConfig.UpStarItemId, itemUpCount, baseConfig.UpStarItemCount, "#E16427", "#5BA028");

        int itemResetCount = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, baseConfig.RsStarItemId);
        m_Com_ItemReset.SetDataWithColor(baseConfig.RsStarItemId, itemResetCount, baseConfig.RsStarItemCount, "#E16427", "#5BA028");
    }

    void OnItemDataChange(string uid)
    {
        // Events for other owners are ignored, so only the displayed uid's counts are reloaded.
        if (uid == m_Uid)
        {
            RefreshItem();
        }
    }
}
