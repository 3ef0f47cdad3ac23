/*
 * Drives the pet management screen. InitGeneralObjects binds the prefab's serialized references to
 * fields, and OnShow wires buttons, five tab toggles and five pet head slots to handlers that read
 * pet data from PlayerDataHolder and send requests through PetManager, ItemManager and other
 * managers. An account uid reaches the panel through m_Com_Mulit and OnChangeUid, and RefreshPet
 * then turns on one head slot. That slot's toggle listener stores m_CurrentPet and calls
 * RefreshUI, which shows the section for the current tab type and fills it, mostly through
 * RefreshMiddle. Static data-change events and PetManager events keep the view current, and
 * OnDestroy removes those subscriptions; Update closes pop-out menus when the mouse is pressed
 * outside them.
 */
using System;
using System.Collections.Generic;
using cfg.Item;
using cfg.Pet;
using Framework.EventListener;
using Framework.Utils;
using Hotfix;
using Hotfix.Core;
using LZ4;
using Newtonsoft.Json;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// OnShow reads nearly every bound field, so InitGeneralObjects has to run before the panel is
/// shown.
/// </summary>
public class PetMainPanel : UIPanel, IUIGeneral {
    /// <summary>
    /// Tab toggle i sets this to (PET_TYPE)i, so the enum values must follow the order of
    /// m_TabToggles. RefreshUI reads it to choose which section to show, and OnDestroy resets it to
    /// BASIC.
    /// </summary>
    private PetMainPanel.PET_TYPE m_Type = PetMainPanel.PET_TYPE.BASIC;
    /// <summary>
    /// Kept from PetManager.OnEvent.Add in OnShow, so OnDestroy can remove exactly this
    /// subscription.
    /// </summary>
    private MEventHandle m_EventHandle;

    /// <summary>
    /// Built in OnShow. Slot i shows entry i of the account's pet list, and m_Index addresses this
    /// array.
    /// </summary>
    private Com_PetHeadBtn[] m_ComPetHeads;
    private CustomToggle[] m_TabToggles;

