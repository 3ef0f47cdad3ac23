/*
 * Fills a store card for a pet, either from a live pet record or from a shop entry that names a
 * pet template. InitGeneralObjects binds widgets by fixed index from the collector's reference map
 * and builds the nested animator, element, race and money sub-components. OnInit then creates the
 * character entity, so SetData can only be used after that binding. Both SetData overloads share
 * SetPetAttr for the four element badges and rebind the view button on each call. The shop
 * overload also picks a price and stores the chosen item config and count in public fields, and
 * ClearGeneralObjects destroys the character entity before releasing the sub-components.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_PetInfoInStore : IUIGeneral {

    /// <summary>
    /// Prefab path returned by GetResPath, used to locate this card's asset.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_petinfoinstore.prefab";

    public ReferenceCollector collector;

    public Com_PetAnimator m_Com_PetAnimator;
    public TextMeshProUGUI m_Txt_petName;
    public CustomButton m_Btn_viewPet;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public Com_Race m_Com_Race;
    public GameObject m_Obj_PetChip;
    public Com_Money m_Com_Money;

    /// <summary>
    /// Created in OnInit from the pet animator's displayer and destroyed in OnClear; both SetData
    /// overloads pass an animation id to it.
    /// </summary>
    private UICharacterEntity mCharacterEntity;

    /// <summary>
    /// Price item config and count chosen by the shop SetData; OnClear resets the config to null
    /// but leaves the count as it was.
    /// </summary>
    public cfg.Item.ItemConfig m_ItemData = null;
    public int m_ItemNum = 0;

    void OnInit() {
        this.mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
    }
    void OnClear() {
        this.mCharacterEntity.Destroy();
        this.mCharacterEntity = null;
        m_ItemData = null;
    }

    public string GetResPath() {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj) {

        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if(_collector != null) {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// References are read by position, so the prefab's reference map order must match these
    /// indices (0 animator, 1 name, 2 button, 3 to 10 element icons and texts, 11 element block, 12
    /// race, 13 chip, 14 money); a mismatched type becomes null through the as casts.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_petName = objs[1] as TextMeshProUGUI;
        m_Btn_viewPet = objs[2] as CustomButton;
        m_Img_PetFire = objs[3] as Image;
        m_Txt_PetFireNum = objs[4] as TextMeshProUGUI;
        m_Img_PetLand = objs[5] as Image;
        m_Txt_PetLandNum = objs[6] as TextMeshProUGUI;
        m_Img_PetWater = objs[7] as Image;
        m_Txt_PetWaterNum = objs[8] as TextMeshProUGUI;
        m_Img_PetWind = objs[9] as Image;
        m_Txt_PetWindNum = objs[10] as TextMeshProUGUI;
        
        m_Com_AttrFLWW = new Com_AttrFLWW();
        m_Com_AttrFLWW.InitGeneralObjects(objs[11] as ExportUI);

        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[12] as ExportUI);

        m_Obj_PetChip = objs[13] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[14] as ExportUI);

        // Runs last because the character entity is built from m_Com_PetAnimator, which must
        // already exist.
        OnInit();
    }

    public void ClearGeneralObjects() {
        // OnClear destroys the character entity first, before the animator it was built from is
        // cleared.
        OnClear();
        this.collector = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;
        this.m_Txt_petName = null;
        this.m_Btn_viewPet = null;
        this.m_Img_PetFire = null;
        this.m_Txt_PetFireNum = null;
        this.m_Img_PetLand = null;
        this.m_Txt_PetLandNum = null;
        this.m_Img_PetWater = null;
        this.m_Txt_PetWaterNum = null;
        this.m_Img_PetWind = null;
        this.m_Txt_PetWindNum = null;
        m_Com_AttrFLWW.ClearGeneralObjects();
        this.m_Com_AttrFLWW = null;
        m_Com_Race.ClearGeneralObjects();
        this.m_Com_Race = null;

        this.m_Obj_PetChip = null;
        this.m_Com_Money.ClearGeneralObjects();
        this.m_Com_Money = null;
    }

    /// <summary>
    /// A null record returns at once and leaves the card showing whatever it held before.
    /// </summary>
    public void SetData(Proto_PetInfo petInfo) {
        if(petInfo == null) {
            return;
        }


        this.m_Txt_petName.text = petInfo.Name;

        int itemId = petInfo.Headid;
        if(itemId < 1) {
            itemId = 1;
        } else if(itemId > 7) {
            itemId = 7;
        }

        SetPetAttr(petInfo.Fire, petInfo.Earth, petInfo.Water, petInfo.Wind);

        string raceName = Manager<PetManager>.Instance.GetTribeIconName(petInfo.Tribe);
        this.m_Com_Race.SetData((int)petInfo.Tribe);

        // Old listeners are removed first, so a reused card opens only the pet from the latest
        // call, not every pet it showed earlier.
        m_Btn_viewPet.onClick.RemoveAllListeners();
        m_Btn_viewPet.onClick.AddListener(() => {
            Manager<PetManager>.Instance.ShowPet(petInfo);
        });

        mCharacterEntity.SetData(petInfo.AnimationDataID);
    }

    /// <summary>
    /// Values are stored in tenths: 25 shows as 2.5 and 30 as 3. An element at zero or below hides
    /// its icon and leaves its number text untouched underneath.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind) {

        if(fire > 0) {
            m_Txt_PetFireNum.text = string.Format("{0}", fire / 10.0f);
        }
        if(land > 0) {
            m_Txt_PetLandNum.text = string.Format("{0}", land / 10.0f);
        }
        if(water > 0) {
            m_Txt_PetWaterNum.text = string.Format("{0}", water / 10.0f);
        }
        if(wind > 0) {
            m_Txt_PetWindNum.text = string.Format("{0}", wind / 10.0f);
        }
        this.m_Img_PetFire.gameObject.SetActive(fire > 0);
        this.m_Img_PetLand.gameObject.SetActive(land > 0);
        this.m_Img_PetWater.gameObject.SetActive(water > 0);
        this.m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    /// <summary>
    /// Looks up the pet template by the first item's Id; if no template is found it returns early,
    /// and the price fields keep their earlier values.
    /// </summary>
    public void SetData(Proto_ShopItemData item) {

        var petInfo = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(item.Item[0].Id);
        if(petInfo == null) {
            return;
        }
        this.m_Txt_petName.text = petInfo.ETNAME;
        int itemId = petInfo.ETIMGNUMBER;
        if(itemId < 1) {
            itemId = 1;
        } else if(itemId > 7) {
            itemId = 7;
        }

        SetPetAttr(petInfo.ETFIREAT, petInfo.ETEARTHAT, petInfo.ETWATERAT, petInfo.ETWINDAT);
        this.m_Com_Race.SetData((int)petInfo.ETTRIBE);

        m_Btn_viewPet.onClick.RemoveAllListeners();
        m_Btn_viewPet.onClick.AddListener(() => {
            Manager<PetManager>.Instance.ShowPetTemplate(petInfo.ETTEMPNO);
        });
        mCharacterEntity.SetData(petInfo.ETIMGNUMBER);

        int priceCount = 0;
        int priceId = 0;
        // Only price entries with Tp 1 count. When PetSpecial has entries, the last special with
        // Tp 1 wins and its Count falls back to the base price's Count when zero or below; without
        // such a special the base price stays.
        foreach(var priceInfo in item.PetPrice) {
            if(priceInfo.Tp == 1) {
                priceCount = priceInfo.Count;
                priceId = priceInfo.Item.Id;
                // Example: base Count 100 with specials [Tp 1 Count 0 Id 5, Tp 2 Count 50] gives
                // count 100 and id 5, because the Tp 2 entry is skipped; with [Tp 1 Count 80] it
                // gives 80.
                if(item.PetSpecial != null && item.PetSpecial.Count > 0) {
                    foreach(var specialInfo in item.PetSpecial) {
                        if(specialInfo.Tp == 1) {
                            priceCount = specialInfo.Count > 0 ? specialInfo.Count : priceInfo.Count;
                            priceId = specialInfo.Id;
                        }
                    }
                    // Skips the base-price assignment below, so the values taken from the special
                    // are kept.
                    continue;
                }
                priceCount = priceInfo.Count;
                priceId = priceInfo.Item.Id;
            }
        }

        // priceId stays 0 when no price entry has Tp 1.
        m_ItemData = Manager<ItemManager>.Instance.ItemDic[priceId];
        m_ItemNum = priceCount;
        // A count of zero or below hides the chip block; otherwise the money icon is loaded from
        // the item's image number and the count is shown.
        if(m_ItemNum > 0) {
            Manager<ItemManager>.Instance.LoadSprite(m_Com_Money.m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[priceId].Imagenumber);
            this.m_Com_Money.m_Txt_Money.text = priceCount.ToString();
            m_Obj_PetChip.SetActive(true);
        } else {
            m_Obj_PetChip.SetActive(false);
        }
    }

}
