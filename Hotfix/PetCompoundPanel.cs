/*
 * Shows pet-compound recipes from PetManager and lets the player inspect up to four possible
 * result pets for the chosen recipe before sending a compound request for it. InitGeneralObjects
 * binds every widget by its position in a ReferenceCollector, and OnShow then wires listeners,
 * creates the per-cell wrapper dictionaries and loads the recipe list. Selection runs
 * OnClickItemCallback → RefreshResultBtn → RefreshResultClick → RefreshPetData, and RefreshPetData
 * fills the pet details and reloads the cost grid, whose cells are bound by
 * OnCellValidCostCallback. m_SelectConfig and m_Uid are shared state: the uid arrives through the
 * m_Com_Mulit callback, and both cost cells and the buy button read it. OnDestroy releases the
 * cached cell wrappers and the character entity created in OnShow.
 */
using cfg.Pet;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A high-layer UI panel that also acts as the general-objects binder for its own prefab, through
/// IUIGeneral.
/// </summary>
public class PetCompoundPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path. GetResPath returns it so the UI system can load this panel's prefab.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petcompoundpanel.prefab";

    //Common
    public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public Com_PageButton m_Com_PageButton;
	public LoopGridScroll m_GRoll_LeftView;
	public Com_PetAnimator m_Com_PetAnimator;
	public TMPro.TextMeshProUGUI m_Txt_PetName;
	public Image m_Img_Healthy;
	public Image m_Img_PetFire;
	public TMPro.TextMeshProUGUI m_Txt_PetFireNum;
	public Image m_Img_PetLand;
	public TMPro.TextMeshProUGUI m_Txt_PetLandNum;
	public Image m_Img_PetWater;
	public TMPro.TextMeshProUGUI m_Txt_PetWaterNum;
	public Image m_Img_PetWind;
	public TMPro.TextMeshProUGUI m_Txt_PetWindNum;
	public Com_Race m_Com_Race;
	public LoopGridScroll m_GRoll_Cost;
	public Com_Item m_Com_Item;
	public CustomButton m_Btn_Result1;
	public CustomButton m_Btn_Result2;
	public CustomButton m_Btn_Result3;
	public CustomButton m_Btn_Result4;
	public CustomToggle m_Tog_Class1;
	public CustomToggle m_Tog_Class2;
	public CustomToggle m_Tog_Class3;
	public GameObject m_Obj_SkillScrollView;
	public Com_PetSkillItem m_Com_PetSkillItem1;
	public Com_PetSkillItem m_Com_PetSkillItem2;
	public Com_PetSkillItem m_Com_PetSkillItem3;
	public Com_PetSkillItem m_Com_PetSkillItem4;
	public Com_PetSkillItem m_Com_PetSkillItem5;
	public Com_PetSkillItem m_Com_PetSkillItem6;
	public Com_PetSkillItem m_Com_PetSkillItem7;
	public Com_PetSkillItem m_Com_PetSkillItem8;
	public Com_PetSkillItem m_Com_PetSkillItem9;
	public Com_PetSkillItem m_Com_PetSkillItem10;
	public Image m_Img_Drag;
	public GameObject m_Obj_Advanced;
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
	public GameObject m_Obj_Base;
	public TMPro.TextMeshProUGUI m_Txt_TotleNum;
	public Com_PetTempAttr m_Com_PetTempAttrvital;
	public Com_PetTempAttr m_Com_PetTempAttrstr;
	public Com_PetTempAttr m_Com_PetTempAttrtgh;
	public Com_PetTempAttr m_Com_PetTempAttrquick;
	public Com_PetTempAttr m_Com_PetTempAttrmagic;
	public CustomButton m_Btn_Pathway;
	public CustomButton m_Btn_Buy;
	public GameObject m_Obj_Pathway;
	public CustomButton m_Btn_PathwayBg;
	public TMPro.TextMeshProUGUI m_Txt_PathwayTitle;
	public TMPro.TextMeshProUGUI m_Txt_PathwayDetial;
	public Com_Currency m_Currency;

    //变量区域
    private List<PetCompoundConfig> m_ConfigList;

    /// <summary>
    /// Wrappers for left-list cells, keyed by the cell GameObject's instance id, so a recycled cell
    /// reuses the wrapper built the first time it was bound.
    /// </summary>
    private Dictionary<int, Com_PageButton> m_LeftDic;

    /// <summary>
    /// Drives the pet model shown in m_Com_PetAnimator. It is created in OnShow and destroyed in
    /// OnDestroy.
    /// </summary>
    private UICharacterEntity mCharacterEntity;

    /// <summary>
    /// The four result buttons in result order, so that an index 0–3 picks both the button and the
    /// matching Pet/RandAttr field.
    /// </summary>
    CustomButton[] m_resultBtns;

    /// <summary>
    /// The recipe currently selected on the left. The result buttons, pet details, cost cells and
    /// buy request all read from it.
    /// </summary>
    PetCompoundConfig m_SelectConfig;

    /// <summary>
    /// Wrappers for cost-grid cells, keyed by instance id like m_LeftDic.
    /// </summary>
    private Dictionary<int, Com_Item> m_CostDic;

    /// <summary>
    /// Uid reported by m_Com_Mulit through OnChangeUid. Item counts in cost cells and the compound
    /// request use it.
    /// </summary>
    private string m_Uid;


    public string GetResPath() => RESPATH;
    /// <summary>
    /// Fetches the ReferenceCollector from the given object and binds through the overload below.
    /// If the component is missing, nothing is bound and every widget field keeps its previous
    /// value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Binds fields purely by index into ReferenceMap, so the order here must match the order of
    /// entries in the prefab's collector. A mismatched type gives null through the `as` cast
    /// instead of throwing. Composite widgets (Com_*) are new wrapper objects, each initialised
    /// from its own ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		this.m_Btn_Close = objs[0] as CustomButton;
		this.m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
		this.m_Obj_TabList = objs[2] as GameObject;
		this.m_Tog_Tab_1 = objs[3] as CustomToggle;
		this.m_Tog_Tab_2 = objs[4] as CustomToggle;
		this.m_Tog_Tab_3 = objs[5] as CustomToggle;
		this.m_Tog_Tab_4 = objs[6] as CustomToggle;
		this.m_Tog_Tab_5 = objs[7] as CustomToggle;
		// Composite entries are wrappers rather than components, so they are constructed here and
		// fed the ExportUI found at their index.
		this.m_Com_Mulit = new Com_Mulit();
		this.m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
		this.m_Obj_Default = objs[9] as GameObject;
		this.m_Com_PageButton = new Com_PageButton();
		this.m_Com_PageButton.InitGeneralObjects(objs[10] as ExportUI);
		this.m_GRoll_LeftView = objs[11] as LoopGridScroll;
		this.m_Com_PetAnimator = new Com_PetAnimator();
		this.m_Com_PetAnimator.InitGeneralObjects(objs[12] as ExportUI);
		this.m_Txt_PetName = objs[13] as TMPro.TextMeshProUGUI;
		this.m_Img_Healthy = objs[14] as Image;
		this.m_Img_PetFire = objs[15] as Image;
		this.m_Txt_PetFireNum = objs[16] as TMPro.TextMeshProUGUI;
		this.m_Img_PetLand = objs[17] as Image;
		this.m_Txt_PetLandNum = objs[18] as TMPro.TextMeshProUGUI;
		this.m_Img_PetWater = objs[19] as Image;
		this.m_Txt_PetWaterNum = objs[20] as TMPro.TextMeshProUGUI;
		this.m_Img_PetWind = objs[21] as Image;
		this.m_Txt_PetWindNum = objs[22] as TMPro.TextMeshProUGUI;
		this.m_Com_Race = new Com_Race();
		this.m_Com_Race.InitGeneralObjects(objs[23] as ExportUI);
		this.m_GRoll_Cost = objs[24] as LoopGridScroll;
		this.m_Com_Item = new Com_Item();
		this.m_Com_Item.InitGeneralObjects(objs[25] as ExportUI);
		this.m_Btn_Result1 = objs[26] as CustomButton;
		this.m_Btn_Result2 = objs[27] as CustomButton;
		this.m_Btn_Result3 = objs[28] as CustomButton;
		this.m_Btn_Result4 = objs[29] as CustomButton;
		this.m_Tog_Class1 = objs[30] as CustomToggle;
		this.m_Tog_Class2 = objs[31] as CustomToggle;
		this.m_Tog_Class3 = objs[32] as CustomToggle;
		this.m_Obj_SkillScrollView = objs[33] as GameObject;
		this.m_Com_PetSkillItem1 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem1.InitGeneralObjects(objs[34] as ExportUI);
		this.m_Com_PetSkillItem2 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem2.InitGeneralObjects(objs[35] as ExportUI);
		this.m_Com_PetSkillItem3 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem3.InitGeneralObjects(objs[36] as ExportUI);
		this.m_Com_PetSkillItem4 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem4.InitGeneralObjects(objs[37] as ExportUI);
		this.m_Com_PetSkillItem5 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem5.InitGeneralObjects(objs[38] as ExportUI);
		this.m_Com_PetSkillItem6 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem6.InitGeneralObjects(objs[39] as ExportUI);
		this.m_Com_PetSkillItem7 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem7.InitGeneralObjects(objs[40] as ExportUI);
		this.m_Com_PetSkillItem8 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem8.InitGeneralObjects(objs[41] as ExportUI);
		this.m_Com_PetSkillItem9 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem9.InitGeneralObjects(objs[42] as ExportUI);
		this.m_Com_PetSkillItem10 = new Com_PetSkillItem();
		this.m_Com_PetSkillItem10.InitGeneralObjects(objs[43] as ExportUI);
		this.m_Img_Drag = objs[44] as Image;
		this.m_Obj_Advanced = objs[45] as GameObject;
		this.m_Txt_Critical = objs[46] as TMPro.TextMeshProUGUI;
		this.m_Txt_Counter = objs[47] as TMPro.TextMeshProUGUI;
		this.m_Txt_HitRate = objs[48] as TMPro.TextMeshProUGUI;
		this.m_Txt_Avoid = objs[49] as TMPro.TextMeshProUGUI;
		this.m_Txt_Poison = objs[50] as TMPro.TextMeshProUGUI;
		this.m_Txt_Sleep = objs[51] as TMPro.TextMeshProUGUI;
		this.m_Txt_Stone = objs[52] as TMPro.TextMeshProUGUI;
		this.m_Txt_Drunk = objs[53] as TMPro.TextMeshProUGUI;
		this.m_Txt_Confusion = objs[54] as TMPro.TextMeshProUGUI;
		this.m_Txt_Amnesia = objs[55] as TMPro.TextMeshProUGUI;
		this.m_Obj_Base = objs[56] as GameObject;
		this.m_Txt_TotleNum = objs[57] as TMPro.TextMeshProUGUI;
		this.m_Com_PetTempAttrvital = new Com_PetTempAttr();
		this.m_Com_PetTempAttrvital.InitGeneralObjects(objs[58] as ExportUI);
		this.m_Com_PetTempAttrstr = new Com_PetTempAttr();
		this.m_Com_PetTempAttrstr.InitGeneralObjects(objs[59] as ExportUI);
		this.m_Com_PetTempAttrtgh = new Com_PetTempAttr();
		this.m_Com_PetTempAttrtgh.InitGeneralObjects(objs[60] as ExportUI);
		this.m_Com_PetTempAttrquick = new Com_PetTempAttr();
		this.m_Com_PetTempAttrquick.InitGeneralObjects(objs[61] as ExportUI);
		this.m_Com_PetTempAttrmagic = new Com_PetTempAttr();
		this.m_Com_PetTempAttrmagic.InitGeneralObjects(objs[62] as ExportUI);
		this.m_Btn_Pathway = objs[63] as CustomButton;
		this.m_Btn_Buy = objs[64] as CustomButton;
		this.m_Obj_Pathway = objs[65] as GameObject;
		this.m_Btn_PathwayBg = objs[66] as CustomButton;
		this.m_Txt_PathwayTitle = objs[67] as TMPro.TextMeshProUGUI;
		this.m_Txt_PathwayDetial = objs[68] as TMPro.TextMeshProUGUI;
		this.m_Currency = new Com_Currency();
		this.m_Currency.InitGeneralObjects(objs[69] as ExportUI);
    }
    /// <summary>
    /// Releases the bindings made by InitGeneralObjects. Nested wrappers get their own
    /// ClearGeneralObjects before the reference is dropped, so this must only run after a
    /// successful bind; a null wrapper here would throw a NullReferenceException.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Com_PageButton.ClearGeneralObjects();
        this.m_Com_PageButton = null;
        this.m_GRoll_LeftView = null;
        this.m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;
        this.m_Txt_PetName = null;
        this.m_Img_Healthy = null;
        this.m_Img_PetFire = null;
        this.m_Txt_PetFireNum = null;
        this.m_Img_PetLand = null;
        this.m_Txt_PetLandNum = null;
        this.m_Img_PetWater = null;
        this.m_Txt_PetWaterNum = null;
        this.m_Img_PetWind = null;
        this.m_Txt_PetWindNum = null;
        this.m_Com_Race.ClearGeneralObjects();
        this.m_Com_Race = null;
        this.m_GRoll_Cost = null;
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        this.m_Btn_Result1 = null;
        this.m_Btn_Result2 = null;
        this.m_Btn_Result3 = null;
        this.m_Btn_Result4 = null;
        this.m_Tog_Class1 = null;
        this.m_Tog_Class2 = null;
        this.m_Tog_Class3 = null;
        this.m_Obj_SkillScrollView = null;
        this.m_Com_PetSkillItem1.ClearGeneralObjects();
        this.m_Com_PetSkillItem1 = null;
        this.m_Com_PetSkillItem2.ClearGeneralObjects();
        this.m_Com_PetSkillItem2 = null;
        this.m_Com_PetSkillItem3.ClearGeneralObjects();
        this.m_Com_PetSkillItem3 = null;
        this.m_Com_PetSkillItem4.ClearGeneralObjects();
        this.m_Com_PetSkillItem4 = null;
        this.m_Com_PetSkillItem5.ClearGeneralObjects();
        this.m_Com_PetSkillItem5 = null;
        this.m_Com_PetSkillItem6.ClearGeneralObjects();
        this.m_Com_PetSkillItem6 = null;
        this.m_Com_PetSkillItem7.ClearGeneralObjects();
        this.m_Com_PetSkillItem7 = null;
        this.m_Com_PetSkillItem8.ClearGeneralObjects();
        this.m_Com_PetSkillItem8 = null;
        this.m_Com_PetSkillItem9.ClearGeneralObjects();
        this.m_Com_PetSkillItem9 = null;
        this.m_Com_PetSkillItem10.ClearGeneralObjects();
        this.m_Com_PetSkillItem10 = null;
        this.m_Img_Drag = null;
        this.m_Obj_Advanced = null;
        this.m_Txt_Critical = null;
        this.m_Txt_Counter = null;
        this.m_Txt_HitRate = null;
        this.m_Txt_Avoid = null;
        this.m_Txt_Poison = null;
        this.m_Txt_Sleep = null;
        this.m_Txt_Stone = null;
        this.m_Txt_Drunk = null;
        this.m_Txt_Confusion = null;
        this.m_Txt_Amnesia = null;
        this.m_Obj_Base = null;
        this.m_Txt_TotleNum = null;
        this.m_Com_PetTempAttrvital.ClearGeneralObjects();
        this.m_Com_PetTempAttrvital = null;
        this.m_Com_PetTempAttrstr.ClearGeneralObjects();
        this.m_Com_PetTempAttrstr = null;
        this.m_Com_PetTempAttrtgh.ClearGeneralObjects();
        this.m_Com_PetTempAttrtgh = null;
        this.m_Com_PetTempAttrquick.ClearGeneralObjects();
        this.m_Com_PetTempAttrquick = null;
        this.m_Com_PetTempAttrmagic.ClearGeneralObjects();
        this.m_Com_PetTempAttrmagic = null;
        this.m_Btn_Pathway = null;
        this.m_Btn_Buy = null;
        this.m_Obj_Pathway = null;
        this.m_Btn_PathwayBg = null;
        this.m_Txt_PathwayTitle = null;
        this.m_Txt_PathwayDetial = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    /// <summary>
    /// Places the panel on the High layer with custom-group repel behaviour; the group id is set
    /// right after.
    /// </summary>
    public PetCompoundPanel() : base(EUILayer.High, EUIRepelType.CustomGroup, EUIRepelType.Default)
    {
        this.customRepelGroupId = 511;
    }
	/// <summary>
	/// Order matters here. The dictionaries and m_resultBtns must exist before RefreshLeftUI,
	/// because loading the list triggers the cell and click callbacks that use them.
	/// </summary>
	protected override void OnShow()
	{
		this.m_Btn_Close.onClick.AddListener(this.Close);
		m_Txt_Title.text = "宠物合成";
        // The character entity wraps the animator's displayer; RefreshPetData later feeds it pet
        // config through SetPetData.
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());

        this.m_LeftDic = new Dictionary<int, Com_PageButton>();
        m_CostDic = new Dictionary<int, Com_Item>();

        // Index order 0–3 here is the index that RefreshResultClick uses to highlight a button and
        // pick Pet1..Pet4.
        m_resultBtns = new CustomButton[4];
        m_resultBtns[0] = m_Btn_Result1;
        m_resultBtns[1] = m_Btn_Result2;
        m_resultBtns[2] = m_Btn_Result3;
        m_resultBtns[3] = m_Btn_Result4;

        m_Btn_Result1.onClick.AddListener(OnClickResult1Callback);
        m_Btn_Result2.onClick.AddListener(OnClickResult2Callback);
        m_Btn_Result3.onClick.AddListener(OnClickResult3Callback);
        m_Btn_Result4.onClick.AddListener(OnClickResult4Callback);
        m_Btn_Pathway.onClick.AddListener(OnClickPathwayCallback);
        m_Btn_PathwayBg.onClick.AddListener(OnClickPathwayBgCallback);
        m_Btn_Buy.onClick.AddListener(OnClickBuyCallback);
        m_Tog_Class1.onValueChanged.AddListener(OnValueChangedClass1);
        m_Tog_Class2.onValueChanged.AddListener(OnValueChangedClass2);
        m_Tog_Class3.onValueChanged.AddListener(OnValueChangedClass3);

        // The scroll views call these delegates to bind a pooled cell GameObject to a data index.
        m_GRoll_LeftView.OnCellValid = OnCellValidCallback;
        m_GRoll_Cost.OnCellValid = OnCellValidCostCallback;

        // Registers OnChangeUid as the uid-change callback. m_Uid stays unset until that callback
        // runs.
        m_Com_Mulit.Init(OnChangeUid, "", true);
        RefreshLeftUI();
    }

    /// <summary>
    /// Keeps the chosen uid for item-count lookups and the compound request, and passes it on to
    /// the currency display.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
    }

    /// <summary>
    /// Each cached wrapper is cleared before its dictionary is dropped. This assumes OnShow ran,
    /// since both dictionaries and mCharacterEntity are created there.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var ser in m_LeftDic)
        {
            ser.Value.ClearGeneralObjects();
        }
        m_LeftDic.Clear();
        m_LeftDic = null;
        mCharacterEntity.Destroy();
        mCharacterEntity = null;

        foreach (var ser in m_CostDic)
        {
            ser.Value.ClearGeneralObjects();
        }
        m_CostDic.Clear();
        m_CostDic = null;
    }

    #region 标签点击事件
    /// <summary>
    /// Reloads the recipe list and selects index 0. An empty CompoundList would make the
    /// m_ConfigList[0] lookup in OnClickItemCallback throw, so the list is expected to hold at
    /// least one recipe.
    /// </summary>
    void RefreshLeftUI()
    {
        m_ConfigList = Manager<PetManager>.Instance.CompoundList;
        m_GRoll_LeftView.Load(m_ConfigList.Count, 0);
        OnClickItemCallback(0);
    }

    /// <summary>
    /// Binds a left-list cell. The wrapper is built once per GameObject, while name, index and
    /// click callback are refreshed on every bind, because a recycled cell may now show a different
    /// recipe.
    /// </summary>
    void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var instanceid = rObj.GetInstanceID();
        if (!m_LeftDic.ContainsKey(instanceid))
        {
            Com_PageButton com = new Com_PageButton();
            com.InitGeneralObjects(rObj);
            m_LeftDic.Add(instanceid, com);
        }
        m_LeftDic[instanceid].SetName(m_ConfigList[rIndex].Name);
        // m_Index is what OnClickItemCallback compares against to decide which cell shows as
        // selected.
        m_LeftDic[instanceid].m_Index = rIndex;
        m_LeftDic[instanceid].SetClickCallBack(OnClickItemCallback);
    }

    /// <summary>
    /// Highlights the cell whose m_Index equals rIndex and unhighlights the rest. Only wrappers
    /// already created by OnCellValidCallback are visited, so cells bound later take their state
    /// from their own binding.
    /// </summary>
    void OnClickItemCallback(int rIndex)
    {
        foreach (var temp in m_LeftDic.Values)
        {
            temp.SetSelected(temp.m_Index == rIndex);
        }

        m_SelectConfig = m_ConfigList[rIndex];
        // Config text stores line breaks as the two characters backslash and n; these are turned
        // into real newlines for display.
        m_Txt_PathwayDetial.text = m_SelectConfig.Describe.Replace("\\n", "\n");

        RefreshResultBtn();
    }

    /// <summary>
    /// Shows a result button only when its weight is above zero and labels it with that weight as a
    /// percentage, e.g. Weight2 = 30 gives a label ending in "(30%)". A weight of 0 or less hides
    /// the button. It then always selects result 0.
    /// </summary>
    void RefreshResultBtn()
    {
        if (m_SelectConfig.Weight1 > 0)
        {
            m_Btn_Result1.gameObject.SetActive(true);
            m_Btn_Result1.Title.text = $"结果1({m_SelectConfig.Weight1}%)";
        }
        else
        {
            m_Btn_Result1.gameObject.SetActive(false);
        }

        if (m_SelectConfig.Weight2 > 0)
        {
            m_Btn_Result2.gameObject.SetActive(true);
            m_Btn_Result2.Title.text = $"结果2({m_SelectConfig.Weight2}%)";
        }
        else
        {
            m_Btn_Result2.gameObject.SetActive(false);
        }

        if (m_SelectConfig.Weight3 > 0)
        {
            m_Btn_Result3.gameObject.SetActive(true);
            m_Btn_Result3.Title.text = $"结果3({m_SelectConfig.Weight3}%)";
        }
        else
        {
            m_Btn_Result3.gameObject.SetActive(false);
        }
        if (m_SelectConfig.Weight4 > 0)
        {
            m_Btn_Result4.gameObject.SetActive(true);
            m_Btn_Result4.Title.text = $"结果4({m_SelectConfig.Weight4}%)";
        }
        else
        {
            m_Btn_Result4.gameObject.SetActive(false);
        }

        OnClickResult1Callback();
    }

    /// <summary>
    /// Restyles all four buttons, hidden ones included: the button at index gets one sprite and
    /// outline colour and every other button gets the alternate pair. outline.Refresh applies each
    /// new effect colour. Then the pet details for that result are loaded.
    /// </summary>
    void RefreshResultClick(int index)
    {
        for (int i = 0; i < m_resultBtns.Length; ++i)
        {
            var outline = m_resultBtns[i].Title.GetComponent<TMP_Outline>();
            if (i == index)
            {
                m_resultBtns[i].GetComponent<Image>().LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/btn_little_lan.png");
                outline.effectColor = new Color32(73, 114, 146, 255);
                outline.Refresh();
            }
            else
            {
                m_resultBtns[i].GetComponent<Image>().LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/btn_little_huang.png");
                outline.effectColor = new Color32(179, 132, 49, 255);
                outline.Refresh();
            }
        }
        RefreshPetData(index);
    }

    /// <summary>
    /// Maps the result index to Pet1..Pet4 of the selected recipe, looks that id up in
    /// PetManager.EnemyData and fills every detail section from the entry. An index outside 0–3
    /// leaves petid at 0.
    /// </summary>
    private void RefreshPetData(int rIndex)
    {
        var petid = 0; 
        switch (rIndex)
        {
            case 0:
                petid = m_SelectConfig.Pet1;
                break;
            case 1:
                petid = m_SelectConfig.Pet2;
                break;
            case 2:
                petid = m_SelectConfig.Pet3;
                break;
            case 3:
                petid = m_SelectConfig.Pet4;
                break;
        }
        var cfg = Manager<PetManager>.Instance.EnemyData[petid];
        m_Txt_PetName.text = cfg.ETNAME;

        m_Com_Race.SetData(cfg.ETTRIBE);

        m_Img_PetFire.gameObject.SetActive(cfg.ETFIREAT > 0);
        m_Txt_PetFireNum.text = $"{cfg.ETFIREAT / 10}";

        m_Img_PetLand.gameObject.SetActive(cfg.ETEARTHAT > 0);
        m_Txt_PetLandNum.text = $"{cfg.ETEARTHAT / 10}";

        m_Img_PetWind.gameObject.SetActive(cfg.ETWINDAT > 0);
        m_Txt_PetWindNum.text = $"{cfg.ETWINDAT / 10}";

        m_Img_PetWater.gameObject.SetActive(cfg.ETWATERAT > 0);
        m_Txt_PetWaterNum.text = $"{cfg.ETWATERAT / 10}";

        mCharacterEntity.SetPetData(cfg, false);

        // Reloading with the recipe's Cost count rebinds the visible cost cells through
        // OnCellValidCostCallback using the current m_SelectConfig.
        m_GRoll_Cost.Load(m_SelectConfig.Cost.Count, 0);

        // Total is the five base values plus 10, which equals the sum of the five caps below, each
        // base + 2. Bases 20, 25, 15, 30 and 10 give 110, and caps 22, 27, 17, 32 and 12 also add
        // to 110.
        m_Txt_TotleNum.text = (cfg.ETBASEVITAL + cfg.ETBASESTR + cfg.ETBASETGH + cfg.ETBASEQUICK + cfg.ETBASEMAGIC + 10).ToString();
        m_Com_PetTempAttrvital.SetData("体力档上限", cfg.ETBASEVITAL + 2);
        m_Com_PetTempAttrstr.SetData("力量档上限", cfg.ETBASESTR + 2);
        m_Com_PetTempAttrtgh.SetData("强度档上限", cfg.ETBASETGH + 2);
        m_Com_PetTempAttrquick.SetData("速度档上限", cfg.ETBASEQUICK + 2);
        m_Com_PetTempAttrmagic.SetData("魔法档上限", cfg.ETBASEMAGIC + 2);

        // Ten fixed skill slots, one per ETPETSKILL field. What an empty skill id shows is decided
        // by Com_PetSkillItem.
        m_Com_PetSkillItem1.SetDataByConfig(cfg.ETPETSKILL1);
        m_Com_PetSkillItem2.SetDataByConfig(cfg.ETPETSKILL2);
        m_Com_PetSkillItem3.SetDataByConfig(cfg.ETPETSKILL3);
        m_Com_PetSkillItem4.SetDataByConfig(cfg.ETPETSKILL4);
        m_Com_PetSkillItem5.SetDataByConfig(cfg.ETPETSKILL5);
        m_Com_PetSkillItem6.SetDataByConfig(cfg.ETPETSKILL6);
        m_Com_PetSkillItem7.SetDataByConfig(cfg.ETPETSKILL7);
        m_Com_PetSkillItem8.SetDataByConfig(cfg.ETPETSKILL8);
        m_Com_PetSkillItem9.SetDataByConfig(cfg.ETPETSKILL9);
        m_Com_PetSkillItem10.SetDataByConfig(cfg.ETPETSKILL10);

        // The critical, counter, hit and dodge ranges come from the recipe's RandAttr for this
        // result index, not from the pet entry.
        SetAttrData(rIndex);

        m_Txt_Poison.text = cfg.ETPOISON.ToString();
        m_Txt_Sleep.text = cfg.ETSLEEP.ToString();
        m_Txt_Stone.text = cfg.ETSTONE.ToString();
        m_Txt_Drunk.text = cfg.ETDRUNK.ToString();
        m_Txt_Confusion.text = cfg.ETCONFUSION.ToString();
        m_Txt_Amnesia.text = cfg.ETAMNESIA.ToString();

        // Turns the first detail tab back on after each refresh, so a new result opens on the
        // skill section.
        m_Tog_Class1.IsOn = true;
    }

    /// <summary>
    /// Binds a cost cell to Cost[rIndex] of the selected recipe. The wrapper is cached per
    /// GameObject, as for the left list.
    /// </summary>
    void OnCellValidCostCallback(int rIndex, GameObject rObJ)
    {
        var instanceid = rObJ.GetInstanceID();
        if (!m_CostDic.ContainsKey(instanceid))
        {
            Com_Item com = new Com_Item();
            com.InitGeneralObjects(rObJ);
            m_CostDic.Add(instanceid, com);
        }

        cfg.Award_s data = m_SelectConfig.Cost[rIndex];
        if (data.Type == (int)CurrencyType.Item) 
        {
            // Item costs pass the owned count for m_Uid and the required count, along with two
            // colour strings, so the cell can colour the amount.
            m_CostDic[instanceid].SetDataWithColor(data.Id, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, data.Id),data.Count,"#E16427","#5BA028", false);
            // Listeners are cleared first because cells are recycled. Without this, one click
            // would fire the handlers from every earlier binding of this cell.
            m_CostDic[instanceid].m_Button.onClick.RemoveAllListeners();
            // The lambda captures this binding's data, so a click shows the tooltip for the item
            // the cell currently displays.
            m_CostDic[instanceid].m_Button.onClick.AddListener(() =>
            {
                if (data.Type == (int)CurrencyType.Item)
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0);
                }
            });
        } 
        else if (data.Type == (int)CurrencyType.Currency)
        {
            // For currency entries the Id is cast directly to PROTO_CURRENCY, so config ids must
            // match that enum's values.
            m_CostDic[instanceid].SetCurrencyData((PROTO_CURRENCY)data.Id, data.Count, true);
        }
    }

    /// <summary>
    /// For each of four stats, shows "min~max" when both keys exist in the RandAttr dictionary for
    /// the index, otherwise "0". For example, min_critical 5 and max_critical 10 show "5~10", and a
    /// dictionary missing max_critical shows "0". An index outside 0–3 leaves all four texts
    /// unchanged.
    /// </summary>
    private void SetAttrData(int rIndex) 
    {
        switch (rIndex) 
        { 
            case 0:
                if ( m_SelectConfig.RandAttr1.ContainsKey("min_critical") && m_SelectConfig.RandAttr1.ContainsKey("max_critical")) 
                {
                    m_Txt_Critical.text = $"{m_SelectConfig.RandAttr1["min_critical"]}~{m_SelectConfig.RandAttr1["max_critical"]}";
                } else 
                {
                    m_Txt_Critical.text = "0";
                }

                if (m_SelectConfig.RandAttr1.ContainsKey("min_counter") && m_SelectConfig.RandAttr1.ContainsKey("max_counter"))
                {
                    m_Txt_Counter.text = $"{m_SelectConfig.RandAttr1["min_counter"]}~{m_SelectConfig.RandAttr1["max_counter"]}";
                }
                else
                {
                    m_Txt_Counter.text = "0";
                }

                if (m_SelectConfig.RandAttr1.ContainsKey("min_hit") && m_SelectConfig.RandAttr1.ContainsKey("max_hit"))
                {
                    m_Txt_HitRate.text = $"{m_SelectConfig.RandAttr1["min_hit"]}~{m_SelectConfig.RandAttr1["max_hit"]}";
                }
                else
                {
                    m_Txt_HitRate.text = "0";
                }

                if (m_SelectConfig.RandAttr1.ContainsKey("min_dodge") && m_SelectConfig.RandAttr1.ContainsKey("max_dodge"))
                {
                    m_Txt_Avoid.text = $"{m_SelectConfig.RandAttr1["min_dodge"]}~{m_SelectConfig.RandAttr1["max_dodge"]}";
                }
                else
                {
                    m_Txt_Avoid.text = "0";
                }
                break;
            case 1:
                // Same lookups as case 0, read from RandAttr2.
                if (m_SelectConfig.RandAttr2.ContainsKey("min_critical") && m_SelectConfig.RandAttr2.ContainsKey("max_critical"))
                {
                    m_Txt_Critical.text = $"{m_SelectConfig.RandAttr2["min_critical"]}~{m_SelectConfig.RandAttr2["max_critical"]}";
                }
                else
                {
                    m_Txt_Critical.text = "0";
                }

                if (m_SelectConfig.RandAttr2.ContainsKey("min_counter") && m_SelectConfig.RandAttr2.ContainsKey("max_counter"))
                {
                    m_Txt_Counter.text = $"{m_SelectConfig.RandAttr2["min_counter"]}~{m_SelectConfig.RandAttr2["max_counter"]}";
                }
                else
                {
                    m_Txt_Counter.text = "0";
                }

                if (m_SelectConfig.RandAttr2.ContainsKey("min_hit") && m_SelectConfig.RandAttr2.ContainsKey("max_hit"))
                {
                    m_Txt_HitRate.text = $"{m_SelectConfig.RandAttr2["min_hit"]}~{m_SelectConfig.RandAttr2["max_hit"]}";
                }
                else
                {
                    m_Txt_HitRate.text = "0";
                }

                if (m_SelectConfig.RandAttr2.ContainsKey("min_dodge") && m_SelectConfig.RandAttr2.ContainsKey("max_dodge"))
                {
                    m_Txt_Avoid.text = $"{m_SelectConfig.RandAttr2["min_dodge"]}~{m_SelectConfig.RandAttr2["max_dodge"]}";
                }
                else
                {
                    m_Txt_Avoid.text = "0";
                }
                break;
            case 2:
                // Same lookups as case 0, read from RandAttr3.
                if (m_SelectConfig.RandAttr3.ContainsKey("min_critical") && m_SelectConfig.RandAttr3.ContainsKey("max_critical"))
                {
                    m_Txt_Critical.text = $"{m_SelectConfig.RandAttr3["min_critical"]}~{m_SelectConfig.RandAttr3["max_critical"]}";
                }
                else
                {
                    m_Txt_Critical.text = "0";
                }

                if (m_SelectConfig.RandAttr3.ContainsKey("min_counter") && m_SelectConfig.RandAttr3.ContainsKey("max_counter"))
                {
                    m_Txt_Counter.text = $"{m_SelectConfig.RandAttr3["min_counter"]}~{m_SelectConfig.RandAttr3["max_counter"]}";
                }
                else
                {
                    m_Txt_Counter.text = "0";
                }

                if (m_SelectConfig.RandAttr3.ContainsKey("min_hit") && m_SelectConfig.RandAttr3.ContainsKey("max_hit"))
                {
                    m_Txt_HitRate.text = $"{m_SelectConfig.RandAttr3["min_hit"]}~{m_SelectConfig.RandAttr3["max_hit"]}";
                }
                else
                {
                    m_Txt_HitRate.text = "0";
                }

                if (m_SelectConfig.RandAttr3.ContainsKey("min_dodge") && m_SelectConfig.RandAttr3.ContainsKey("max_dodge"))
                {
                    m_Txt_Avoid.text = $"{m_SelectConfig.RandAttr3["min_dodge"]}~{m_SelectConfig.RandAttr3["max_dodge"]}";
                }
                else
                {
                    m_Txt_Avoid.text = "0";
                }
                break;
            case 3:
                // Same lookups as case 0, read from RandAttr4.
                if (m_SelectConfig.RandAttr4.ContainsKey("min_critical") && m_SelectConfig.RandAttr4.ContainsKey("max_critical"))
                {
                    m_Txt_Critical.text = $"{m_SelectConfig.RandAttr4["min_critical"]}~{m_SelectConfig.RandAttr4["max_critical"]}";
                }
                else
                {
                    m_Txt_Critical.text = "0";
                }

                if (m_SelectConfig.RandAttr4.ContainsKey("min_counter") && m_SelectConfig.RandAttr4.ContainsKey("max_counter"))
                {
                    m_Txt_Counter.text = $"{m_SelectConfig.RandAttr4["min_counter"]}~{m_SelectConfig.RandAttr4["max_counter"]}";
                }
                else
                {
                    m_Txt_Counter.text = "0";
                }

                if (m_SelectConfig.RandAttr4.ContainsKey("min_hit") && m_SelectConfig.RandAttr4.ContainsKey("max_hit"))
                {
                    m_Txt_HitRate.text = $"{m_SelectConfig.RandAttr4["min_hit"]}~{m_SelectConfig.RandAttr4["max_hit"]}";
                }
                else
                {
                    m_Txt_HitRate.text = "0";
                }

                if (m_SelectConfig.RandAttr4.ContainsKey("min_dodge") && m_SelectConfig.RandAttr4.ContainsKey("max_dodge"))
                {
                    m_Txt_Avoid.text = $"{m_SelectConfig.RandAttr4["min_dodge"]}~{m_SelectConfig.RandAttr4["max_dodge"]}";
                }
                else
                {
                    m_Txt_Avoid.text = "0";
                }
                break;
        }
    }
    #endregion

    #region 按钮点击事件
    /// <summary>
    /// Each result button selects its own index: styling, pet details, cost grid and attribute
    /// ranges all follow from RefreshResultClick.
    /// </summary>
    private void OnClickResult1Callback()
    {
        RefreshResultClick(0);
    }

    private void OnClickResult2Callback()  
    {
        RefreshResultClick(1);
    }

    private void OnClickResult3Callback()
    {
        RefreshResultClick(2);
    }

    private void OnClickResult4Callback()
    {
        RefreshResultClick(3);
    }

    /// <summary>
    /// Opens the panel that shows the recipe's Describe text; the background button below closes
    /// it.
    /// </summary>
    private void OnClickPathwayCallback() 
    {
        m_Obj_Pathway.SetActive(true);
    }

    private void OnClickPathwayBgCallback() 
    {
        m_Obj_Pathway.SetActive(false);
    }

    /// <summary>
    /// Requests a compound for the recipe selected at click time, sending the current m_Uid and the
    /// recipe Id. The string argument is a fixed label passed on to PetManager.
    /// </summary>
    private void OnClickBuyCallback() 
    {
        Manager<PetManager>.Instance.SendPetCompound(m_Uid, "合成宠物",m_SelectConfig.Id);
    }

    /// <summary>
    /// Each class toggle reacts only when it turns on and shows exactly one of the skill, advanced
    /// and base sections. Turn-off events are ignored because the newly enabled toggle's handler
    /// sets all three.
    /// </summary>
    private void OnValueChangedClass1(bool ison) 
    {
        if (ison) 
        {
            m_Obj_SkillScrollView.SetActive(true);
            m_Obj_Advanced.SetActive(false);
            m_Obj_Base.SetActive(false);
        }
    }

    private void OnValueChangedClass2(bool ison)
    {
        if (ison)
        {
            m_Obj_SkillScrollView.SetActive(false);
            m_Obj_Advanced.SetActive(true);
            m_Obj_Base.SetActive(false);
        }
    }

    private void OnValueChangedClass3(bool ison)
    {
        if (ison)
        {
            m_Obj_SkillScrollView.SetActive(false);
            m_Obj_Advanced.SetActive(false);
            m_Obj_Base.SetActive(true);
        }
    }
    #endregion
}
