/*
 * Shows one character's role sheet and lets the player act on it, mostly by sending requests
 * through manager singletons. InitGeneralObjects binds every widget from the prefab's reference
 * list by position. Open stores the player data and uid before the base Open, and OnShow then
 * registers listeners and calls LoadPlayerDataChange, which fills the name, title, bars,
 * attributes and stats. LoadPlayerDataChange runs again whenever PlayerDataHolder reports a change
 * for the same uid. A CHANGE_JOB event from RoleManager opens the job-switch list: ShowJobList,
 * OnJobListCallback and OnClickJobBtn share the selection state in nowSelectJob and m_Index until
 * OnClickSwitchJob sends it or CloseChangeJob discards it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoleChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/rolechildpanel.prefab";

    #region 自动生成
    /// <summary>
    /// Collector that the widgets below were read from; kept only so ClearGeneralObjects can drop
    /// the reference.
    /// </summary>
    public ReferenceCollector collector;

    public Com_Character m_Com_Character;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_ChangeName;
    public Com_PlayerHead m_Com_PlayerHead;
    public TMPro.TextMeshProUGUI m_Txt_JobText;
    public CustomButton m_Btn_ChangeJob;
    public TMPro.TextMeshProUGUI m_Txt_RoleTitle;
    public CustomButton m_Btn_OpenTitle;
    public CustomButton m_Btn_HealthyState;
    public Image m_Img_HealthyState;
    public TMPro.TextMeshProUGUI m_Txt_HealthyState;
    public GameObject m_Obj_DiaoHun;
    public Image m_Img_DiaoHun;
    public TMPro.TextMeshProUGUI m_Txt_DiaoHun;
    public CustomButton m_Btn_QiYuan;
    public CustomButton m_Btn_SetPosBack;
    public CustomButton m_Btn_SetPosBefore;
    public CustomButton m_Btn_Honour;
    public Com_RoleBar m_Com_RoleLevelBar;
    public Com_RoleBar m_Com_RoleFameBar;
    public Com_RoleBar m_Com_RoleHpBar;
    public Com_RoleBar m_Com_RoleMpBar;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_Element;
    public Image m_Img_AttributeEarth;
    public Slider m_Sld_AttributeEarth;
    public Image m_Img_AttributeWater;
    public Slider m_Sld_AttributeWater;
    public Image m_Img_AttributeFire;
    public Slider m_Sld_AttributeFire;
    public Image m_Img_AttributeWind;
    public Slider m_Sld_AttributeWind;
    public GameObject m_Obj_PrimaryAttr;
    public TMPro.TextMeshProUGUI m_Txt_AttackPower;
    public TMPro.TextMeshProUGUI m_Txt_Vital;
    public TMPro.TextMeshProUGUI m_Txt_DefencePower;
    public TMPro.TextMeshProUGUI m_Txt_Str;
    public TMPro.TextMeshProUGUI m_Txt_Agility;
    public TMPro.TextMeshProUGUI m_Txt_Tgh;
    public TMPro.TextMeshProUGUI m_Txt_Recovery;
    public TMPro.TextMeshProUGUI m_Txt_Dex;
    public TMPro.TextMeshProUGUI m_Txt_Magic;
    public TMPro.TextMeshProUGUI m_Txt_MagicPower;
    public GameObject m_Obj_AmendAttr;
    public TMPro.TextMeshProUGUI m_Txt_ModCritical;
    public TMPro.TextMeshProUGUI m_Txt_ModHitRate;
    public TMPro.TextMeshProUGUI m_Txt_ModCounter;
    public TMPro.TextMeshProUGUI m_Txt_ModAvoid;
    public TMPro.TextMeshProUGUI m_Txt_Drunk;
    public TMPro.TextMeshProUGUI m_Txt_Poison;
    public TMPro.TextMeshProUGUI m_Txt_Stone;
    public TMPro.TextMeshProUGUI m_Txt_Sleep;
    public TMPro.TextMeshProUGUI m_Txt_Confusion;
    public TMPro.TextMeshProUGUI m_Txt_Amnesia;
    public GameObject m_Obj_ProductionAttr;
    public TMPro.TextMeshProUGUI m_Txt_DuelPoint;
    public TMPro.TextMeshProUGUI m_Txt_Race;
    public TMPro.TextMeshProUGUI m_Txt_MagicStr;
    public TMPro.TextMeshProUGUI m_Txt_MagicResistance;
    public TMPro.TextMeshProUGUI m_Txt_Charm;
    public TMPro.TextMeshProUGUI m_Txt_ModDex;
    public TMPro.TextMeshProUGUI m_Txt_ModStamina;
    public TMPro.TextMeshProUGUI m_Txt_ModIntelligence;
    public CustomToggle m_Tog_PrimaryAttr;
    public CustomToggle m_Tog_AmendAttr;
    public CustomToggle m_Tog_ProductionAttr;
    public CustomToggle m_Tog_Class4;
    public GameObject m_Obj_ChangeJob;
    public Button m_Btn_ChangeJobBg;
    public CustomButton m_Btn_CloseEx;
    public LoopGridScroll m_GRoll_SavedJobList;
    public CustomButton m_Btn_Switch;
    public Com_SwitchJob m_Com_SwitchJob;


    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so every widget field stays null and
    /// later calls that use them will throw.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ct = collectorObj.GetComponent<ReferenceCollector>();
        if (ct != null)
        {
            InitGeneralObjects(ct);
        }
    }

    /// <summary>
    /// Binds widgets purely by index into ReferenceMap, so the order here must match the order of
    /// entries in the prefab's collector. A type mismatch makes "as" yield null without an error.
    /// Nested components such as the bars are new wrapper objects initialised from their own
    /// ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
        m_Btn_ChangeName = objs[2] as CustomButton;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objs[3] as ExportUI);
        m_Txt_JobText = objs[4] as TMPro.TextMeshProUGUI;
        m_Btn_ChangeJob = objs[5] as CustomButton;
        m_Txt_RoleTitle = objs[6] as TMPro.TextMeshProUGUI;
        m_Btn_OpenTitle = objs[7] as CustomButton;
        m_Btn_HealthyState = objs[8] as CustomButton;
        m_Img_HealthyState = objs[9] as Image;
        m_Txt_HealthyState = objs[10] as TMPro.TextMeshProUGUI;
        m_Obj_DiaoHun = objs[11] as GameObject;
        m_Img_DiaoHun = objs[12] as Image;
        m_Txt_DiaoHun = objs[13] as TMPro.TextMeshProUGUI;
        m_Btn_QiYuan = objs[14] as CustomButton;
        m_Btn_SetPosBack = objs[15] as CustomButton;
        m_Btn_SetPosBefore = objs[16] as CustomButton;
        m_Btn_Honour = objs[17] as CustomButton;
        m_Com_RoleLevelBar = new Com_RoleBar();
        m_Com_RoleLevelBar.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_RoleFameBar = new Com_RoleBar();
        m_Com_RoleFameBar.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_RoleHpBar = new Com_RoleBar();
        m_Com_RoleHpBar.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_RoleMpBar = new Com_RoleBar();
        m_Com_RoleMpBar.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[22] as ExportUI);
        m_Btn_Element = objs[23] as CustomButton;
        m_Img_AttributeEarth = objs[24] as Image;
        m_Sld_AttributeEarth = objs[25] as Slider;
        m_Img_AttributeWater = objs[26] as Image;
        m_Sld_AttributeWater = objs[27] as Slider;
        m_Img_AttributeFire = objs[28] as Image;
        m_Sld_AttributeFire = objs[29] as Slider;
        m_Img_AttributeWind = objs[30] as Image;
        m_Sld_AttributeWind = objs[31] as Slider;
        m_Obj_PrimaryAttr = objs[32] as GameObject;
        m_Txt_AttackPower = objs[33] as TMPro.TextMeshProUGUI;
        m_Txt_Vital = objs[34] as TMPro.TextMeshProUGUI;
        m_Txt_DefencePower = objs[35] as TMPro.TextMeshProUGUI;
        m_Txt_Str = objs[36] as TMPro.TextMeshProUGUI;
        m_Txt_Agility = objs[37] as TMPro.TextMeshProUGUI;
        m_Txt_Tgh = objs[38] as TMPro.TextMeshProUGUI;
        m_Txt_Recovery = objs[39] as TMPro.TextMeshProUGUI;
        m_Txt_Dex = objs[40] as TMPro.TextMeshProUGUI;
        m_Txt_Magic = objs[41] as TMPro.TextMeshProUGUI;
        m_Txt_MagicPower = objs[42] as TMPro.TextMeshProUGUI;
        m_Obj_AmendAttr = objs[43] as GameObject;
        m_Txt_ModCritical = objs[44] as TMPro.TextMeshProUGUI;
        m_Txt_ModHitRate = objs[45] as TMPro.TextMeshProUGUI;
        m_Txt_ModCounter = objs[46] as TMPro.TextMeshProUGUI;
        m_Txt_ModAvoid = objs[47] as TMPro.TextMeshProUGUI;
        m_Txt_Drunk = objs[48] as TMPro.TextMeshProUGUI;
        m_Txt_Poison = objs[49] as TMPro.TextMeshProUGUI;
        m_Txt_Stone = objs[50] as TMPro.TextMeshProUGUI;
        m_Txt_Sleep = objs[51] as TMPro.TextMeshProUGUI;
        m_Txt_Confusion = objs[52] as TMPro.TextMeshProUGUI;
        m_Txt_Amnesia = objs[53] as TMPro.TextMeshProUGUI;
        m_Obj_ProductionAttr = objs[54] as GameObject;
        m_Txt_DuelPoint = objs[55] as TMPro.TextMeshProUGUI;
        m_Txt_Race = objs[56] as TMPro.TextMeshProUGUI;
        m_Txt_MagicStr = objs[57] as TMPro.TextMeshProUGUI;
        m_Txt_MagicResistance = objs[58] as TMPro.TextMeshProUGUI;
        m_Txt_Charm = objs[59] as TMPro.TextMeshProUGUI;
        m_Txt_ModDex = objs[60] as TMPro.TextMeshProUGUI;
        m_Txt_ModStamina = objs[61] as TMPro.TextMeshProUGUI;
        m_Txt_ModIntelligence = objs[62] as TMPro.TextMeshProUGUI;
        m_Tog_PrimaryAttr = objs[63] as CustomToggle;
        m_Tog_AmendAttr = objs[64] as CustomToggle;
        m_Tog_ProductionAttr = objs[65] as CustomToggle;
        m_Tog_Class4 = objs[66] as CustomToggle;
        m_Obj_ChangeJob = objs[67] as GameObject;
        m_Btn_ChangeJobBg = objs[68] as Button;
        m_Btn_CloseEx = objs[69] as CustomButton;
        m_GRoll_SavedJobList = objs[70] as LoopGridScroll;
        m_Btn_Switch = objs[71] as CustomButton;
        m_Com_SwitchJob = new Com_SwitchJob();
        m_Com_SwitchJob.InitGeneralObjects(objs[72] as ExportUI);

    }

    /// <summary>
    /// Clears the nested wrappers before nulling them, so it must only run after
    /// InitGeneralObjects; otherwise the first ClearGeneralObjects call hits a null field.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;

        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        m_Txt_Name = null;
        m_Btn_ChangeName = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Txt_JobText = null;
        m_Btn_ChangeJob = null;
        m_Txt_RoleTitle = null;
        m_Btn_OpenTitle = null;
        m_Btn_HealthyState = null;
        m_Img_HealthyState = null;
        m_Txt_HealthyState = null;
        m_Obj_DiaoHun = null;
        m_Img_DiaoHun = null;
        m_Txt_DiaoHun = null;
        m_Btn_QiYuan = null;
        m_Btn_SetPosBack = null;
        m_Btn_SetPosBefore = null;
        m_Btn_Honour = null;
        m_Com_RoleLevelBar.ClearGeneralObjects();
        m_Com_RoleLevelBar = null;
        m_Com_RoleFameBar.ClearGeneralObjects();
        m_Com_RoleFameBar = null;
        m_Com_RoleHpBar.ClearGeneralObjects();
        m_Com_RoleHpBar = null;
        m_Com_RoleMpBar.ClearGeneralObjects();
        m_Com_RoleMpBar = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_Element = null;
        m_Img_AttributeEarth = null;
        m_Sld_AttributeEarth = null;
        m_Img_AttributeWater = null;
        m_Sld_AttributeWater = null;
        m_Img_AttributeFire = null;
        m_Sld_AttributeFire = null;
        m_Img_AttributeWind = null;
        m_Sld_AttributeWind = null;
        m_Obj_PrimaryAttr = null;
        m_Txt_AttackPower = null;
        m_Txt_Vital = null;
        m_Txt_DefencePower = null;
        m_Txt_Str = null;
        m_Txt_Agility = null;
        m_Txt_Tgh = null;
        m_Txt_Recovery = null;
        m_Txt_Dex = null;
        m_Txt_Magic = null;
        m_Txt_MagicPower = null;
        m_Obj_AmendAttr = null;
        m_Txt_ModCritical = null;
        m_Txt_ModHitRate = null;
        m_Txt_ModCounter = null;
        m_Txt_ModAvoid = null;
        m_Txt_Drunk = null;
        m_Txt_Poison = null;
        m_Txt_Stone = null;
        m_Txt_Sleep = null;
        m_Txt_Confusion = null;
        m_Txt_Amnesia = null;
        m_Obj_ProductionAttr = null;
        m_Txt_DuelPoint = null;
        m_Txt_Race = null;
        m_Txt_MagicStr = null;
        m_Txt_MagicResistance = null;
        m_Txt_Charm = null;
        m_Txt_ModDex = null;
        m_Txt_ModStamina = null;
        m_Txt_ModIntelligence = null;
        m_Tog_PrimaryAttr = null;
        m_Tog_AmendAttr = null;
        m_Tog_ProductionAttr = null;
        m_Tog_Class4 = null;
        m_Obj_ChangeJob = null;
        m_Btn_ChangeJobBg = null;
        m_Btn_CloseEx = null;
        m_GRoll_SavedJobList = null;
        m_Btn_Switch = null;
        m_Com_SwitchJob.ClearGeneralObjects();
        m_Com_SwitchJob = null;
    }
    #endregion

    /// <summary>
    /// Data shown by the panel; LoadPlayerDataChange renders it only when the requested uid equals
    /// its Uid.
    /// </summary>
    PlayerData m_playerData;

    /// <summary>
    /// Uid sent with every request from this panel and matched against change notifications; Open
    /// sets it independently of m_playerData, while SetPlayerData copies it from the data.
    /// </summary>
    string m_Uid;

    /// <summary>
    /// Character display built in OnShow from m_Com_Character and destroyed in OnDestroy.
    /// </summary>
    UICharacterEntity mCharacterEntity = null;

    /// <summary>
    /// Wrappers for the job list's cell objects, keyed by the cell GameObject's hash code so that
    /// each recycled cell is wrapped only once.
    /// </summary>
    Dictionary<int, Com_SwitchJob> switchJobBtnDict;

    /// <summary>
    /// Data and uid must be set before base.Open, because OnShow reads both when it calls
    /// LoadPlayerDataChange.
    /// </summary>
    public void Open(UIBase ui, Transform trans,PlayerData info,string uid)
    {
        m_playerData = info;
        m_Uid = uid;
        base.Open(ui,trans);
    }

    protected override void OnShow()
    {
        // Static event subscription; OnDestroy removes it, so every OnShow needs a matching
        // OnDestroy or the handler would be invoked twice.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        // Created before LoadPlayerDataChange runs at the end of this method, which calls
        // SetPlayerData on it.
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        switchJobBtnDict = new Dictionary<int, Com_SwitchJob>();
        m_Btn_SetPosBefore.onClick.AddListener(OnClickSetPosBeforeCallback);
        m_Btn_SetPosBack.onClick.AddListener(OnClickSetPosBackCallback);
        m_Btn_Element.onClick.AddListener(OnClickElementCallback);
        m_Btn_HealthyState.onClick.AddListener(OnClickHealthy);
        // The name dialog's callback sends the entered string together with m_Uid, so the rename
        // targets the character this panel shows.
        m_Btn_ChangeName.onClick.AddListener(()=> {
            Manager<NotifyManager>.Instance.ShowChangeName("请输入新的名字:", "修改名字", "请输入名字", (Str) =>
            {
                Manager<RoleManager>.Instance.SendChangeName("修改名字", Str, m_Uid);
            }, ChangeNameData.ChangeNameType.Player);
        });
        // The three toggle listeners keep exactly one attribute page active; each one reacts only
        // when its toggle turns on and ignores the off transition.
        m_Tog_PrimaryAttr.onValueChanged.AddListener((ison)=> {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(true);
                m_Obj_AmendAttr.SetActive(false);
                m_Obj_ProductionAttr.SetActive(false);
            }
        });
        m_Tog_AmendAttr.onValueChanged.AddListener((ison) => {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(false);
                m_Obj_AmendAttr.SetActive(true);
                m_Obj_ProductionAttr.SetActive(false);
            }
        });
        m_Tog_ProductionAttr.onValueChanged.AddListener((ison) => {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(false);
                m_Obj_AmendAttr.SetActive(false);
                m_Obj_ProductionAttr.SetActive(true);
            }
        });
        m_Btn_ChangeJobBg.onClick.AddListener(CloseChangeJob);
        m_Btn_ChangeJob.onClick.AddListener(OnClickChangeJob);
        m_Btn_Switch.onClick.AddListener(OnClickSwitchJob);
        m_Btn_QiYuan.onClick.AddListener(OnClickPray);
        m_Btn_OpenTitle.onClick.AddListener(OnClickOpenTitleCallback);
        m_Btn_Honour.onClick.AddListener(OnClickHonourCallback);

        // The grid scroll calls OnJobListCallback for each visible cell when it loads or
        // refreshes.
        m_GRoll_SavedJobList.OnCellValid = OnJobListCallback;
        NeedUpdate = true;
        // Set after the listeners are added, so the primary page becomes the visible one whenever
        // this changes the toggle's value.
        m_Tog_PrimaryAttr.isOn = true;
        LoadPlayerDataChange(m_Uid);
    }


    /// <summary>
    /// Resets the job selection to the "none" sentinel so a reopened panel starts without a stale
    /// choice.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;

        mCharacterEntity.Destroy();
        mCharacterEntity = null;

        nowSelectJob = -1;

        // Releases the widget references held by each cached cell wrapper before the dictionary is
        // dropped.
        foreach (var item in switchJobBtnDict)
        {
            item.Value.ClearGeneralObjects();
        }
        switchJobBtnDict.Clear();
        switchJobBtnDict = null;
        if(jobList!=null)
        {
            jobList.Clear();
            jobList = null;
        }

    }

    protected override void Update()
    {
        base.Update();

    }

    /// <summary>
    /// Does nothing unless uid matches the stored data's Uid, so a notification for another
    /// character leaves the display unchanged.
    /// </summary>
    public void LoadPlayerDataChange(string uid)
    {
        if (uid == m_playerData.Uid)
        {
            mCharacterEntity.SetPlayerData(m_playerData);
            m_Txt_JobText.text = m_playerData.JobName;

            //称号
            if (m_playerData.titleID > 0)
            {
                if(Manager<cfg.ConfigManager>.Instance.GetTbTitleMapConfig().DataMap.TryGetValue(m_playerData.titleID, out cfg.Title.TitleMapConfig titleMapConfig))
                {
                    m_Txt_RoleTitle.text = titleMapConfig.Name;
                }
                else
                {
                    m_Txt_RoleTitle.text = "暂无";
                }
               
            }
            else
            {
                m_Txt_RoleTitle.text = m_playerData.titleName;
            }


            m_Com_RoleLevelBar.m_Txt_Title.text = string.Format("LV.{0}",m_playerData.level);

            // The denominator is fame plus DailyFame: fame 30 and DailyFame 70 give "30/100" and a
            // slider value of 0.3. A zero sum sets 0 and skips the division.
            m_Com_RoleFameBar.m_Txt_Value.text = string.Format("{0}/{1}",m_playerData.fame,(m_playerData.DailyFame+ m_playerData.fame));
            if(m_playerData.DailyFame + m_playerData.fame!=0)
            {
                m_Com_RoleFameBar.m_USld_Slider.value = (float)m_playerData.fame / (m_playerData.DailyFame + m_playerData.fame);
            }
            else
            {
                m_Com_RoleFameBar.m_USld_Slider.value = 0;
            }


            // A maxExp of -1 marks the level cap, which shows a full bar with the text "MAX".
            if (m_playerData.maxExp == -1)
            {
                m_Com_RoleLevelBar.m_USld_Slider.value = 1f;
                m_Com_RoleLevelBar.m_Txt_Value.text = "MAX";
            }
            else
            {
                // Progress is measured from the exp threshold of the current level: exp 1500, a
                // threshold of 1000 and maxExp 2000 give "500/1000" and 0.5.
                long nowValue = m_playerData.exp - Manager<cfg.ConfigManager>.Instance.GetTbExpConfig().GetOrDefault(m_playerData.level).Exp;
                long totalValue = m_playerData.maxExp - Manager<cfg.ConfigManager>.Instance.GetTbExpConfig().GetOrDefault(m_playerData.level).Exp;
                m_Com_RoleLevelBar.m_USld_Slider.value = (float)nowValue / totalValue;
                m_Com_RoleLevelBar.m_Txt_Value.text = string.Format("{0}/{1}", nowValue, totalValue);
            }

            // Bonus percentage from the skin collection config, keyed by how many skins are owned;
            // with no matching entry it stays 0 and no "(+n)" suffix appears.
            float bounsValue = 0;
            if(Manager<cfg.ConfigManager>.Instance.GetTbSkinCollectConfig().DataMap.TryGetValue(m_playerData.SkinCount, out cfg.Other.SkinCollectConfig skinCollectConfig))
            {
                bounsValue = skinCollectConfig.Bonus;
            }

            m_Txt_Name.text = m_playerData.name;
            // The text shows the bonus breakdown of maxHp, but the slider uses the raw hp/maxHp
            // ratio.
            m_Com_RoleHpBar.m_Txt_Value.text = string.Format("{0}/{1}", m_playerData.hp, GetBounsValue(m_playerData.maxHp,bounsValue));
            m_Com_RoleHpBar.m_USld_Slider.value = (float)m_playerData.hp / m_playerData.maxHp;
            m_Com_RoleMpBar.m_Txt_Value.text = string.Format("{0}/{1}", m_playerData.mp, GetBounsValue(m_playerData.maxMp,bounsValue));
            m_Com_RoleMpBar.m_USld_Slider.value = (float)m_playerData.mp / m_playerData.maxMp;

            m_Com_PlayerHead.SetData(m_playerData);

            // Health icon and text both come from PetManager, chosen by the Injury value;
            // SetNativeSize resizes the image to the newly loaded sprite.
            m_Img_HealthyState.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(m_playerData.Injury));
            m_Img_HealthyState.SetNativeSize();
            m_Txt_HealthyState.text = Manager<PetManager>.Instance.GetHealthyWord(m_playerData.Injury);

            ShowAttribute();

            m_Txt_Race.text = GetBounsValue(Manager<PetManager>.Instance.GetTribe(m_playerData.Tribe).ToInt(), bounsValue);
            m_Txt_ModStamina.text = GetBounsValue(m_playerData.ModStamina, bounsValue);
            m_Txt_ModDex.text = GetBounsValue(m_playerData.ModDex,bounsValue);
            m_Txt_ModIntelligence.text = GetBounsValue(m_playerData.ModIntelligence,bounsValue);
            m_Txt_Charm.text = GetBounsValue(m_playerData.charm, bounsValue);
            m_Txt_DuelPoint.text = GetBounsValue(m_playerData.DuelPoint,bounsValue);
            m_Txt_MagicStr.text = GetBounsValue(m_playerData.magicStr,bounsValue);
            m_Txt_MagicResistance.text = GetBounsValue(m_playerData.magicResistance,bounsValue);
            m_Txt_AttackPower.text = GetBounsValue(m_playerData.AttackPower,bounsValue);
            // Vital, str, tgh, dex and magic are divided by 100 and floored before display: a
            // vital of 1234 shows as 12.
            m_Txt_Vital.text = GetBounsValue(Mathf.FloorToInt(m_playerData.vital/100f), bounsValue);
            m_Txt_DefencePower.text = GetBounsValue(m_playerData.DefencePower,bounsValue);
            m_Txt_Str.text = GetBounsValue(Mathf.FloorToInt(m_playerData.str / 100f), bounsValue);
            m_Txt_Agility.text = GetBounsValue(m_playerData.Agility, bounsValue);
            m_Txt_Tgh.text = GetBounsValue(Mathf.FloorToInt(m_playerData.tgh/100f),bounsValue);
            m_Txt_Recovery.text = GetBounsValue(m_playerData.Recovery, bounsValue);
            m_Txt_Dex.text = GetBounsValue(Mathf.FloorToInt((m_playerData.dex / 100f)), bounsValue);
            m_Txt_Magic.text = GetBounsValue(m_playerData.MagicPower, bounsValue);
            m_Txt_MagicPower.text = GetBounsValue(Mathf.FloorToInt(m_playerData.magic / 100f), bounsValue);

            m_Txt_Poison.text = GetBounsValue(m_playerData.Poison,bounsValue);
            m_Txt_Sleep.text = GetBounsValue(m_playerData.Sleep,bounsValue);
            m_Txt_Stone.text = GetBounsValue(m_playerData.Stone,bounsValue);
            m_Txt_Drunk.text = GetBounsValue(m_playerData.Drunk,bounsValue);
            m_Txt_Confusion.text = GetBounsValue(m_playerData.Confusion,bounsValue);
            m_Txt_Amnesia.text = GetBounsValue(m_playerData.Amnesia,bounsValue);

            m_Txt_ModCounter.text = GetBounsValue(m_playerData.ModCounter,bounsValue);
            m_Txt_ModHitRate.text = GetBounsValue(m_playerData.ModHitRate,bounsValue);
            m_Txt_ModAvoid.text = GetBounsValue(m_playerData.ModAvoid,bounsValue);
            m_Txt_ModCritical.text = GetBounsValue(m_playerData.ModCritical,bounsValue);

            // Position 0 shows only the SetPosBack button and any other value shows only
            // SetPosBefore, which keeps the two click handlers' position checks consistent with
            // the visible button.
            if (m_playerData.pos == 0)
            {
                m_Btn_SetPosBefore.gameObject.SetActive(false);
                m_Btn_SetPosBack.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_SetPosBefore.gameObject.SetActive(true);
                m_Btn_SetPosBack.gameObject.SetActive(false);
            }

            // The honour button appears only when fame reaches the configured minimum.
            if (m_playerData.fame >= Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig().HonorFameMin)
            {
                m_Btn_Honour.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_Honour.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Treats value as already including a bonus of bounsValue percent and shows the added part.
    /// For value 120 and bonus 20, 120*100/120 = 100, so the result is "120(+20)". A bonus of 0
    /// gives a difference of 0 and returns plain "120".
    /// </summary>
    string GetBounsValue(int value,float bounsValue)
    {
        string temp;
        if (Mathf.FloorToInt(value-value*100/(100+bounsValue)) > 0)
        {
            temp = string.Format("{0}(+{1})", value, Mathf.FloorToInt(value-value*100/(100+bounsValue)));
        }
        else
        {
            temp = string.Format("{0}", value);
        }
        return temp;
    }

    /// <summary>
    /// Sets the data and copies its Uid into m_Uid, so the uid check in LoadPlayerDataChange passes
    /// for this data.
    /// </summary>
    public void SetPlayerData(PlayerData playerData)
    {
        m_playerData = playerData;
        m_Uid = m_playerData.Uid;
    }

    /// <summary>
    /// Hides all four element icons first so elements left over from earlier data disappear. It
    /// then shows each positive element and sets its slider to amount/100, so earth 30 gives 0.3.
    /// </summary>
    void ShowAttribute()
    {
        m_Img_AttributeEarth.gameObject.SetActive(false);
        m_Img_AttributeWater.gameObject.SetActive(false);
        m_Img_AttributeFire.gameObject.SetActive(false);
        m_Img_AttributeWind.gameObject.SetActive(false);

        if(m_playerData.earth>0)
        {
            m_Img_AttributeEarth.gameObject.SetActive(true);
            m_Sld_AttributeEarth.value = (float)(m_playerData.earth / 100f);
        }

        if (m_playerData.water > 0)
        {
            m_Img_AttributeWater.gameObject.SetActive(true);
            m_Sld_AttributeWater.value = (float)(m_playerData.water / 100f);
        }

        if (m_playerData.fire > 0)
        {
            m_Img_AttributeFire.gameObject.SetActive(true);
            m_Sld_AttributeFire.value = (float)(m_playerData.fire / 100f);
        }

        if (m_playerData.wind > 0)
        {
            m_Img_AttributeWind.gameObject.SetActive(true);
            m_Sld_AttributeWind.value = (float)(m_playerData.wind / 100f);
        }
    }

    /// <summary>
    /// The -1 job argument asks for the job list; the reply arrives as a CHANGE_JOB event that
    /// OnEvent passes to ShowJobList.
    /// </summary>
    void OnClickChangeJob()
    {
        Manager<RoleManager>.Instance.SendChangeJob("请求数据", m_Uid, -1);
    }

    /// <summary>
    /// Needs a selection; it sends the chosen scheme id, clears the selection and hides the job
    /// panel.
    /// </summary>
    void OnClickSwitchJob()
    {
        if(nowSelectJob==-1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要切换的职业");
            return;
        }
        Manager<RoleManager>.Instance.SendChangeJob("职业切换", m_Uid, nowSelectJob);
        nowSelectJob = -1;
        m_Obj_ChangeJob.gameObject.SetActive(false);
    }

    /// <summary>
    /// Selected scheme id, or -1 for none; OnClickJobBtn and ShowJobList set it, and sending,
    /// closing or destroying resets it.
    /// </summary>
    int nowSelectJob = -1;
    /// <summary>
    /// Reuses the cached wrapper for a recycled cell and wraps new cells once. It then binds the
    /// row at index and highlights the cell whose index equals m_Index.
    /// </summary>
    void OnJobListCallback(int index, GameObject obj)
    {
        Com_SwitchJob com_SwitchJob = null;
        var hash = obj.GetHashCode();
        if (switchJobBtnDict.ContainsKey(hash))
        {
            com_SwitchJob = switchJobBtnDict[hash];
        }
        else
        {
            com_SwitchJob = new Com_SwitchJob();
            com_SwitchJob.InitGeneralObjects(obj);
            switchJobBtnDict.Add(hash, com_SwitchJob);
        }
        com_SwitchJob.SetData(m_Uid,index,jobList, m_SchemeId, OnClickJobBtn);
        com_SwitchJob.ShowSelected(index==m_Index);
    }

    /// <summary>
    /// Row index of the highlighted cell; CloseChangeJob resets it to 0.
    /// </summary>
    int m_Index;
    List<Proto_SwitchJob> jobList;
    /// <summary>
    /// Scheme id from the latest job-list reply, passed to every cell so it can compare against its
    /// own.
    /// </summary>
    int m_SchemeId;
    /// <summary>
    /// Sorts the jobs by Sort. Only when nothing is selected does it preselect the reply's Id, so a
    /// choice already made survives a refresh.
    /// </summary>
    public void ShowJobList(Proto_SC_JobSwitch info)
    {
        jobList = info.JobList.OrderBy(x=> { return x.Sort; }).ToList();
        if(nowSelectJob==-1)
        {
            nowSelectJob = info.Id;
        }
        m_SchemeId = info.Id;
        // Loads one more cell than there are saved jobs unless MaxCount caps it: 3 jobs with
        // MaxCount 5 give 4 cells, and 5 jobs with MaxCount 5 give 5 cells.
        int num = jobList.Count + 1;
        if (info.MaxCount <= jobList.Count)
        {
            num = info.MaxCount;
        }
        m_Obj_ChangeJob.SetActive(true);
        m_GRoll_SavedJobList.Load(num, 0);
        // After loading, it finds the cached cell whose scheme id matches the reply and triggers
        // that cell's selection button as if it had been clicked. Only wrappers already created by
        // OnJobListCallback are searched.
        foreach (var item in switchJobBtnDict.Values)
        {
            if (item.m_SchemeId == m_SchemeId)
            {
                item.m_Btn_Selected.onClick.Invoke();
                break;
            }
        }
    }

    /// <summary>
    /// Callback passed to each cell through SetData; it records the choice and refreshes the grid
    /// so that the highlight moves.
    /// </summary>
    void OnClickJobBtn(int schemeId,int index)
    {
        nowSelectJob = schemeId;
        m_Index = index;
        m_GRoll_SavedJobList.Refresh();
    }

    /// <summary>
    /// Hides the job panel and drops the pending choice without sending anything.
    /// </summary>
    void CloseChangeJob()
    {
        m_Obj_ChangeJob.SetActive(false);
        m_Index = 0;
        nowSelectJob = -1;
    }

    /// <summary>
    /// Ignores notifications for other uids; LoadPlayerDataChange then checks the uid again against
    /// the stored data.
    /// </summary>
    void OnPlayerDataChanged(string uid)
    {
        if (m_Uid == uid)
        {
            LoadPlayerDataChange(uid);
        }
    }

    void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            // Every CHANGE_JOB reply opens or refreshes the list except the one whose Type is the
            // success string, which this panel ignores.
            case ROLE_TYPE_EVENT.CHANGE_JOB:
                var info = _obj as Proto_SC_JobSwitch;
                if(info.Type != "切换成功")
                {
                    ShowJobList(info);
                }
                break;
            default:
                break;
        }
    }

    //移动前后站位
    void OnClickSetPosBeforeCallback()
    {
        // Sends position 0 only when the character is currently at position 1, then shows a tip;
        // the button stays as it is until the data change reloads the panel.
        if(m_playerData.pos==1)
        {
            Manager<RoleManager>.Instance.SendPos(0, m_Uid);
            Manager<NotifyManager>.Instance.Tip("战斗下角色位置调整至后排");
        }
    }
    void OnClickSetPosBackCallback()
    {
        // Mirror of the handler above: it moves from position 0 to 1.
        if (m_playerData.pos == 0)
        {
            Manager<RoleManager>.Instance.SendPos(1, m_Uid);
            Manager<NotifyManager>.Instance.Tip("战斗下角色位置调整至前排");
        }
    }

    /// <summary>
    /// Sends a data request with -1 as its last argument.
    /// </summary>
    void OnClickPray()
    {
        Manager<PetManager>.Instance.SendPrayMsg("获取数据", m_Uid,-1);
    }

    /// <summary>
    /// Requests title data for this uid with 0 and an empty string as the extra arguments.
    /// </summary>
    void OnClickOpenTitleCallback()
    {
        Manager<SkinManager>.Instance.SendTitleEx("获取称号数据", m_Uid, 0, "");
    }

    void OnClickElementCallback()
    {
        UIManager.GetUIPanel<ElementRestrainTipPanel>().Open();
    }

    /// <summary>
    /// Reads the latest data from PlayerDataHolder rather than m_playerData. A MonthCardTime at or
    /// before the server time blocks treatment, a non-positive Injury needs none, and only the
    /// remaining case sends the treatment message.
    /// </summary>
    void OnClickHealthy()
    {
        var data = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if (data.MonthCardTime-TimeManager.GetServerTime()<= 0)
        {
            var text = "需要先开通月卡才能治疗哦！";
            Manager<NotifyManager>.Instance.Tip(text);
        }
        else
        {
            if(data.Injury <= 0)
            {
                Manager<NotifyManager>.Instance.Tip("不需要治疗");
            }
            else
            {
                var msg = new Proto_CS_SelectObj();
                msg.Type = "月卡治疗";
                msg.KUid = m_Uid;
                
                Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, msg);
            }
        }
    }

    private void OnClickHonourCallback()
    {
        UIManager.GetUIPanel<HonourPanel>().Open();
    }
}
