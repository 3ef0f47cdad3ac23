/*
 * Shows a detailed card for one pet on the front UI layer: name, level, rarity art, race, element
 * shares, wash counts, bond level, stats, skills and a personality popup. A caller opens it with a
 * PetInfoData, plus TradeData for the trade modes. OnShow builds the skill and bond arrays,
 * subscribes to PetManager events, wires the buttons and opens a trade child panel when needed,
 * then renders through RefreshUI. SetData is the single rendering path, and a SHOW_PETINFO event
 * also reaches it, which re-points the open panel at another pet. The deposit and withdraw buttons
 * report the pet's Index through the caller's callback and then close.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;
using cmd;
using cfg;

/// <summary>
/// Implements IUIGeneral, so its widgets are bound from a ReferenceCollector by InitGeneralObjects
/// and released by ClearGeneralObjects.
/// </summary>
public class PetInfoPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path that GetResPath hands back to the UI loader.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petinfopanel/petinfopanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_Main;
    public GameObject m_Obj_Bottom;
    public CustomButton m_Btn_Deposit;
    public CustomButton m_Btn_Withdraw;
    public Image m_Img_Card;
    public Com_PetHead m_Com_PetHead;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Level;
    public Com_Race m_Com_Race;
    public Button m_Btn_Presonality;
    public TMPro.TextMeshProUGUI m_Txt_Power;
    public Image m_Img_Quality;
    public GameObject m_Obj_WashCount;
    public Com_attrs m_Com_WashCount;
    public GameObject m_Obj_WashBaseCount;
    public Com_attrs m_Com_WashBaseCount;
    public GameObject m_Obj_Bund;
    public Toggle m_Tog_Bund1;
    public Toggle m_Tog_Bund2;
    public Toggle m_Tog_Bund3;
    public Toggle m_Tog_Bund4;
    public Com_attrs m_Com_SkillMaxCount;
    public Com_PetAttributeBar m_Com_PetAttributeBar;
    public ScrollRect m_URollv_Skills;
    public Com_Skill m_Com_Skill1;
    public Com_Skill m_Com_Skill2;
    public Com_Skill m_Com_Skill3;
    public Com_Skill m_Com_Skill4;
    public Com_Skill m_Com_Skill5;
    public Com_Skill m_Com_Skill6;
    public Com_Skill m_Com_Skill7;
    public Com_Skill m_Com_Skill8;
    public Com_Skill m_Com_Skill9;
    public Com_Skill m_Com_Skill10;
    public Toggle m_UTog_Bag1;
    public Toggle m_UTog_Bag2;
    public TMPro.TextMeshProUGUI m_Txt_Hp;
    public TMPro.TextMeshProUGUI m_Txt_Mp;
    public TMPro.TextMeshProUGUI m_Txt_AttackPower;
    public TMPro.TextMeshProUGUI m_Txt_Vital;
    public TMPro.TextMeshProUGUI m_Txt_DefencePower;
    public TMPro.TextMeshProUGUI m_Txt_Atk;
    public TMPro.TextMeshProUGUI m_Txt_Agility;
    public TMPro.TextMeshProUGUI m_Txt_Def;
    public TMPro.TextMeshProUGUI m_Txt_MagicPower;
    public TMPro.TextMeshProUGUI m_Txt_Quick;
    public TMPro.TextMeshProUGUI m_Txt_Recovery;
    public TMPro.TextMeshProUGUI m_Txt_Magic;
    public TMPro.TextMeshProUGUI m_Txt_Critical;
    public TMPro.TextMeshProUGUI m_Txt_Counter;
    public TMPro.TextMeshProUGUI m_Txt_HitRate;
    public TMPro.TextMeshProUGUI m_Txt_Avoid;
    public TMPro.TextMeshProUGUI m_Txt_Poison;
    public TMPro.TextMeshProUGUI m_Txt_Sleep;
    public TMPro.TextMeshProUGUI m_Txt_Stone;
    public TMPro.TextMeshProUGUI m_Txt_Drunk;
    public TMPro.TextMeshProUGUI m_Txt_Confusion;
    public TMPro.TextMeshProUGUI m_Txt_Amnesia;
    public TMPro.TextMeshProUGUI m_Txt_Ai;
    public TMPro.TextMeshProUGUI m_Txt_MaxSkill;
    public Com_PetAnimator m_Com_PetAnimator;
    public Image m_Img_PetFire;
    public TMPro.TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TMPro.TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TMPro.TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TMPro.TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public CustomButton m_Btn_PetBook;
    public GameObject m_Obj_PresonalityTip;
    public Button m_Btn_PresonalityClose;
    public RectTransform m_Tran_PresonalityRoot;
    public Com_PetPresonalityTemp m_Com_PetPresonalityTemp;
    public TMPro.TextMeshProUGUI m_Txt_PresonalityDetail;

    /// <summary>
    /// Caller's action for the bottom buttons; it receives the click type and the shown pet's
    /// Index.
    /// </summary>
    private System.Action<PET_INFO_CLICK_TYPE,int> m_Callback;
    /// <summary>
    /// Run by Close before the base close, so the caller learns whenever the panel goes away.
    /// </summary>
    private System.Action m_HideCallback;
    /// <summary>
    /// Pet currently on display; the buttons, the personality lookup and the pet book read it after
    /// SetData.
    /// </summary>
    private Proto_PetInfo m_Info;
    private Com_Skill[] m_Skills;
    /// <summary>
    /// Highlight object of the last clicked skill slot, shared by every skill click closure so only
    /// one slot shows as selected.
    /// </summary>
    private GameObject m_NowSelect;
    private PetInfoData m_Data;
    /// <summary>
    /// Pool of cloned personality entries; it grows on demand and is reused each time the popup
    /// opens.
    /// </summary>
    private List<Com_PetPresonalityTemp> m_presonalityList;
    /// <summary>
    /// Highlight of the selected personality entry, so switching entries turns the previous one
    /// off.
    /// </summary>
    private GameObject m_lastSelectPresonlity;
    private TradeData m_TradeData;
    /// <summary>
    /// Drives the pet model in the animator widget; it is created in OnShow and destroyed in
    /// OnDestroy.
    /// </summary>
    private UICharacterEntity mCharacterEntity;

    public string GetResPath() { return RESPATH; }
    /// <summary>
    /// Looks up the collector on the given object; when none is found, nothing is bound.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
		ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
		if (rc != null) { InitGeneralObjects(rc); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		// Widgets are bound by fixed position 0 to 76, so this order must match the collector's
		// export order. An `as` cast with the wrong type yields null rather than throwing.
		object[] objs = collector.ReferenceMap;
	    m_Btn_Bg = objs[0] as Button;
	    m_Obj_Main = objs[1] as GameObject;
	    m_Obj_Bottom = objs[2] as GameObject;
	    m_Btn_Deposit = objs[3] as CustomButton;
	    m_Btn_Withdraw = objs[4] as CustomButton;
	    m_Img_Card = objs[5] as Image;
	    // Composite widgets are plain wrapper objects, created here and bound to their exported
	    // sub-collector.
	    m_Com_PetHead = new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(objs[6] as ExportUI);
	    m_Txt_Name = objs[7] as TMPro.TextMeshProUGUI;
	    m_Txt_Level = objs[8] as TMPro.TextMeshProUGUI;
	    m_Com_Race = new Com_Race();
		m_Com_Race.InitGeneralObjects(objs[9] as ExportUI);
	    m_Btn_Presonality = objs[10] as Button;
	    m_Txt_Power = objs[11] as TMPro.TextMeshProUGUI;
	    m_Img_Quality = objs[12] as Image;
	    m_Obj_WashCount = objs[13] as GameObject;
	    m_Com_WashCount = new Com_attrs();
		m_Com_WashCount.InitGeneralObjects(objs[14] as ExportUI);
	    m_Obj_WashBaseCount = objs[15] as GameObject;
	    m_Com_WashBaseCount = new Com_attrs();
		m_Com_WashBaseCount.InitGeneralObjects(objs[16] as ExportUI);
	    m_Obj_Bund = objs[17] as GameObject;
	    m_Tog_Bund1 = objs[18] as Toggle;
	    m_Tog_Bund2 = objs[19] as Toggle;
	    m_Tog_Bund3 = objs[20] as Toggle;
	    m_Tog_Bund4 = objs[21] as Toggle;
	    m_Com_SkillMaxCount = new Com_attrs();
		m_Com_SkillMaxCount.InitGeneralObjects(objs[22] as ExportUI);
	    m_Com_PetAttributeBar = new Com_PetAttributeBar();
		m_Com_PetAttributeBar.InitGeneralObjects(objs[23] as ExportUI);
	    m_URollv_Skills = objs[24] as ScrollRect;
	    m_Com_Skill1 = new Com_Skill();
		m_Com_Skill1.InitGeneralObjects(objs[25] as ExportUI);
	    m_Com_Skill2 = new Com_Skill();
		m_Com_Skill2.InitGeneralObjects(objs[26] as ExportUI);
	    m_Com_Skill3 = new Com_Skill();
		m_Com_Skill3.InitGeneralObjects(objs[27] as ExportUI);
	    m_Com_Skill4 = new Com_Skill();
		m_Com_Skill4.InitGeneralObjects(objs[28] as ExportUI);
	    m_Com_Skill5 = new Com_Skill();
		m_Com_Skill5.InitGeneralObjects(objs[29] as ExportUI);
	    m_Com_Skill6 = new Com_Skill();
		m_Com_Skill6.InitGeneralObjects(objs[30] as ExportUI);
	    m_Com_Skill7 = new Com_Skill();
		m_Com_Skill7.InitGeneralObjects(objs[31] as ExportUI);
	    m_Com_Skill8 = new Com_Skill();
		m_Com_Skill8.InitGeneralObjects(objs[32] as ExportUI);
	    m_Com_Skill9 = new Com_Skill();
		m_Com_Skill9.InitGeneralObjects(objs[33] as ExportUI);
	    m_Com_Skill10 = new Com_Skill();
		m_Com_Skill10.InitGeneralObjects(objs[34] as ExportUI);
	    m_UTog_Bag1 = objs[35] as Toggle;
	    m_UTog_Bag2 = objs[36] as Toggle;
	    m_Txt_Hp = objs[37] as TMPro.TextMeshProUGUI;
	    m_Txt_Mp = objs[38] as TMPro.TextMeshProUGUI;
	    m_Txt_AttackPower = objs[39] as TMPro.TextMeshProUGUI;
	    m_Txt_Vital = objs[40] as TMPro.TextMeshProUGUI;
	    m_Txt_DefencePower = objs[41] as TMPro.TextMeshProUGUI;
	    m_Txt_Atk = objs[42] as TMPro.TextMeshProUGUI;
	    m_Txt_Agility = objs[43] as TMPro.TextMeshProUGUI;
	    m_Txt_Def = objs[44] as TMPro.TextMeshProUGUI;
	    m_Txt_MagicPower = objs[45] as TMPro.TextMeshProUGUI;
	    m_Txt_Quick = objs[46] as TMPro.TextMeshProUGUI;
	    m_Txt_Recovery = objs[47] as TMPro.TextMeshProUGUI;
	    m_Txt_Magic = objs[48] as TMPro.TextMeshProUGUI;
	    m_Txt_Critical = objs[49] as TMPro.TextMeshProUGUI;
	    m_Txt_Counter = objs[50] as TMPro.TextMeshProUGUI;
	    m_Txt_HitRate = objs[51] as TMPro.TextMeshProUGUI;
	    m_Txt_Avoid = objs[52] as TMPro.TextMeshProUGUI;
	    m_Txt_Poison = objs[53] as TMPro.TextMeshProUGUI;
	    m_Txt_Sleep = objs[54] as TMPro.TextMeshProUGUI;
	    m_Txt_Stone = objs[55] as TMPro.TextMeshProUGUI;
	    m_Txt_Drunk = objs[56] as TMPro.TextMeshProUGUI;
	    m_Txt_Confusion = objs[57] as TMPro.TextMeshProUGUI;
	    m_Txt_Amnesia = objs[58] as TMPro.TextMeshProUGUI;
	    m_Txt_Ai = objs[59] as TMPro.TextMeshProUGUI;
	    m_Txt_MaxSkill = objs[60] as TMPro.TextMeshProUGUI;
	    m_Com_PetAnimator = new Com_PetAnimator();
		m_Com_PetAnimator.InitGeneralObjects(objs[61] as ExportUI);
	    m_Img_PetFire = objs[62] as Image;
	    m_Txt_PetFireNum = objs[63] as TMPro.TextMeshProUGUI;
	    m_Img_PetLand = objs[64] as Image;
	    m_Txt_PetLandNum = objs[65] as TMPro.TextMeshProUGUI;
	    m_Img_PetWater = objs[66] as Image;
	    m_Txt_PetWaterNum = objs[67] as TMPro.TextMeshProUGUI;
	    m_Img_PetWind = objs[68] as Image;
	    m_Txt_PetWindNum = objs[69] as TMPro.TextMeshProUGUI;
	    m_Com_AttrFLWW = new Com_AttrFLWW();
		m_Com_AttrFLWW.InitGeneralObjects(objs[70] as ExportUI);
	    m_Btn_PetBook = objs[71] as CustomButton;
	    m_Obj_PresonalityTip = objs[72] as GameObject;
	    m_Btn_PresonalityClose = objs[73] as Button;
	    m_Tran_PresonalityRoot = objs[74] as RectTransform;
	    m_Com_PetPresonalityTemp = new Com_PetPresonalityTemp();
		m_Com_PetPresonalityTemp.InitGeneralObjects(objs[75] as ExportUI);
	    m_Txt_PresonalityDetail = objs[76] as TMPro.TextMeshProUGUI;
    }
    /// <summary>
    /// Expects InitGeneralObjects to have run, since each wrapper's ClearGeneralObjects is called
    /// before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Main = null;
        m_Obj_Bottom = null;
        m_Btn_Deposit = null;
        m_Btn_Withdraw = null;
        m_Img_Card = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Btn_Presonality = null;
        m_Txt_Power = null;
        m_Img_Quality = null;
        m_Obj_WashCount = null;
        m_Com_WashCount.ClearGeneralObjects();
        m_Com_WashCount = null;
        m_Obj_WashBaseCount = null;
        m_Com_WashBaseCount.ClearGeneralObjects();
        m_Com_WashBaseCount = null;
        m_Obj_Bund = null;
        m_Tog_Bund1 = null;
        m_Tog_Bund2 = null;
        m_Tog_Bund3 = null;
        m_Tog_Bund4 = null;
        m_Com_SkillMaxCount.ClearGeneralObjects();
        m_Com_SkillMaxCount = null;
        m_Com_PetAttributeBar.ClearGeneralObjects();
        m_Com_PetAttributeBar = null;
        m_URollv_Skills = null;
        m_Com_Skill1.ClearGeneralObjects();
        m_Com_Skill1 = null;
        m_Com_Skill2.ClearGeneralObjects();
        m_Com_Skill2 = null;
        m_Com_Skill3.ClearGeneralObjects();
        m_Com_Skill3 = null;
        m_Com_Skill4.ClearGeneralObjects();
        m_Com_Skill4 = null;
        m_Com_Skill5.ClearGeneralObjects();
        m_Com_Skill5 = null;
        m_Com_Skill6.ClearGeneralObjects();
        m_Com_Skill6 = null;
        m_Com_Skill7.ClearGeneralObjects();
        m_Com_Skill7 = null;
        m_Com_Skill8.ClearGeneralObjects();
        m_Com_Skill8 = null;
        m_Com_Skill9.ClearGeneralObjects();
        m_Com_Skill9 = null;
        m_Com_Skill10.ClearGeneralObjects();
        m_Com_Skill10 = null;
        m_UTog_Bag1 = null;
        m_UTog_Bag2 = null;
        m_Txt_Hp = null;
        m_Txt_Mp = null;
        m_Txt_AttackPower = null;
        m_Txt_Vital = null;
        m_Txt_DefencePower = null;
        m_Txt_Atk = null;
        m_Txt_Agility = null;
        m_Txt_Def = null;
        m_Txt_MagicPower = null;
        m_Txt_Quick = null;
        m_Txt_Recovery = null;
        m_Txt_Magic = null;
        m_Txt_Critical = null;
        m_Txt_Counter = null;
        m_Txt_HitRate = null;
        m_Txt_Avoid = null;
        m_Txt_Poison = null;
        m_Txt_Sleep = null;
        m_Txt_Stone = null;
        m_Txt_Drunk = null;
        m_Txt_Confusion = null;
        m_Txt_Amnesia = null;
        m_Txt_Ai = null;
        m_Txt_MaxSkill = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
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
        m_Btn_PetBook = null;
        m_Obj_PresonalityTip = null;
        m_Btn_PresonalityClose = null;
        m_Tran_PresonalityRoot = null;
        m_Com_PetPresonalityTemp.ClearGeneralObjects();
        m_Com_PetPresonalityTemp = null;
        m_Txt_PresonalityDetail = null;
    }

    /// <summary>
    /// All instances sit on the front layer, above regular panels.
    /// </summary>
    public PetInfoPanel() : base(EUILayer.Front) { }
    /// <summary>
    /// m_Data must be set before Open because OnShow reads it to decide trade mode and to render.
    /// </summary>
    public void Open(PetInfoData info)
    {
        m_Data = info;
        Open();
    }
    /// <summary>
    /// Stores the trade data that OnShow passes to the buy or sell child panel.
    /// </summary>
    public void Open(PetInfoData info, TradeData tradeData)
    {
        m_Data = info;
        m_TradeData = tradeData;
        Open();
    }

    protected override void OnShow()
    {
        // Indexed view of the ten skill slots; SetData fills slot i with skill i.
        m_Skills = new Com_Skill[10];
        m_Skills[0] = m_Com_Skill1;
        m_Skills[1] = m_Com_Skill2;
        m_Skills[2] = m_Com_Skill3;
        m_Skills[3] = m_Com_Skill4;
        m_Skills[4] = m_Com_Skill5;
        m_Skills[5] = m_Com_Skill6;
        m_Skills[6] = m_Com_Skill7;
        m_Skills[7] = m_Com_Skill8;
        m_Skills[8] = m_Com_Skill9;
        m_Skills[9] = m_Com_Skill10;
        // Built here rather than in InitGeneralObjects because SetData loops over it on every
        // render.
        m_bundTog = new Toggle[] { m_Tog_Bund1, m_Tog_Bund2, m_Tog_Bund3, m_Tog_Bund4 };
        // Subscribes OnEvent to PetManager so SHOW_PETINFO and CLOSE_PET_INFO reach this panel;
        // the returned handle is passed to TrustEventHandle.
        TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));

        // Must exist before RefreshUI, because SetData hands it the pet's data on every render.
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_presonalityList = new List<Com_PetPresonalityTemp>();

        m_Btn_Deposit.onClick.AddListener(OnClickDeposit);
        m_Btn_Withdraw.onClick.AddListener(OnClickWithdraw);
        m_Btn_PetBook.onClick.AddListener(OnClickPetBook);
        m_Btn_Presonality.onClick.AddListener(OnClickPresonalityCallback);
        m_Btn_PresonalityClose.onClick.AddListener(OnClickPresonalityCloseCallback);
        // Both a background click and the race widget's callback close the panel, which also fires
        // the hide callback.
        m_Btn_Bg.onClick.AddListener(Close);
        m_Com_Race.SetCallback(Close);

        // Trade modes mount a child panel under the main card; other modes show only the card.
        if (m_Data.type == PET_INFO_CLICK_TYPE.TRADE_BUY)
        {
            UIManager.GetChildPanel<TradeBuyChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
        }
        else if (m_Data.type == PET_INFO_CLICK_TYPE.TRADE_SELL)
        {
            UIManager.GetChildPanel<TradeSellChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
        }

        // Runs last, once the arrays, entity and list exist, since SetData uses all of them.
        RefreshUI();
    }

    /// <summary>
    /// Releases the pooled personality wrappers and the character entity; the cleared fields are
    /// rebuilt by the next OnShow.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Callback = null;
        m_HideCallback = null;
        m_Info = null;
        m_Skills = null;
        m_NowSelect = null;
        m_Data = null;
        for (int i = 0; i < m_presonalityList.Count; i++)
        {
            m_presonalityList[i].ClearGeneralObjects();
        }
        m_presonalityList.Clear();
        m_presonalityList = null;
        m_lastSelectPresonlity = null;
        mCharacterEntity?.Destroy();
        mCharacterEntity = null;
    }

    /// <summary>
    /// Invokes the hide callback first, if one is set, so the caller is told before the panel is
    /// torn down.
    /// </summary>
    public override void Close()
    {
        m_HideCallback?.Invoke();
        base.Close();
    }

    /// <summary>
    /// Event types other than these two are ignored. A SHOW_PETINFO payload must be a PetInfoData,
    /// or the cast throws.
    /// </summary>
    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case PET_TYPE_EVENT.SHOW_PETINFO:
                PetInfoData data = (PetInfoData)_obj;
                SetData(data.info, data.anchoredPosition, data.type, data._callback, data._hidecallback);
                break;
            case PET_TYPE_EVENT.CLOSE_PET_INFO:
                Close();
                break;
        }
    }

    /// <summary>
    /// Renders the data supplied to Open, reusing the same path that events take.
    /// </summary>
    private void RefreshUI()
    {
        PetInfoData lastData = m_Data;
        SetData(lastData.info, lastData.anchoredPosition, lastData.type, lastData._callback, lastData._hidecallback);
    }

	Toggle[] m_bundTog;
    /// <summary>
    /// Replaces the displayed pet and its callbacks, repositions the card, picks the bottom
    /// buttons, then fills every widget from info.
    /// </summary>
    private void SetData(Proto_PetInfo info, Vector2 anchoredPosition, PET_INFO_CLICK_TYPE type, System.Action<PET_INFO_CLICK_TYPE,int> _callback, System.Action _hidecallback)
    {
        m_Info = info;
        m_Callback = _callback;
        m_HideCallback = _hidecallback;

        // Pins both anchors to the parent's center so anchoredPosition is an offset from the
        // center; for example, (0, 0) centers the card.
        RectTransform rect = m_Obj_Main.GetComponent<RectTransform>();
        rect.anchorMin = new Vector2(0.5f, 0.5f);
        rect.anchorMax = new Vector2(0.5f, 0.5f);
        rect.anchoredPosition = anchoredPosition;

        // Only PUTIN and TAKEOUT show the bottom bar, each with just its own button. A type not
        // listed leaves the bar as the previous render set it.
        switch (type)
        {
            case PET_INFO_CLICK_TYPE.NONE:
            case PET_INFO_CLICK_TYPE.TRADE_BUY:
            case PET_INFO_CLICK_TYPE.TRADE_SELL:
                m_Obj_Bottom.SetActive(false);
                break;
            case PET_INFO_CLICK_TYPE.PUTIN:
                m_Obj_Bottom.SetActive(true);
                m_Btn_Deposit.gameObject.SetActive(true);
                m_Btn_Withdraw.gameObject.SetActive(false);
                break;
            case PET_INFO_CLICK_TYPE.TAKEOUT:
                m_Obj_Bottom.SetActive(true);
                m_Btn_Withdraw.gameObject.SetActive(true);
                m_Btn_Deposit.gameObject.SetActive(false);
                break;
        }

        m_Com_PetHead.SetData(info);
        m_Txt_Name.text = info.Name;
        m_Txt_Level.text = string.Format("LV.{0}", info.Level);
        // Static pet config keyed by the pet's Id; its ETRARE value below selects the card art.
        var config = Manager<PetManager>.Instance.EnemyData.GetValueOrDefault(info.Id);

        PetData petData = new PetData();
        petData.data = info;
        mCharacterEntity.SetPetData(petData);

        // ETRARE 0 and 1 each get their own card and quality sprites; any other value takes the
        // third pair.
        if (config.ETRARE == 0)
        {
            var p = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Card, "assets/res/art/ui/atlastex/commoniconresource/d_pu.png");
            var p2 = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, "assets/res/art/ui/atlastex/commoniconresource/card_pu.png");
        }
        else if (config.ETRARE == 1)
        {
            var p = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Card, "assets/res/art/ui/atlastex/commoniconresource/d_yin.png");
            var p2 = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, "assets/res/art/ui/atlastex/commoniconresource/card_yin.png");
        }
        else
        {
            var p = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Card, "assets/res/art/ui/atlastex/commoniconresource/d_jin.png");
            var p2 = SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Quality, "assets/res/art/ui/atlastex/commoniconresource/card_jin.png");
        }
        m_Txt_Power.text = CommonUtils.FormatNumToSpriteNum(info.Power);
        m_Com_Race.SetData(info.Tribe);
        SetPetAttr(info.Fire, info.Earth, info.Water, info.Wind);

		// The wash count row appears only when the count is positive.
		if (info.PetResetTime > 0)
		{
			m_Com_WashCount.SetData("洗档次数", info.PetResetTime);
			m_Obj_WashCount.SetActive(true);
		}
		else
		{
			m_Obj_WashCount.SetActive(false);
		}

		// The random wash row is always filled, showing 0 when the pet has no ResetBaseInfo.
		if (info.ResetBaseInfo != null)
		{
			m_Com_WashBaseCount.SetData("随机洗档次数", info.ResetBaseInfo.Count);
		}
		else
		{
            m_Com_WashBaseCount.SetData("随机洗档次数", 0);
        }

        m_Com_SkillMaxCount.SetData("技能栏", info.Slot);
		// The bond row is shown only when Wild is 1 or lower.
		m_Obj_Bund.SetActive((info.Wild <= 1));
		if (info.BondInfo != null)
		{
			// The first Level toggles are switched on; for example, Level 2 lights toggles 1 and
			// 2, and Level 4 or higher lights all four.
			for (int i = 0; i < m_bundTog.Length; i++)
			{
				m_bundTog[i].isOn = i < info.BondInfo.Level;
			}
		}
		else
		{
			for (int i = 0; i < m_bundTog.Length; i++)
			{
				m_bundTog[i].isOn = false;
			}
		}

		m_Com_PetAttributeBar.SetData(info);

        // Adds the random bonus in parentheses only when it is positive; see SetAttrValue.
        m_Txt_Hp.text = SetAttrValue(info.MaxHp, info.ValRandVital);
        m_Txt_Mp.text = info.MaxMp.ToString();

        // Atk is stored scaled by 100 and shown with integer division, so it truncates. For
        // example, Atk 1234 with BpAtk 5 reads "12(+5)", and the bonus part is green.
        if (info.BpAtk > 0)
        {
            m_Txt_Atk.text = $"{info.Atk / 100}<color=#0CB008>(+{info.BpAtk})</color>";
        }
        else
        {
            m_Txt_Atk.text = (info.Atk / 100).ToString();
        }
        m_Txt_AttackPower.text = SetAttrValue(info.AttackPower, info.ValRandAttack);
        if (info.BpDef > 0)
        {
            m_Txt_Def.text = $"{info.Def / 100}<color=#0CB008>(+{info.BpDef})</color>";
        }
        else
        {
            m_Txt_Def.text = (info.Def / 100).ToString();
        }
        m_Txt_DefencePower.text = SetAttrValue(info.DefencePower, info.ValRandDefense);
        if (info.BpQuick > 0)
        {
            m_Txt_Quick.text = $"{info.Quick / 100}<color=#0CB008>(+{info.BpQuick})</color>";
        }
        else
        {
            m_Txt_Quick.text = (info.Quick / 100).ToString();
        }
        m_Txt_Agility.text = SetAttrValue(info.Agility, info.ValRandAgile);

        if (info.BpVital > 0)
        {
            m_Txt_Vital.text = $"{info.Vital / 100}<color=#0CB008>(+{info.BpVital})</color>";
        }
        else
        {
            m_Txt_Vital.text = (info.Vital / 100).ToString();
        }
        m_Txt_Recovery.text = info.Recovery.ToString();
        if (info.BpMagic > 0)
        {
            m_Txt_Magic.text = $"{info.Magic / 100}<color=#0CB008>(+{info.BpMagic})</color>";
        }
        else
        {
            m_Txt_Magic.text = (info.Magic / 100).ToString();
        }
        m_Txt_MagicPower.text = SetAttrValue(info.MagicPower, info.ValRandSprit);
        // Modifier and resistance values are shown raw, with no scaling.
        m_Txt_Critical.text = info.ModCritical.ToString();   //暴击(mod)
        m_Txt_Counter.text = info.ModCounter.ToString();   //反击(mod)
        m_Txt_HitRate.text = info.ModHitRate.ToString();   //命中(mod)
        m_Txt_Avoid.text = info.ModAvoid.ToString();   //闪避(mod)
        m_Txt_Poison.text = info.Poison.ToString();  //中毒抗性
        m_Txt_Sleep.text = info.Sleep.ToString();  //睡眠抵抗率
        m_Txt_Stone.text = info.Stone.ToString();  //石化抵抗率
        m_Txt_Drunk.text = info.Drunk.ToString();  //醉酒抵抗率
        m_Txt_Confusion.text = info.Confusion.ToString();  //混乱抵抗率
        m_Txt_Amnesia.text = info.Amnesia.ToString();  //遗忘抵抗率
        m_Txt_Ai.text = info.Ai.ToString();  //AI智力
        m_Txt_MaxSkill.text = info.Slot.ToString();  //技能上限

        // Every slot is hidden first so slots left from a previous pet do not linger; only slots
        // handed to SetData below are touched again.
        for (int i = 0; i < m_Skills.Length; i++)
        {
            m_Skills[i].collector.gameObject.SetActive(false);
        }

        int index1 = 0;
        for (int i = 0; i < info.PetSkills.Count; ++i)
        {
            // The for loop variable is shared across iterations, so each closure needs its own
            // copy; without it, every click would point at the slot index equal to the skill
            // count.
            int index = i;
            // A click hides the previous highlight and shows this slot's highlight. It then casts
            // the parameter to Proto_TechData and asks SkillManager to show that skill at
            // Vector2.zero.
            m_Skills[i].SetData(info.PetSkills[i], (object _param) =>
            {
                if (m_NowSelect != null)
                {
                    m_NowSelect.SetActive(false);
                }
                m_NowSelect = m_Skills[index].m_Obj_Select;
                m_NowSelect.SetActive(true);

                Proto_TechData skillData = (Proto_TechData)_param;
                Manager<SkillManager>.Instance.ShowSkill(skillData, Vector2.zero);
            });

            // Counts the skills flagged Use; this count, not the total, decides whether the list
            // scrolls.
            if (info.PetSkills[i].Use)
            {
                index1++;
            }
        }
        // More than five used skills enable horizontal scrolling and the second page toggle. For
        // example, 6 used skills turn both on, while 5 turn both off.
        if (index1 > 5)
        {
            m_URollv_Skills.horizontal = true;
            m_UTog_Bag2.gameObject.SetActive(true);
        }
        else
        {
            m_UTog_Bag2.gameObject.SetActive(false);
            m_URollv_Skills.horizontal = false;
        }
    }

    /// <summary>
    /// Formats a value with its bonus. For example, (120, 15) gives "120(+15)", while a bonus of
    /// zero or less gives just "120".
    /// </summary>
    private string SetAttrValue(int value,int addvalue)
    {
        string a;
        if (addvalue > 0)
        {
            a = string.Format("{0}(+{1})", value, addvalue);
        }
        else
        {
            a = string.Format("{0}", value);
        }
        return a;
    }

    /// <summary>
    /// Hides every pooled entry, then shows one entry per personality id the pet has, reusing
    /// pooled entries by position and cloning the template under the root when the pool runs short.
    /// With no ids, only a notification is shown and the popup stays closed.
    /// </summary>
    private void SetPresonalityTip()
    {
        foreach (var item in m_presonalityList)
        {
            item.collector.gameObject.SetActive(false);
        }
        List<int> presonalityList = GetPetPresonality();
        if (presonalityList.Count > 0)
        {
            for (int i = 0; i < presonalityList.Count; i++)
            {
                // Looks up the config row for the id in the config table's DataMap.
                cfg.Pet.PetAdvAttrAListConfig config = Manager<ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap[presonalityList[i]];
                Com_PetPresonalityTemp com_PetPresonality;
                if (m_presonalityList.Count > i)
                {
                    com_PetPresonality = m_presonalityList[i];
                }
                else
                {
                    com_PetPresonality = new Com_PetPresonalityTemp();
                    // The clone comes from the template's own game object, so new entries copy its
                    // layout and are parented under the popup root.
                    GameObject gameObject = Object.Instantiate(m_Com_PetPresonalityTemp.collector.gameObject, m_Tran_PresonalityRoot);
                    com_PetPresonality.InitGeneralObjects(gameObject);
                    m_presonalityList.Add(com_PetPresonality);
                }
                com_PetPresonality.collector.gameObject.SetActive(true);
                com_PetPresonality.SetData(config, OnClikTempCallback);
                // The background sprite cycles through four variants by id: id 4 gives 1, id 5
                // gives 2, and id 7 gives 4.
                var p = SpriteLoaderExtension.LoadSpriteFromProject(com_PetPresonality.m_Img_Bg, $"assets/res/art/ui/atlastex/Pet/icon_label0{presonalityList[i] % 4 + 1}.png");
            }
            // Invokes the first entry's click so that a selection and its detail text are already
            // shown when the popup opens.
            if (m_presonalityList.Count > 0)
            {
                m_presonalityList[0].m_Btn_Click.onClick?.Invoke();
            }
            m_Obj_PresonalityTip.SetActive(true);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("此宠物无性格！", false);
        }
    }

    /// <summary>
    /// Keeps a single highlighted personality entry and shows its description in the detail text.
    /// </summary>
    private void OnClikTempCallback(string desc, GameObject selectObj)
    {
        if (m_lastSelectPresonlity != null)
        {
            m_lastSelectPresonlity.SetActive(false);
        }
        m_lastSelectPresonlity = selectObj;
        m_lastSelectPresonlity.SetActive(true);
        m_Txt_PresonalityDetail.text = desc;
    }

    /// <summary>
    /// Decodes the personality ids set on the pet, in ascending order. Ids 1 to 31 map to bits 0 to
    /// 30 of Entry1, ids 32 to 62 to Entry2, and ids 63 to 93 to Entry3. For example, Entry1 = 5
    /// (binary 101) yields ids 1 and 3, and id 40 is bit 8 of Entry2.
    /// </summary>
    private List<int> GetPetPresonality()
    {
        List<int> list = new List<int>();
        Dictionary<int, cfg.Pet.PetAdvAttrAListConfig> petPresonality = Manager<PetManager>.Instance.PetPresonality;
        // The highest id checked is the size of PetManager's personality table; ids above 93 are
        // never reported, and bit 31 of each word is never read.
        for (int i = 1; i <= petPresonality.Count; i++)
        {
            if (i <= 31)
            {
                uint a = 1u << (i - 1);
                if ((m_Info.Entry1 & a) != 0)
                {
                    list.Add(i);
                }
            }
            else if (i <= 62)
            {
                uint a = 1u << (i - 32);
                if ((m_Info.Entry2 & a) != 0)
                {
                    list.Add(i);
                }
            }
            else if (i <= 93)
            {
                uint a = 1u << (i - 63);
                if ((m_Info.Entry3 & a) != 0)
                {
                    list.Add(i);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Reports a deposit of this pet's Index to the caller, then closes.
    /// </summary>
    private void OnClickDeposit()
    {
        m_Callback?.Invoke(PET_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
        Close();
    }
    /// <summary>
    /// Reports a withdrawal of this pet's Index to the caller, then closes.
    /// </summary>
    private void OnClickWithdraw()
    {
        m_Callback?.Invoke(PET_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        Close();
    }
    private void OnClickPresonalityCallback()
    {
        SetPresonalityTip();
    }
    /// <summary>
    /// Hides the personality popup if it is showing; the entries stay pooled for the next open.
    /// </summary>
    private void OnClickPresonalityCloseCallback()
    {
        if (m_Obj_PresonalityTip.activeSelf)
        {
            m_Obj_PresonalityTip.SetActive(false);
        }
    }

    /// <summary>
    /// Element values are in tenths; for example, fire 35 shows "3.5". An element at zero or below
    /// has its icon hidden and its text left unchanged.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0)
        {
            m_Txt_PetFireNum.text = $"{fire / 10f}";
        }
        if (land > 0)
        {
            m_Txt_PetLandNum.text = $"{land / 10f}";
        }
        if (water > 0)
        {
            m_Txt_PetWaterNum.text = $"{water / 10f}";
        }
        if (wind > 0)
        {
            m_Txt_PetWindNum.text = $"{wind / 10f}";
        }
        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    /// <summary>
    /// Opens the pet book at this pet's Id, then closes this panel.
    /// </summary>
    private void OnClickPetBook()
    {
        UIManager.GetUIPanel<PetBookPanel>().Open(m_Info.Id);
        Close();
    }
}