    /// <summary>
    /// Tab toggle indexes are cast to these values, and index 3 (RESET) is also turned on by
    /// OnClickOpenMregeCallback.
    /// </summary>
    public enum PET_TYPE {
        BASIC = 0,
        FILEVALUE = 1,
        SKILL = 2,
        RESET = 3,
        RESET_BASE = 4,
    }

    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petmainpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public CustomButton m_Btn_PetBook;
    public CustomButton m_Btn_WareHouse;
    public GameObject m_Obj_Show;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain1;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain2;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain3;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain4;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain5;
    public Image m_Img_Drag;
    public GameObject m_Obj_Basic;
    public Com_PetAnimator m_Com_PetAnimator;
    public TextMeshProUGUI m_Txt_PetName;
    public CustomButton m_Btn_Downarrow;
    public Image m_Img_Healthy;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public Com_Attribute m_Com_AttributeLand;
    public Com_Attribute m_Com_AttributeWater;
    public Com_Attribute m_Com_AttributeFire;
    public Com_Attribute m_Com_AttributeWind;
    public Com_GostEquip m_Com_GostEquip;
    public CustomButton m_Btn_Ride;
    public CustomButton m_Btn_Bond;
    public Com_Race m_Com_Race;
    public TextMeshProUGUI m_Txt_Rate;
    public GameObject m_Obj_Loyalty;
    public TextMeshProUGUI m_Txt_Loyalty;
    public CustomButton m_Btn_Add;
    public CustomButton m_Btn_MaxLoyalty;
    public GameObject m_Obj_MaxLoyaltyTip;
    public Button m_Btn_Presonality;
    public CustomButton m_Btn_PetEffect;
    public CustomButton m_Btn_Mutation;
    public GameObject m_Obj_Downarrow;
    public CustomButton m_Btn_ChangeName;
    public CustomButton m_Btn_Discard;
    public Btn_DownarrowList m_Com_Lock;
    public Com_PetAttribute m_Com_PetAttribute;
    public Com_PetAttributeBar m_Com_PetAttributeBar;
    public Com_PetSkill m_Com_PetSkill;
    public GameObject m_Obj_Bottom;
    public GameObject m_Obj_More;
    public CustomButton m_Btn_Wander;
    public CustomButton m_Btn_Rest;
    public CustomButton m_Btn_Riding;
    public CustomButton m_Btn_Battle;
    public TextMeshProUGUI m_Txt_All;
    public TextMeshProUGUI m_Txt_physical;
    public TextMeshProUGUI m_Txt_Strength;
    public TextMeshProUGUI m_Txt_Intensity;
    public TextMeshProUGUI m_Txt_Speed;
    public TextMeshProUGUI m_Txt_Magic;
    public TextMeshProUGUI m_Txt_Fatal;
    public TextMeshProUGUI m_Txt_Counterattack;
    public TextMeshProUGUI m_Txt_Hit;
    public TextMeshProUGUI m_Txt_Dodge;
    public TextMeshProUGUI m_Txt_Skill;
    public TextMeshProUGUI m_Txt_RefreshPrice;
    public TextMeshProUGUI m_Txt_Poisoning;
    public TextMeshProUGUI m_Txt_Unconscious;
    public TextMeshProUGUI m_Txt_Petrification;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Chaos;
    public TextMeshProUGUI m_Txt_Forget;
    public CustomButton m_Btn_Go;
    public CustomButton m_Btn_LeftMore;
    public CustomButton m_Btn_Bp;
    public CustomButton m_Btn_More;
    public GameObject m_Obj_LeftMore;
    public CustomButton m_Btn_ResetMutation;
    public PetEquipChildPanel m_PetEquipChildPanel;
    public Com_PetRefRandom m_Com_PetRefRandom;
    public Com_Empty m_Com_Empty;
    public GameObject m_Obj_Rare;
    public TextMeshProUGUI m_Txt_RareAttack;
    public TextMeshProUGUI m_Txt_RareDefense;
    public GameObject m_Obj_PresonalityTip;
    public Button m_Btn_PresonalityClose;
    public RectTransform m_Tran_PresonalityRoot;
    public Com_PetPresonalityTemp m_Com_PetPresonalityTemp;
    public TextMeshProUGUI m_Txt_PresonalityDetail;
    public Com_Currency m_Currency;

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null) {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by position. Each ReferenceMap slot is cast with as, so a reordered or wrongly
    /// typed prefab entry gives null here rather than an exception, and the failure shows up later
    /// where the field is used. Indexes 0 to 98 must match the collector's order in the prefab.
    /// </summary>
    public void InitGeneralObjects( ReferenceCollector collector ) {
this.collector = collector;
UnityEngine.Object[] objs = collector.ReferenceMap;
m_Btn_Close = objs[0] as CustomButton;
m_Txt_Title = objs[1] as TextMeshProUGUI;
m_Obj_TabList = objs[2] as GameObject;
m_Tog_Tab_1 = objs[3] as CustomToggle;
m_Tog_Tab_2 = objs[4] as CustomToggle;
m_Tog_Tab_3 = objs[5] as CustomToggle;
m_Tog_Tab_4 = objs[6] as CustomToggle;
m_Tog_Tab_5 = objs[7] as CustomToggle;
// Composite widgets are created here and bound from their own ExportUI slot. ClearGeneralObjects
// asks each one to clear itself before dropping the reference.
m_Com_Mulit = new Com_Mulit();
m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
m_Obj_Default = objs[9] as GameObject;
m_Btn_PetBook = objs[10] as CustomButton;
m_Btn_WareHouse = objs[11] as CustomButton;
m_Obj_Show = objs[12] as GameObject;
m_Com_PetHeadBtn_PetMain1 = new Com_PetHeadBtn();
m_Com_PetHeadBtn_PetMain1.InitGeneralObjects(objs[13] as ExportUI);
m_Com_PetHeadBtn_PetMain2 = new Com_PetHeadBtn();
m_Com_PetHeadBtn_PetMain2.InitGeneralObjects(objs[14] as ExportUI);
m_Com_PetHeadBtn_PetMain3 = new Com_PetHeadBtn();
m_Com_PetHeadBtn_PetMain3.InitGeneralObjects(objs[15] as ExportUI);
m_Com_PetHeadBtn_PetMain4 = new Com_PetHeadBtn();
m_Com_PetHeadBtn_PetMain4.InitGeneralObjects(objs[16] as ExportUI);
m_Com_PetHeadBtn_PetMain5 = new Com_PetHeadBtn();
m_Com_PetHeadBtn_PetMain5.InitGeneralObjects(objs[17] as ExportUI);
m_Img_Drag = objs[18] as Image;
m_Obj_Basic = objs[19] as GameObject;
m_Com_PetAnimator = new Com_PetAnimator();
m_Com_PetAnimator.InitGeneralObjects(objs[20] as ExportUI);
m_Txt_PetName = objs[21] as TextMeshProUGUI;
m_Btn_Downarrow = objs[22] as CustomButton;
m_Img_Healthy = objs[23] as Image;
m_Img_PetFire = objs[24] as Image;
m_Txt_PetFireNum = objs[25] as TextMeshProUGUI;
m_Img_PetLand = objs[26] as Image;
m_Txt_PetLandNum = objs[27] as TextMeshProUGUI;
m_Img_PetWater = objs[28] as Image;
m_Txt_PetWaterNum = objs[29] as TextMeshProUGUI;
m_Img_PetWind = objs[30] as Image;
m_Txt_PetWindNum = objs[31] as TextMeshProUGUI;
m_Com_AttrFLWW = new Com_AttrFLWW();
m_Com_AttrFLWW.InitGeneralObjects(objs[32] as ExportUI);
m_Com_AttributeLand = new Com_Attribute();
m_Com_AttributeLand.InitGeneralObjects(objs[33] as ExportUI);
m_Com_AttributeWater = new Com_Attribute();
m_Com_AttributeWater.InitGeneralObjects(objs[34] as ExportUI);
m_Com_AttributeFire = new Com_Attribute();
m_Com_AttributeFire.InitGeneralObjects(objs[35] as ExportUI);
m_Com_AttributeWind = new Com_Attribute();
m_Com_AttributeWind.InitGeneralObjects(objs[36] as ExportUI);
m_Com_GostEquip = new Com_GostEquip();
m_Com_GostEquip.InitGeneralObjects(objs[37] as ExportUI);
m_Btn_Ride = objs[38] as CustomButton;
m_Btn_Bond = objs[39] as CustomButton;
m_Com_Race = new Com_Race();
m_Com_Race.InitGeneralObjects(objs[40] as ExportUI);
m_Txt_Rate = objs[41] as TextMeshProUGUI;
m_Obj_Loyalty = objs[42] as GameObject;
m_Txt_Loyalty = objs[43] as TextMeshProUGUI;
m_Btn_Add = objs[44] as CustomButton;
m_Btn_MaxLoyalty = objs[45] as CustomButton;
m_Obj_MaxLoyaltyTip = objs[46] as GameObject;
m_Btn_Presonality = objs[47] as Button;
m_Btn_PetEffect = objs[48] as CustomButton;
m_Btn_Mutation = objs[49] as CustomButton;
m_Obj_Downarrow = objs[50] as GameObject;
m_Btn_ChangeName = objs[51] as CustomButton;
m_Btn_Discard = objs[52] as CustomButton;
m_Com_Lock = new Btn_DownarrowList();
m_Com_Lock.InitGeneralObjects(objs[53] as ExportUI);
m_Com_PetAttribute = new Com_PetAttribute();
m_Com_PetAttribute.InitGeneralObjects(objs[54] as ExportUI);
m_Com_PetAttributeBar = new Com_PetAttributeBar();
m_Com_PetAttributeBar.InitGeneralObjects(objs[55] as ExportUI);
m_Com_PetSkill = new Com_PetSkill();
m_Com_PetSkill.InitGeneralObjects(objs[56] as ExportUI);
m_Obj_Bottom = objs[57] as GameObject;
m_Obj_More = objs[58] as GameObject;
m_Btn_Wander = objs[59] as CustomButton;
m_Btn_Rest = objs[60] as CustomButton;
m_Btn_Riding = objs[61] as CustomButton;
m_Btn_Battle = objs[62] as CustomButton;
m_Txt_All = objs[63] as TextMeshProUGUI;
m_Txt_physical = objs[64] as TextMeshProUGUI;
m_Txt_Strength = objs[65] as TextMeshProUGUI;
m_Txt_Intensity = objs[66] as TextMeshProUGUI;
m_Txt_Speed = objs[67] as TextMeshProUGUI;
m_Txt_Magic = objs[68] as TextMeshProUGUI;
m_Txt_Fatal = objs[69] as TextMeshProUGUI;
m_Txt_Counterattack = objs[70] as TextMeshProUGUI;
m_Txt_Hit = objs[71] as TextMeshProUGUI;
m_Txt_Dodge = objs[72] as TextMeshProUGUI;
m_Txt_Skill = objs[73] as TextMeshProUGUI;
m_Txt_RefreshPrice = objs[74] as TextMeshProUGUI;
m_Txt_Poisoning = objs[75] as TextMeshProUGUI;
m_Txt_Unconscious = objs[76] as TextMeshProUGUI;
m_Txt_Petrification = objs[77] as TextMeshProUGUI;
m_Txt_Drunk = objs[78] as TextMeshProUGUI;
m_Txt_Chaos = objs[79] as TextMeshProUGUI;
m_Txt_Forget = objs[80] as TextMeshProUGUI;
m_Btn_Go = objs[81] as CustomButton;
m_Btn_LeftMore = objs[82] as CustomButton;
m_Btn_Bp = objs[83] as CustomButton;
m_Btn_More = objs[84] as CustomButton;
m_Obj_LeftMore = objs[85] as GameObject;
m_Btn_ResetMutation = objs[86] as CustomButton;
m_PetEquipChildPanel = new PetEquipChildPanel();
m_PetEquipChildPanel.InitGeneralObjects(objs[87] as ExportUI);
m_Com_PetRefRandom = new Com_PetRefRandom();
m_Com_PetRefRandom.InitGeneralObjects(objs[88] as ExportUI);
m_Com_Empty = new Com_Empty();
m_Com_Empty.InitGeneralObjects(objs[89] as ExportUI);
m_Obj_Rare = objs[90] as GameObject;
m_Txt_RareAttack = objs[91] as TextMeshProUGUI;
m_Txt_RareDefense = objs[92] as TextMeshProUGUI;
m_Obj_PresonalityTip = objs[93] as GameObject;
m_Btn_PresonalityClose = objs[94] as Button;
m_Tran_PresonalityRoot = objs[95] as RectTransform;
m_Com_PetPresonalityTemp = new Com_PetPresonalityTemp();
m_Com_PetPresonalityTemp.InitGeneralObjects(objs[96] as ExportUI);
m_Txt_PresonalityDetail = objs[97] as TextMeshProUGUI;
m_Currency = new Com_Currency();
m_Currency.InitGeneralObjects(objs[98] as ExportUI);
    }

    /// <summary>
    /// Undoes InitGeneralObjects. Composite fields are dereferenced before they are nulled, so this
    /// must follow a matching InitGeneralObjects call and must not run twice.
    /// </summary>
    public void ClearGeneralObjects() {
collector = null;
m_Btn_Close = null;
m_Txt_Title = null;
m_Obj_TabList = null;
m_Tog_Tab_1 = null;
m_Tog_Tab_2 = null;
m_Tog_Tab_3 = null;
m_Tog_Tab_4 = null;
m_Tog_Tab_5 = null;
m_Com_Mulit.ClearGeneralObjects();
m_Com_Mulit = null;
m_Obj_Default = null;
m_Btn_PetBook = null;
m_Btn_WareHouse = null;
m_Obj_Show = null;
m_Com_PetHeadBtn_PetMain1.ClearGeneralObjects();
m_Com_PetHeadBtn_PetMain1 = null;
m_Com_PetHeadBtn_PetMain2.ClearGeneralObjects();
m_Com_PetHeadBtn_PetMain2 = null;
m_Com_PetHeadBtn_PetMain3.ClearGeneralObjects();
m_Com_PetHeadBtn_PetMain3 = null;
m_Com_PetHeadBtn_PetMain4.ClearGeneralObjects();
m_Com_PetHeadBtn_PetMain4 = null;
m_Com_PetHeadBtn_PetMain5.ClearGeneralObjects();
m_Com_PetHeadBtn_PetMain5 = null;
m_Img_Drag = null;
m_Obj_Basic = null;
m_Com_PetAnimator.ClearGeneralObjects();
m_Com_PetAnimator = null;
m_Txt_PetName = null;
m_Btn_Downarrow = null;
m_Img_Healthy = null;
m_Img_PetFire = null;
m_Txt_PetFireNum = null;
m_Img_PetLand = null;
m_Txt_PetLandNum = null;
m_Img_PetWater = null;
m_Txt_PetWaterNum = null;
m_Img_PetWind = null;
m_Txt_PetWindNum = null;
m_Com_AttrFLWW.ClearGeneralObjects();
m_Com_AttrFLWW = null;
m_Com_AttributeLand.ClearGeneralObjects();
m_Com_AttributeLand = null;
m_Com_AttributeWater.ClearGeneralObjects();
m_Com_AttributeWater = null;
m_Com_AttributeFire.ClearGeneralObjects();
m_Com_AttributeFire = null;
m_Com_AttributeWind.ClearGeneralObjects();
m_Com_AttributeWind = null;
m_Com_GostEquip.ClearGeneralObjects();
m_Com_GostEquip = null;
m_Btn_Ride = null;
m_Btn_Bond = null;
m_Com_Race.ClearGeneralObjects();
m_Com_Race = null;
m_Txt_Rate = null;
m_Obj_Loyalty = null;
m_Txt_Loyalty = null;
m_Btn_Add = null;
m_Btn_MaxLoyalty = null;
m_Obj_MaxLoyaltyTip = null;
m_Btn_Presonality = null;
m_Btn_PetEffect = null;
m_Btn_Mutation = null;
m_Obj_Downarrow = null;
m_Btn_ChangeName = null;
m_Btn_Discard = null;
m_Com_Lock.ClearGeneralObjects();
m_Com_Lock = null;
m_Com_PetAttribute.ClearGeneralObjects();
m_Com_PetAttribute = null;
m_Com_PetAttributeBar.ClearGeneralObjects();
m_Com_PetAttributeBar = null;
m_Com_PetSkill.ClearGeneralObjects();
m_Com_PetSkill = null;
m_Obj_Bottom = null;
m_Obj_More = null;
m_Btn_Wander = null;
m_Btn_Rest = null;
m_Btn_Riding = null;
m_Btn_Battle = null;
m_Txt_All = null;
m_Txt_physical = null;
m_Txt_Strength = null;
m_Txt_Intensity = null;
m_Txt_Speed = null;
m_Txt_Magic = null;
m_Txt_Fatal = null;
m_Txt_Counterattack = null;
m_Txt_Hit = null;
m_Txt_Dodge = null;
m_Txt_Skill = null;
m_Txt_RefreshPrice = null;
m_Txt_Poisoning = null;
m_Txt_Unconscious = null;
m_Txt_Petrification = null;
m_Txt_Drunk = null;
m_Txt_Chaos = null;
m_Txt_Forget = null;
m_Btn_Go = null;
m_Btn_LeftMore = null;
m_Btn_Bp = null;
m_Btn_More = null;
m_Obj_LeftMore = null;
m_Btn_ResetMutation = null;
m_PetEquipChildPanel.ClearGeneralObjects();
m_PetEquipChildPanel = null;
m_Com_PetRefRandom.ClearGeneralObjects();
m_Com_PetRefRandom = null;
m_Com_Empty.ClearGeneralObjects();
m_Com_Empty = null;
m_Obj_Rare = null;
m_Txt_RareAttack = null;
m_Txt_RareDefense = null;
m_Obj_PresonalityTip = null;
m_Btn_PresonalityClose = null;
m_Tran_PresonalityRoot = null;
m_Com_PetPresonalityTemp.ClearGeneralObjects();
m_Com_PetPresonalityTemp = null;
m_Txt_PresonalityDetail = null;
m_Currency.ClearGeneralObjects();
m_Currency = null;
    }

    #region 模板方法
    /// <summary>
    /// Places the panel on the overlay layer with the given repel types and puts it in the ALL
    /// repel group.
    /// </summary>
    public PetMainPanel()
        : base(EUILayer.Overlay, EUIRepelType.PenetrableCanRepel, EUIRepelType.HideOther) {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// The account whose pets are shown. Data-change events are compared against it, and it is
    /// passed with every request sent for the current pet.
    /// </summary>
    private string m_Uid;

    /// <summary>
    /// Arrow children found under m_Btn_More in OnShow. RefreshBtnStatus shows exactly one of them,
    /// depending on whether m_Obj_More is open.
    /// </summary>
    private GameObject m_MoreUp;
    private GameObject m_MoreDown;

    /// <summary>
    /// Same arrow pair for the left More button, switched by RefreshLeftMoreBtn.
    /// </summary>
    private GameObject m_LeftMoreUp;
    private GameObject m_LeftMoreDown;

    /// <summary>
    /// Set only by the head slot toggle listener. The discard, rename, status, ride, exp and merge
    /// handlers all dereference it, so they assume a used slot has been selected.
    /// </summary>
    private PetData m_CurrentPet;
    /// <summary>
    /// Child named "Text" under m_Btn_More. RefreshUI writes the pet's departure status into it.
    /// </summary>
    private TextMeshProUGUI m_Txt_Status;
    /// <summary>
    /// Slot index of the current pet. OnPetSkillChanged reads the pet list at this index, and
    /// RefreshPet uses it to reselect the same slot.
    /// </summary>
    private int m_Index;

    /**
     * 没有召唤兽数据时隐藏展示区
     */
    private bool m_isHideShowWin = false;
    /// <summary>
    /// OnShow reads m_Info.openPage and OnDestroy clears this field. The panel therefore has to be
    /// opened through this overload, which stores the options before calling Open.
    /// </summary>
    private OpenPetData m_Info;
    public void Open(OpenPetData info){
        m_Info = info;
        Open();
    }

    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Subscriptions to the static PlayerDataHolder events and to PetManager.OnEvent made here are
    /// paired with removals in OnDestroy.
    /// </summary>
    protected override void OnShow() {
        m_Txt_Title.text = "宠 物";
        m_presonalityList = new List<Com_PetPresonalityTemp>();
        // Wraps the animator's character displayer. RefreshMiddle passes each shown pet to it, and
        // OnDestroy destroys it.
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_Btn_Close.onClick.AddListener(Close);

        m_Txt_Status = m_Btn_More.transform.Find("Text").GetComponent<TextMeshProUGUI>();

        // Both handlers ignore events for any uid other than m_Uid.
        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        PlayerDataHolder.OnPetSkillChanged += OnPetSkillChanged;
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);

        m_ComPetHeads = new Com_PetHeadBtn[5];
        m_ComPetHeads[0] = m_Com_PetHeadBtn_PetMain1;
        m_ComPetHeads[1] = m_Com_PetHeadBtn_PetMain2;
        m_ComPetHeads[2] = m_Com_PetHeadBtn_PetMain3;
        m_ComPetHeads[3] = m_Com_PetHeadBtn_PetMain4;
        m_ComPetHeads[4] = m_Com_PetHeadBtn_PetMain5;

        m_TabToggles = new CustomToggle[5];
        m_TabToggles[0] = m_Tog_Tab_1;
        m_TabToggles[1] = m_Tog_Tab_2;
        m_TabToggles[2] = m_Tog_Tab_3;
        m_TabToggles[3] = m_Tog_Tab_4;
        m_TabToggles[4] = m_Tog_Tab_5;

        // The drop-down menu starts hidden. Its arrow button toggles it, and Update hides it when
        // the mouse is pressed outside it.
        m_Obj_Downarrow.gameObject.SetActive(false);
        m_Btn_Downarrow.onClick.AddListener(() => {
            m_Obj_Downarrow.gameObject.SetActive(!m_Obj_Downarrow.activeSelf);
        });

        // If the account's security code flag is anything other than No, only the security code
        // dialog opens. Otherwise the menu closes and a confirm box appears, and only its confirm
        // callback sends the drop request. That callback reads m_CurrentPet when it runs, so it
        // drops whichever pet is current at that moment.
        m_Btn_Discard.onClick.AddListener(() => {
            if (Manager<RoleManager>.Instance.CurrSecurityCodeFlag != SecurityCodeFlag.No) {
                Manager<RoleManager>.Instance.OpenSecurityCode();
                return;
            }

            m_Obj_Downarrow.SetActive(false);
            Manager<NotifyManager>.Instance.ShowMessageBox(
                "您确定丢弃[<color=#FF0000>" + m_CurrentPet.data.Name + "</color>]宠物吗？",
                "",
                () => {
                    Manager<PetManager>.Instance.SendDropPet(m_Uid, m_CurrentPet.data.Index);
                },
                "丢 弃");
        });

        m_Btn_ChangeName.onClick.AddListener(() => {
            m_Obj_Downarrow.SetActive(false);
            // The input is prefilled with FreeName, or with Name when FreeName is null or empty.
            // The entered name is sent for the current pet's index.
            Manager<NotifyManager>.Instance.ShowChangeName("请输入宠物名", "名字更改",
                                                           string.IsNullOrEmpty(m_CurrentPet.data.FreeName)
                                                               ? m_CurrentPet.data.Name
                                                               : m_CurrentPet.data.FreeName,
                                                           (name) => {
                                                               Manager<PetManager>.Instance.SendChangePetName(
                                                                   m_Uid, m_CurrentPet.data.Index, name);
                                                           }, ChangeNameData.ChangeNameType.Pet);

        });

        // index copies i so that each lambda keeps its own tab number; capturing the loop variable
        // directly would give every listener 5. Only the transition to on is handled, so turning a
        // toggle off does not trigger a second refresh.
        for (int i = 0; i < m_TabToggles.Length; i++) {
            int index = i;
            m_TabToggles[i].onValueChanged.AddListener((ison) => {
                if (ison) {
                    m_Type = (PET_TYPE) index;
                    RefreshUI(m_CurrentPet, true);
                }
            });
        }

        // A slot becomes current only when it holds a pet with useFlag 1. Turning on an empty or
        // unused slot leaves m_CurrentPet and m_Index unchanged. RefreshPet selects pets through
        // this listener.
        for (int i = 0; i < m_ComPetHeads.Length; i++) {
            int index = i;
            Com_PetHeadBtn component = m_ComPetHeads[i];
            component.Toggle.onValueChanged.AddListener((ison) => {
                if (ison && component.Info != null && (component.Info.useFlag == 1)) {
                    m_CurrentPet = component.Info;
                    m_Index = index;
                    RefreshUI(component.Info, true);
                }
            });
        }

        m_Btn_Bp.onClick.AddListener(OnClickBPCallback);

        // These lookups depend on children named "ArrowUp" and "ArrowDown" existing under both
        // More buttons.
        m_MoreUp = m_Btn_More.transform.Find("ArrowUp").gameObject;
        m_MoreDown = m_Btn_More.transform.Find("ArrowDown").gameObject;

        m_LeftMoreUp = m_Btn_LeftMore.transform.Find("ArrowUp").gameObject;
        m_LeftMoreDown = m_Btn_LeftMore.transform.Find("ArrowDown").gameObject;

        // Starts with the More list closed and the up arrow showing, the same state
        // RefreshBtnStatus produces for a closed list.
        m_MoreUp.SetActive(true);
        m_MoreDown.SetActive(false);
        m_Obj_More.SetActive(false);

        m_Btn_WareHouse.onClick.AddListener(() => {
            // Remaining month card time is MonthCardTime minus server time. If it is zero or less,
            // the activation prompt opens with Close as its callback and no bank request is sent.
            // Otherwise OpenBankFromPet is set before the activity request for this uid.
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
            {
                var des = "该角色尚未开通月卡功能，无法使用随身银行仓库";
                Manager<ActivityManager>.Instance.ShowActiveMonthCard((int)EActivityID.PersonalBank, des, Close);
                return;
            }
            Manager<RoleManager>.Instance.OpenBankFromPet = true;
            Manager<ActivityManager>.Instance.SendActivity("远程个人宠物仓库", m_Uid, 0,
                                                           (int)EActivityID.S_PetBank, "",
                                                           0);
        });

        m_Btn_More.onClick.AddListener(() => {
            m_Obj_More.SetActive(!m_Obj_More.activeSelf);
            RefreshBtnStatus();
        });

        // Rest, Riding, Battle and Wander send status codes 0, 1, 2 and 3. RefreshUI maps the same
        // DepartureBattleStatus values back to the label on m_Btn_More. Each handler first closes
        // the More list and resyncs its arrows.
        m_Btn_Rest.onClick.AddListener(() => {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, 0);
        });

        m_Btn_Riding.onClick.AddListener(() => {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, 1);
        });

        m_Btn_Battle.onClick.AddListener(() => {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, 2);
        });

        m_Btn_Wander.onClick.AddListener(() => {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, 3);
        });

        m_Btn_Add.onClick.AddListener(() => {
            // Opens the item chooser for the current pet's index, using the fixed argument 1.
            Manager<ItemManager>.Instance.OpenChoseItem("筛选道具", 1, m_Uid, m_CurrentPet.data.Index);
        });

        // The rare-value popup hides itself when clicked anywhere on it. SetRare also hides it on
        // every refresh.
        m_Obj_Rare.GetComponent<Button>().onClick.AddListener(() => {
            m_Obj_Rare.SetActive(false);
        });

        m_Btn_ResetMutation.onClick.AddListener(OnClickResetMutationCallback);
        m_Btn_LeftMore.onClick.AddListener(OnClickLeftMoreCallback);
        m_Btn_Presonality.onClick.AddListener(OnClickPresonalityCallback);
        m_Btn_PresonalityClose.onClick.AddListener(OnClickPresonalityCloseCallback);
        m_Btn_Ride.onClick.AddListener(OnClickRide);
        m_Btn_PetBook.onClick.AddListener(OnClickPetBookBtn);
        m_Btn_Bond.onClick.AddListener(OnClickBondCallback);
        m_Btn_PetEffect.onClick.AddListener(OnClickPetEffectCallback);
        m_Btn_MaxLoyalty.onClick.AddListener(OnClickMaxLoyalty);
        m_Com_PetAttribute.m_Btn_OpenMrege.onClick.AddListener(OnClickOpenMregeCallback);
        m_Com_PetAttribute.m_Btn_UseExpItem.onClick.AddListener(OnClickUseExpItemCallback);
        NeedUpdate = true;
        // With m_lastPetCount at 0, the first RefreshPet that finds pets sees a changed count or a
        // changed uid, so it selects the first used slot.
        m_lastPetCount = 0;
        m_Index = 0;
        // OnChangeUid is the callback through which an account uid reaches this panel.
        m_Com_Mulit.Init(OnChangeUid);
        // When the build is not the advanced version, the currency bar shows ShenMi and hides
        // Vigor.
        if (!AppManager.IsAdvancedVerSion) {
            m_Currency.m_Btn_ShenMi.gameObject.SetActive(true);
            m_Currency.m_Btn_Vigor.gameObject.SetActive(false);
        }
        // An openPage of -1 means no preset tab. Any other value indexes m_TabToggles, so it must
        // be 0 to 4. Turning that toggle on runs its listener, which sets m_Type and refreshes.
        if (m_Info.openPage != -1) {
            m_TabToggles[m_Info.openPage].IsOn = true;
        }
        // Cached for RefreshUI, which opens or refreshes it for the RESET tab. OnDestroy closes
        // it.
        m_petSetChildPanel = UIManager.GetChildPanel<PetSetChildPanel>();

    }

    protected override void OnDestroy() {
        m_Type = PET_TYPE.BASIC;
        mCharacterEntity.Destroy();
        mCharacterEntity = null ;
        m_TabToggles = null;
        m_ComPetHeads = null;
        m_MoreUp = null;
        m_MoreDown = null;
        m_LeftMoreUp = null;
        m_LeftMoreDown = null;

        if (m_EventHandle != null) {
            Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
            m_EventHandle = null;
        }

        // PlayerDataHolder's events are static and outlive this panel. Without these removals,
        // they would keep calling into a panel whose fields have been cleared.
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
        PlayerDataHolder.OnPetSkillChanged -= OnPetSkillChanged;
        m_Info = null;
        m_lastPetCount = 0;
        m_Index = 0;
        // Pooled personality widgets created in SetPresonalityTip are cleared and dropped here.
        foreach (var presonality in m_presonalityList) {
            presonality.ClearGeneralObjects();
        }
        m_presonalityList.Clear();
        m_presonalityList = null;
        m_lastSelectPresonlity = null;
        // Cancels a pending hide timer from OnClickMaxLoyalty. The field is null if the tip was
        // never shown.
        loyalty?.Dispose();
        m_petSetChildPanel.Close();
    }

    /// <summary>
    /// On a frame with a left mouse press, each open pop-out is closed if the press lands outside
    /// it. The More list and the left More list count both their button and their panel as inside;
    /// the drop-down counts only its panel. Hit tests use screen space with the UI camera.
    /// </summary>
    protected override void Update() {
        base.Update();
        // The random-reform view is ticked every frame, whether or not its tab is shown.
        m_Com_PetRefRandom.OnUpdate();
        if (Input.GetMouseButtonDown(0)) {
            if (m_Obj_More.activeSelf) {
                RectTransform moreBtn = m_Btn_More.GetComponent<RectTransform>();
                RectTransform moreObj = m_Obj_More.GetComponent<RectTransform>();
                if (!RectTransformUtility.RectangleContainsScreenPoint(moreBtn, Input.mousePosition, UIManager.UICamera)
                    && !RectTransformUtility.RectangleContainsScreenPoint(moreObj, Input.mousePosition,
                                                                     UIManager.UICamera)) {
                    m_Obj_More.SetActive(false);
                    RefreshBtnStatus();
                }
            }

            if (m_Obj_Downarrow.activeSelf &&
                !RectTransformUtility.RectangleContainsScreenPoint(
                    m_Obj_Downarrow.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera)) {
                m_Obj_Downarrow.SetActive(false);
            }

            if (m_Obj_LeftMore.activeSelf) {
                RectTransform moreBtn = m_Btn_LeftMore.GetComponent<RectTransform>();
                RectTransform moreObj = m_Obj_LeftMore.GetComponent<RectTransform>();
                if (!RectTransformUtility.RectangleContainsScreenPoint(moreBtn, Input.mousePosition, UIManager.UICamera)
                    && !RectTransformUtility.RectangleContainsScreenPoint(moreObj, Input.mousePosition,
                                                                     UIManager.UICamera)) {
                    m_Obj_LeftMore.SetActive(false);
                    RefreshLeftMoreBtn();
                }
            }
        }
    }

    /// <summary>
    /// RESETING and PET_REFORM_RESETING carry a boxed bool. While it is true, head slots, tabs and
    /// the close, pet book and warehouse buttons are disabled so the pet and tab cannot change
    /// mid-operation; false re-enables them. RESETMUTATION carries the server's mutation result for
    /// the attribute view.
    /// </summary>
    private void OnEvent(PET_TYPE_EVENT type, object _obj) {
        switch (type) {
        case PET_TYPE_EVENT.RESETING: {
                var b = (bool)_obj;
                //头像无法切换
                for (var q = 0; q < m_ComPetHeads.Length; q++) {
                    m_ComPetHeads[q].Toggle.interactable = !b;
                }
                //tabs无法切换
                for (var q = 0; q < m_TabToggles.Length; q++) {
                    m_TabToggles[q].interactable = !b;
                }
                //返回、宠物图鉴、共享仓库 无法点击
                m_Btn_Close.interactable = !b;
                m_Btn_PetBook.interactable = !b;
                m_Btn_WareHouse.interactable = !b;
                break;
            }
        case PET_TYPE_EVENT.RESETMUTATION: {
                Proto_SC_PetMutation _info = _obj as Proto_SC_PetMutation;
                OnRefreshMutationPetAttribute(_info);
                break;
            }
        case PET_TYPE_EVENT.PET_REFORM_RESETING: {
                var b = (bool)_obj;
                //头像无法切换
                for (var q = 0; q < m_ComPetHeads.Length; q++) {
                    m_ComPetHeads[q].Toggle.interactable = !b;
                }
                //tabs无法切换
                for (var q = 0; q < m_TabToggles.Length; q++) {
                    m_TabToggles[q].interactable = !b;
                }
                //返回、宠物图鉴、共享仓库 无法点击
                m_Btn_Close.interactable = !b;
                m_Btn_PetBook.interactable = !b;
                m_Btn_WareHouse.interactable = !b;
                break;
            }
        }
    }

    /// <summary>
    /// Shows the up arrow while the More list is closed and the down arrow while it is open.
    /// </summary>
    private void RefreshBtnStatus() {
        m_MoreUp.SetActive(!m_Obj_More.activeSelf);
        m_MoreDown.SetActive(m_Obj_More.activeSelf);
    }

    #region 数据刷新
    private void OnChangeUid(string uid) {
        // Cancels an auto wash running on the previous account before switching accounts.
        if(m_Com_PetRefRandom.IsAutoWashing)
            m_Com_PetRefRandom.OnClickCancel();
        
        // RefreshPet runs while m_Uid still holds the old uid, so it can tell an account switch
        // from a refresh of the same account. m_Uid is then set here even when the new account has
        // no pets, because RefreshPet assigns it only when count is above zero.
        RefreshPet(uid);
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
    }

    /// <summary>
    /// RefreshPet may reselect a slot through its toggle. RefreshUI then redraws m_CurrentPet with
    /// flg false.
    /// </summary>
    private void OnPetDataChanged(string uid) {
        if (uid != m_Uid) return;
        RefreshPet(uid);
        RefreshUI(m_CurrentPet, false);
    }

    private void OnPetSkillChanged(string uid) {
        if (uid != m_Uid) return;
        // Reads the pet at m_Index directly and refreshes only the middle area and the skill list.
        var pet = PlayerDataHolder.GetPetDatasFromUid(uid)[m_Index];
        RefreshMiddle(pet);
        m_Com_PetSkill.SetData(pet, uid);
    }
    private int m_lastPetCount;
    /// <summary>
    /// Binds all five slots to entries 0 to 4 of the uid's pet list, so the list must hold at least
    /// five entries, and counts the pets with useFlag 1. Example: used pets in slots 1 and 3 give
    /// count 2. On an account switch, slot 1 turns on. On the same account with count still 2, slot
    /// m_Index turns on again. If the count changed, slot 1 turns on. Each selection goes through
    /// Toggle.IsOn and its listener.
    /// </summary>
    private void RefreshPet(string uid) {
        var petList = PlayerDataHolder.GetPetDatasFromUid(uid);
        var count = 0;
        // Moves the drag image to the last sibling so uGUI draws it above the head slots.
        m_Img_Drag.transform.SetAsLastSibling();
        for (int i = 0; i < m_ComPetHeads.Length; i++) {
            m_ComPetHeads[i].SetData(petList[i], true, m_Img_Drag);
            // Shows a red point when the pet has unspent points or CheckEquipUpgrade reports an
            // upgrade.
            m_ComPetHeads[i].ShowRedPoint(petList[i].data.Pointvalue > 0 || petList[i].CheckEquipUpgrade());

            if (petList[i] != null && petList[i].useFlag == 1) count++;
        }

        // RefreshUI reads this flag at its end to choose between the show area and the empty view.
        this.m_isHideShowWin = count == 0;
        // 选中第一个
        if (count > 0) {
            if (m_Uid != uid) {
                m_Uid = uid;
                //修改之前宠物是选中的，只要不是切犯人的情况下把原来选中的保持到现在，为什么要这么做的原因是因为：
                //宠物会经常变化，如果只是选中第一个，那么UI很容易收到不相关的刷新内容
                foreach (var comPetHeadBtn in m_ComPetHeads) {
                    if ((comPetHeadBtn.Info != null) && (comPetHeadBtn.Info.useFlag == 1)) {
                        comPetHeadBtn.Toggle.IsOn = true; //直接刷新了
                        break;
                    }
                }
            } else {
                if (m_lastPetCount == count) {
                    m_ComPetHeads[m_Index].Toggle.IsOn = true; //直接刷新了
                } else {
                    foreach (var comPetHeadBtn in m_ComPetHeads) {
                        if (comPetHeadBtn.Info != null && (comPetHeadBtn.Info.useFlag == 1)) {
                            comPetHeadBtn.Toggle.IsOn = true; //直接刷新了
                            break;
                        }
                    }
                }
            }
            m_lastPetCount = count;
        }

        // The empty view and the show area are opposites: with count 0, only the empty view is
        // visible.
        m_Com_Empty.collector.gameObject.SetActive((count == 0));
        m_Obj_Show.SetActive((count >= 1));
    }

    /// <summary>
    /// flg is forwarded only to the RESET_BASE view. It is true on tab and slot changes and false
    /// on data-change refreshes.
    /// </summary>
    private void RefreshUI(PetData info, bool flg) {
        // A null pet hides the show area, shows the empty view, and skips every other update.
        if (info == null) {
            if (m_Obj_Show.activeSelf) {
                m_Obj_Show.SetActive(false);
            }

            m_Com_Empty.collector.gameObject.SetActive(true);
            return;
        }

        m_Btn_Bp.transform.Find("dot").gameObject.SetActive(info.data.Pointvalue > 0);

        // Status codes 0 to 3 match the ones sent by the Rest, Riding, Battle and Wander buttons.
        // Any other value leaves the label unchanged.
        switch (info.data.DepartureBattleStatus) {
        case 0:
            m_Txt_Status.text = "休 息";
            break;
        case 1:
            m_Txt_Status.text = "等 待";
            break;
        case 2:
            m_Txt_Status.text = "战 斗";
            break;
        case 3:
            m_Txt_Status.text = "散 步";
            break;
        }

        // The basic block is shown for BASIC, FILEVALUE and SKILL. Each sub-view is active only on
        // its own tab. RESET uses PetSetChildPanel instead of a sub-view.
        m_Obj_Basic.SetActive((m_Type != PET_TYPE.RESET && m_Type != PET_TYPE.RESET_BASE));
        m_Com_PetAttribute.collector.gameObject.SetActive(m_Type == PET_TYPE.BASIC);
        m_Com_PetAttributeBar.collector.gameObject.SetActive(m_Type == PET_TYPE.FILEVALUE);
        m_Com_PetSkill.collector.gameObject.SetActive(m_Type == PET_TYPE.SKILL);
        m_Com_PetRefRandom.collector.gameObject.SetActive(m_Type == PET_TYPE.RESET_BASE);
        // Leaving the RESET tab closes PetSetChildPanel if it exists.
        if (m_Type != PET_TYPE.RESET && UIManager.FindChildPanelByType<PetSetChildPanel>()!=null)
        {
            UIManager.GetChildPanel<PetSetChildPanel>().Close();
        }

        switch (m_Type) {
        case PET_TYPE.BASIC: {
                m_Com_PetAttribute.SetData(info);
                RefreshMiddle(info);
                break;
            }
        case PET_TYPE.FILEVALUE: {
                RefreshMiddle(info);
                m_Com_PetAttributeBar.SetData(info.data);
                break;
            }
        case PET_TYPE.SKILL: {
                RefreshMiddle(info);
                m_Com_PetSkill.SetData(info, m_Uid);
                break;
            }
        case PET_TYPE.RESET: {
                    // The first visit opens the child panel under m_Obj_Show for this pet and uid.
                    // Later refreshes while it is open only pass new data.
                    if (m_petSetChildPanel.eUIState != EUIState.Open) {
                        m_petSetChildPanel.Open(this, m_Obj_Show.transform, info, m_Uid);
                    }
                    else {
                        m_petSetChildPanel.RefreshData(info, m_Uid);
                    }
                    break;
            }
        case PET_TYPE.RESET_BASE: {
                m_Com_PetRefRandom.SetData(m_Uid, info.data, flg);
                break;
            }
        }

        // Runs for every tab type, so the show area or the empty view always ends up matching
        // m_isHideShowWin.
        m_Obj_Show.SetActive(!m_isHideShowWin);
        m_Com_Empty.collector.gameObject.SetActive(m_isHideShowWin);
    }

    PetSetChildPanel m_petSetChildPanel;
    /// <summary>
    /// Fills the shared middle area: name, health icon, model, equipment, power, loyalty, race,
    /// elements, rare value, ghost equipment and the ride, bond and effect buttons.
    /// </summary>
    private void RefreshMiddle(PetData info) {
        // FreeName takes precedence, and Name is used when FreeName is null or empty.
        var petName = "";
        if (string.IsNullOrEmpty(info.data.FreeName)) {
            petName = info.data.Name;
        }
        else {
            petName = info.data.FreeName;
        }
        m_Txt_PetName.text = petName;

        m_Img_Healthy.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury));

        mCharacterEntity.SetPetData(info);
        m_PetEquipChildPanel.SetData(info);
        var uiPanel = UIManager.GetUIPanel<PetEquipLevelChildPanel>();
        // The equipment level panel is refreshed only when it is already open.
        if (uiPanel.eUIState == EUIState.Open) uiPanel.RefreshView();
        m_Txt_Rate.text = CommonUtils.FormatNumToSpriteNum(info.data.Power);

        // MaxLoyalty 1 replaces the loyalty value with the max-loyalty button. Any other value
        // shows Ai as the loyalty text.
        if (info.data.MaxLoyalty == 1) {
            this.m_Obj_Loyalty.SetActive(false);
            m_Btn_MaxLoyalty.gameObject.SetActive(true);
        }
        else {
            this.m_Obj_Loyalty.SetActive(true);
            m_Btn_MaxLoyalty.gameObject.SetActive(false);
            m_Txt_Loyalty.text = info.data.Ai.ToString();
        }
        m_Com_Race.SetData(info.data.Tribe);
        SetPetAttr(info.data.Fire, info.data.Earth, info.data.Water, info.data.Wind);
        SetRare(info.data);
        m_Com_GostEquip.SetData(info.data.Equip, m_Uid, info.data.Index);
        m_Btn_Ride.gameObject.SetActive(info.data.CanRide);
        // Every refresh hides the left More button and its list, and reparents the Bp button to
        // m_Obj_Bottom as its first child. Setting Transform.parent keeps its world position.
        m_Btn_LeftMore.gameObject.SetActive(false);
        m_Obj_LeftMore.SetActive(false);
        m_Btn_Bp.transform.parent = m_Obj_Bottom.transform;
        m_Btn_Bp.transform.SetAsFirstSibling();

        m_Btn_Bond.gameObject.SetActive(info.data.Wild <= 1);
        m_Btn_PetEffect.gameObject.SetActive(info.isPrefectPet);
    }

    /// <summary>
    /// Element values are kept in tenths, so fire 35 shows as 3.5 and 100 as 10. A value of 0 or
    /// less leaves its old text unchanged and hides that element's icon.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind) {
        if (fire > 0) {
            m_Txt_PetFireNum.text = string.Format("{0}", fire / 10f);
        }

        if (land > 0) {
            m_Txt_PetLandNum.text = string.Format("{0}", land / 10f);
        }

        if (water > 0) {
            m_Txt_PetWaterNum.text = string.Format("{0}", water / 10f);
        }

        if (wind > 0) {
            m_Txt_PetWindNum.text = string.Format("{0}", wind / 10f);
        }

        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    /// <summary>
    /// Hides the rare popup. It then passes the current base value minus the total base value,
    /// together with data.Rare, to the attribute status widget.
    /// </summary>
    private void SetRare(Proto_PetInfo data) {
        m_Obj_Rare.SetActive(false);
        var nowBaseValue = Manager<PetManager>.Instance.GetPetNowBaseValue(data);
        var baseValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(data);
        m_Com_PetAttribute.m_Com_PetAttrStatus.SetData( nowBaseValue - baseValue , data.Rare);
    }
    #endregion

    #region 贴图按钮
    private List<Com_PetPresonalityTemp> m_presonalityList;
    private GameObject m_lastSelectPresonlity;

    /// <summary>
    /// Uses integer division, so 35 shows as "3" and 9 as "0". A value of 0 or less hides the whole
    /// widget.
    /// </summary>
    private void SetAttribute(Com_Attribute com, int num) {
        if (num > 0) {
            com.collector.gameObject.SetActive(true);
            com.m_Txt_Value.text = (num / 10).ToString();
        }
        else {
            com.collector.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reuses pooled widgets: all are hidden first, and widget i is shown for personality i. A new
    /// clone of the template is instantiated under m_Tran_PresonalityRoot only when the pool is
    /// shorter than the list. A pet with no personality only gets a tip.
    /// </summary>
    private void SetPresonalityTip() {
        foreach (var temp in m_presonalityList) {
            temp.collector.gameObject.SetActive(false);
        }

        var presonality = m_CurrentPet.PetPresonality;
        if (presonality.Count > 0) {
            for (var i = 0; i < presonality.Count; i++) {
                var data = Manager<cfg.ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap[presonality[i]];
                Com_PetPresonalityTemp temp;
                if (m_presonalityList.Count > i) {
                    temp = m_presonalityList[i];
                }
                else {
                    temp = new Com_PetPresonalityTemp();
                    var go = UnityEngine.Object.Instantiate(m_Com_PetPresonalityTemp.collector.gameObject, m_Tran_PresonalityRoot);
                    temp.InitGeneralObjects(go);
                    m_presonalityList.Add(temp);
                }

                temp.collector.gameObject.SetActive(true);
                temp.SetData(data, OnClikTempCallback);
                // The background icon cycles through four images by id: id 6 gives 6 % 4 + 1 = 3,
                // so icon_label03; id 4 gives icon_label01.
                temp.m_Img_Bg.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/Pet/icon_label0{0}.png", presonality[i] % 4 + 1));

            }

            if (m_presonalityList.Count > 0) {
                // Simulates a click on the first widget so it starts selected when the tip opens.
                m_presonalityList[0].m_Btn_Click.onClick?.Invoke();
            }
            m_Obj_PresonalityTip.SetActive(true);
        }
        else {
            Manager<NotifyManager>.Instance.Tip("此宠物无性格！");
        }
    }

    /// <summary>
    /// Keeps a single highlight: the previous selection object is hidden before the new one is
    /// shown and its description is displayed.
    /// </summary>
    private void OnClikTempCallback(string desc, GameObject selectObj) {
        if (m_lastSelectPresonlity != null) {
            m_lastSelectPresonlity.SetActive(false);
        }
        m_lastSelectPresonlity = selectObj;
        m_lastSelectPresonlity.SetActive(true);
        m_Txt_PresonalityDetail.text = desc;
    }

    /// <summary>
    /// Searches the account's items for the configured mutation item id. If found, it returns at
    /// once and the left More list stays open. If not found, a tip is shown and the list closes.
    /// </summary>
    private void OnClickResetMutationCallback() {
        var itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        var id = Manager<cfg.ConfigManager>.Instance.GetTbPetResetBaseConfig().MutationItem;
        if (itemList.Count > 0) {
            for (var i = 0; i < itemList.Count; i++) {
                if (itemList[i].data != null && (itemList[i].data.Id == id)) {
                    return;
                }
            }
            Manager<NotifyManager>.Instance.Tip("您的背包没有变异重置药水");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("您的背包没有变异重置药水");
        }
        m_Obj_LeftMore.SetActive(false);
        RefreshLeftMoreBtn();
    }

    private void OnRefreshMutationPetAttribute(Proto_SC_PetMutation info) {
        m_Com_PetAttribute.SetMutationData(info);
    }
    #endregion

    #region 点击事件

    /**
     * 点击左边的更多
     */
    private void OnClickLeftMoreCallback() {
        // Toggles the left More list, then resyncs its arrows.
        m_Obj_LeftMore.SetActive(!m_Obj_LeftMore.activeSelf);
        RefreshLeftMoreBtn();
    }

    private void OnClickPresonalityCallback() {
        SetPresonalityTip();
    }

    private void OnClickPresonalityCloseCallback() {
        m_Obj_PresonalityTip.SetActive(false);
    }

    private void OnClickRide() {
        // Sends a ride state change for the current pet's index with PetIndex.All.
        Manager<PetManager>.Instance.SendRidePetMsg("改变骑乘状态", m_Uid, PetIndex.All, m_CurrentPet.data.Index);
    }

    private void OnClickPetBookBtn() {
        UIManager.GetUIPanel<PetBookPanel>().Open();
    }

    private void OnClickBondCallback() {
        UIManager.GetUIPanel<PetBondPanel>().Open(m_Uid);
    }

    /**
     * 刷新左边更多按钮的箭头状态
     */
    private void RefreshLeftMoreBtn() {
        m_LeftMoreDown.SetActive(!m_Obj_LeftMore.activeSelf);
        m_LeftMoreUp.SetActive(m_Obj_LeftMore.activeSelf);
    }

    /// <summary>
    /// Opens the points panel for the current pet, then closes the left More list.
    /// </summary>
    private void OnClickBPCallback() {
        PetBpData data = new PetBpData();
        data.uid = m_Uid;
        data.index = m_CurrentPet.data.Index;

        UIManager.GetUIPanel<PetBpPanel>().Open(data);
        m_Obj_LeftMore.SetActive(false);
        this.RefreshLeftMoreBtn();
    }

    private void OnClickPetEffectCallback() {
        UIManager.GetUIPanel<PetEffectsPanel>().Open(m_Uid, m_CurrentPet);
    }

	/// <summary>
	/// Only perfect pets may merge. The configured list for the pet id gives the tier count, and
	/// CntMergeCrest at or above it means the top tier. Example: with 3 tiers, CntMergeCrest 3 is
	/// refused. With CntMergeCrest 2, tab 3 (RESET) turns on, and its listener opens
	/// PetSetChildPanel.
	/// </summary>
	private void OnClickOpenMregeCallback() {
		if (!m_CurrentPet.isPrefectPet) {
			Manager<NotifyManager>.Instance.Tip("满档宠物可提高总档位");
			return;
		}
		
		var count = Manager<cfg.ConfigManager>.Instance.GetTbPetMergeMabyConfig().DataMap[m_CurrentPet.data.Id].List.Count;
		if (m_CurrentPet.data.CntMergeCrest>=count) {
			Manager<NotifyManager>.Instance.Tip("当前是最高档，无法合成");
			return;
		}

		this.m_TabToggles[3].IsOn = true;
	}

    private IDisposable loyalty;
    /// <summary>
    /// Shows the max-loyalty tip for 3 seconds. The activeSelf guard stops a second timer from
    /// starting while the tip is visible, and OnDestroy disposes the pending one.
    /// </summary>
    private void OnClickMaxLoyalty() {
        if (!m_Obj_MaxLoyaltyTip.activeSelf) {
            m_Obj_MaxLoyaltyTip.SetActive(true);
            loyalty = CommonUtils.DelaySecondDoAction(3f, () => m_Obj_MaxLoyaltyTip.SetActive(false));
        }
    }

    /// <summary>
    /// The pet must be below the server max level, and fewer than 5 levels above its owner.
    /// Example: owner level 50 and pet level 55 gives 5, which is refused; pet level 54 is allowed.
    /// The chooser lists exp items with useFlag 1 from PACK_ITEM_START_INDEX onward, so lower item
    /// slots are skipped.
    /// </summary>
    private void OnClickUseExpItemCallback() {
      var level= m_CurrentPet.data.Level;
      var serverMaxLevel=  Manager<RoleManager>.Instance.GetServerMaxLevel();
        if (level >= serverMaxLevel) {
            Manager<NotifyManager>.Instance.Tip("该宠物已达到最大等级，不能再使用经验丹");
            return;
        }

        //需求 角色5级以内的/精灵等级比人上5级的不能喂
        var lv = PlayerDataHolder.GetPlayerFromUid(m_Uid).level;
        if (level-lv>=5) {
            Manager<NotifyManager>.Instance.Tip("该宠物已超过自身5级，不能再使用经验丹");
            return;
        }

        List<Proto_ItemData> itemDatas = new List<Proto_ItemData>();
        var itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < itemList.Count; i++) {
            var item = itemList[i];
            if (item != null && item.useFlag == 1 && item.data.Type == (int) EItemType.petexp) {
                itemDatas.Add(item.data);
            }
        }
        ChoseItemPanelData data = new ChoseItemPanelData();
        data.itemListData = itemDatas;
        // List type 7 is passed as is to the chooser.
        data.listType =7;
        data.action = OnUsetItemCallback;
        data.position = Vector2.zero;
        data.title = "选择经验丹";
        var panel = UIManager.GetUIPanel<ChoseItemPanel>();
        // The chooser opens only if it is not already open, so repeated clicks do not reopen it.
        if (panel.eUIState != EUIState.Open) {
            panel.Open(data);
        }
    }

    /// <summary>
    /// A null item means no exp item was chosen. The player walks to the configured NPC position,
    /// built from three config values cast to ushort, and the panel closes.
    /// </summary>
    private void OnUsetItemCallback(Proto_ItemData itemData) {
        if (itemData == null) {
            var posList = Manager<cfg.ConfigManager>.Instance.GetTbPetRecycleExchangeBaseConfig().NpcPos;
            MapPoint pos = new MapPoint((ushort) posList[0], (ushort) posList[1], (ushort) posList[2]);
            Manager<PlayerManager>.Instance.playerEntity.GeneralPointMoveTo(pos, null);
            Close();
            return;
        }

        ItemEffectConfig itemConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemEffectConfig().GetOrDefault(itemData.Id);
        if (itemConfig != null) {
            var exp = (long) itemConfig.MapNum["exp"];
            var expConfigs = Manager<cfg.ConfigManager>.Instance.GetTbExpConfig().DataList;
            var lv = PlayerDataHolder.GetPlayerFromUid(m_Uid).level;
            var serverMaxLevel= Manager<RoleManager>.Instance.GetServerMaxLevel();
            var targetLv = lv+5>= serverMaxLevel? serverMaxLevel: lv+5;
            // The cap is the exp of the target level, which is the owner level plus 5 capped at
            // server max, minus the pet's exp, divided by the item's exp and rounded up, then kept
            // within 1 to Pile. Example: owner 50, max 60, target 55, table exp 10000, pet exp
            // 2500, item 1000 gives ceil(7.5) = 8; with Pile 5 it becomes 5.
            var maxAmount = (int)Mathf.Ceil((expConfigs[targetLv-1].Exp - m_CurrentPet.data.Exp) / (float)exp);
            maxAmount = (maxAmount < 1) ? 1 : maxAmount;
            maxAmount = itemData.Pile < maxAmount ? itemData.Pile : maxAmount;
            UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData, UseExpItem, "使 用", maxAmount);
        }
    }

    private void UseExpItem(int num, Proto_ItemData itemData) {
        // Sends the chosen count of the exp item, by its index, for the current pet.
        Manager<PetManager>.Instance.SendPetCollectMsg("使用经验丹", m_Uid, m_CurrentPet.data.Index, itemData.Index, num);
    }
    #endregion
    #endregion
}
