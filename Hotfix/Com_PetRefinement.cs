/*
 * Drives a pet panel with three modes: rerolling the pet's base stats, filling one attribute from
 * a second pet of the same Id, and merging two other pets into the current one. InitGeneralObjects
 * binds every widget by its position in the ReferenceCollector and then wires the button
 * listeners, so it must run before SetData. SetData stores the uid and pet and calls RefreshPage,
 * which picks the visible mode; RefreshRefinementUI then lays out the buttons. Each action
 * validates, may open a confirm panel, and sends its request through PetManager. Continuous
 * rerolls loop as PlayAnimation, OnComplete, a 0.25 s timer, OnTimeInvoke and Refinement, until a
 * stop condition calls OnClickCancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using cfg;

/// <summary>
/// Plain class rather than a MonoBehaviour: its lifecycle is InitGeneralObjects, then SetData as
/// often as needed, then ClearGeneralObjects, and nested panels are built with new and bound the
/// same way.
/// </summary>
public class Com_PetRefinement : IUIGeneral
{
    /// <summary>
    /// Prefab asset path, handed out through GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefinement.prefab";

    /// <summary>
    /// Source of every widget below; the order of its ReferenceMap fixes which index each field
    /// reads in InitGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;

    public GameObject m_Obj_Show;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg;
    public CustomButton m_Btn_ShowMrege;
    public GameObject m_Obj_ShowT;
    public Com_RefinementAfterBg m_Com_RefinementAfterBg;
    public CustomButton m_Btn_AddPet;
    public GameObject m_Obj_Select;
    public CustomToggle m_Tog_Continuous;
    public TextMeshProUGUI m_Txt_Continuous;
    public CustomButton m_Btn_Setting;
    public Toggle m_Tog_ShenMi;
    public CustomButton m_Btn_Replace;
    public GameObject m_Obj_Refinement;
    public CustomButton m_Btn_Refinement;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Cancel;
    public GameObject m_Obj_Polishing;
    public CustomButton m_Btn_Polishing;
    public Com_Money m_Com_PolishingMoney;
    public Com_PetRefinementTips m_Com_PetRefinementTips;
    public GameObject m_Obj_Mrege;
    public GameObject m_Obj_Mrege1;
    public Com_PetHead m_Com_PetHeadMrege1;
    public TextMeshProUGUI m_Txt_PetNameMrege1;
    public Com_RefinementNumIcon m_Com_RefinementNumIconMrege1;
    public TextMeshProUGUI m_Txt_TotalCutMrege1;
    public TextMeshProUGUI m_Txt_TotalGearsMrege1;
    public Com_PetAttrStatus m_Com_PetAttrStatusMrege1;
    public CustomButton m_Btn_AddMrege1;
    public GameObject m_Obj_Mrege2;
    public Com_PetHead m_Com_PetHeadMrege2;
    public TextMeshProUGUI m_Txt_PetNameMrege2;
    public Com_RefinementNumIcon m_Com_RefinementNumIconMrege2;
    public TextMeshProUGUI m_Txt_TotalCutMrege2;
    public TextMeshProUGUI m_Txt_TotalGearsMrege2;
    public Com_PetAttrStatus m_Com_PetAttrStatusMrege2;
    public CustomButton m_Btn_AddMrege2;
    public Com_Money m_Com_MregeMoney;
    public CustomButton m_Btn_Mrege;
    public Com_Empty m_Com_Empty;
    public GameObject m_Obj_MregeTip;
    public CustomButton m_Btn_MregeTipClose;
    public ScrollRect m_Rollv_MregeTipScrollView;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg1;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg2;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg3;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg4;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg5;
    public CustomButton m_Btn_MregeConfirm;
    public GameObject m_Obj_ConfirmTip;
    public CustomButton m_Btn_ConfirmTipClose;
    public Com_PetHeadBtn m_Com_PetHeadBtn1;
    public Com_PetHeadBtn m_Com_PetHeadBtn2;
    public CustomButton m_Btn_ConfirmTip;

    /// <summary>
    /// Account uid passed with every request and used as the suffix of the PlayerPrefs prompt keys.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Donor pet picked for the fill-in mode by OnSelectPetCallback; the fill-in confirm panel
    /// shows it.
    /// </summary>
    public Proto_PetInfo m_PolishingInfo;
    private PetData m_PetData;
    /// <summary>
    /// Id of the pending continuous-reroll timer; 0 means none is pending, and OnClear, OnComplete
    /// and OnTimeInvoke keep that rule.
    /// </summary>
    private int m_TimeId;
    /// <summary>
    /// Copied from the continuous toggle on each send in Refinement; read by OnComplete and
    /// OnTimeInvoke to decide whether to reroll again.
    /// </summary>
    private bool m_IsContinuous;
    private int m_SelectPolishingIndex; //选中合成的宠物索引
    /// <summary>
    /// Pet list taken in SetData and reused by the merge pickers and the merge confirm, so pets
    /// added later appear only after the next SetData.
    /// </summary>
    private List<PetData> m_listData;
    /// <summary>
    /// Five candidate slots in the merge picker, filled in list order by OnClickAddMrege1Callback
    /// and OnClickAddMrege2Callback.
    /// </summary>
    private Com_RefinementBeforeBg[] m_Refinement;
    /// <summary>
    /// Index of the pet in merge slot 1, -1 when empty; RefreshRefinementUI resets both slots.
    /// </summary>
    private int m_Mrege1;
    private int m_Mrege2;

    /// <summary>
    /// Called once at the end of InitGeneralObjects, after every widget field is set. Calling it
    /// again would add each listener a second time, and one click would then fire its handler
    /// twice.
    /// </summary>
    private void OnInit()
    {
        m_Btn_Setting.onClick.AddListener(OnClickSettingCallback);
        m_Btn_Replace.onClick.AddListener(OnClickReplace);
        m_Btn_Refinement.onClick.AddListener(OnClickRefinement);
        m_Btn_Polishing.onClick.AddListener(OnClickPolishing);
        m_Btn_Cancel.onClick.AddListener(OnClickCancel);
        m_Btn_AddPet.onClick.AddListener(OnClickAddPetCallback);

        m_Btn_ShowMrege.onClick.AddListener(OnClickShowMregeCallback);
        m_Btn_AddMrege1.onClick.AddListener(OnClickAddMrege1Callback);
        m_Btn_AddMrege2.onClick.AddListener(OnClickAddMrege2Callback);
        m_Btn_MregeTipClose.onClick.AddListener(OnClickMregeTipCloseCallback);
        m_Btn_MregeConfirm.onClick.AddListener(OnClickMregeConfirmCallback);
        m_Btn_Mrege.onClick.AddListener(OnClickMregeCallback);
        m_Btn_ConfirmTipClose.onClick.AddListener(OnClickConfirmTipCloseCallback);
        m_Btn_ConfirmTip.onClick.AddListener(OnClickConfirmTipCallback);

        // Collects the five picker slots in display order so the merge pickers can address them by
        // loop counter.
        m_Refinement = new Com_RefinementBeforeBg[5];
        m_Refinement[0] = m_Com_RefinementBeforeBg1;
        m_Refinement[1] = m_Com_RefinementBeforeBg2;
        m_Refinement[2] = m_Com_RefinementBeforeBg3;
        m_Refinement[3] = m_Com_RefinementBeforeBg4;
        m_Refinement[4] = m_Com_RefinementBeforeBg5;
    }

    /// <summary>
    /// Kills any pending timer before dropping m_PetData, because OnTimeInvoke would otherwise fire
    /// against cleared state.
    /// </summary>
    private void OnClear()
    {
        m_Uid = "";
        m_PolishingInfo = null;
        if (m_TimeId > 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        m_PetData = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    #region 关闭界面

    /// <summary>
    /// Ends a reroll run: it clears continuous mode and re-enables the controls that
    /// ResetRefinementPet locked. It then dispatches RESETING false to pair with the true sent
    /// there, and rebuilds the layout. Every path that ends a cycle comes here: the stop checks in
    /// OnComplete and OnTimeInvoke and a failed first send.
    /// </summary>
    public void OnClickCancel()
    {
        m_IsContinuous = false;
        m_Btn_Refinement.interactable = true;
        m_Btn_Replace.interactable = true;
        m_Tog_Continuous.interactable = true;
        m_Tog_ShenMi.interactable = true;
        m_Btn_Setting.interactable = true;
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, false);

        RefreshRefinementUI();
    }
    #endregion

    #region UI刷新
    
    // 替换
    private void OnClickReplace()
    {
        // Uses the same request call as a reroll, with a different label and zeros for the donor
        // index and attribute.
        Manager<PetManager>.Instance.SendResetFileT(m_Uid, "替换洗档", m_PetData.data.Index, 0, 0);
    }

    // 刷新界面
    private void RefreshRefinementUI()
    {
        if (m_IsContinuous)
        {
            m_Btn_Cancel.gameObject.SetActive(true);
            m_Obj_Refinement.SetActive(false);
            m_Btn_Replace.gameObject.SetActive(false);
        }
        else
        {
            if (m_PetData.data.ResetInfo.SupplementCost > 0)
            {
                m_Btn_Cancel.gameObject.SetActive(false);
                m_Btn_Replace.gameObject.SetActive(false);
                m_Obj_Refinement.SetActive(false);
                m_Obj_Polishing.SetActive(true);
                m_Obj_Select.gameObject.SetActive(false);
            }
            else
            {
                m_Btn_Cancel.gameObject.SetActive(false);
                m_Btn_Replace.gameObject.SetActive(m_PetData.data.ResetInfo.UseFlag);
                m_Obj_Refinement.SetActive(true);
                m_Obj_Polishing.SetActive(false);
                m_Obj_Select.gameObject.SetActive(true);
                m_Txt_Continuous.text = "连续洗练";
            }
            RefreshMoney();
        }
        m_Obj_Show.SetActive(true);
        m_Obj_ShowT.SetActive(true);
        m_Obj_Mrege.SetActive(false);
        m_Com_Empty.collector.gameObject.SetActive(false);
        m_Obj_MregeTip.SetActive(false);
        m_Obj_ConfirmTip.SetActive(false);

        m_Com_Money.collector.gameObject.SetActive(true);
        // The merge entry button shows only for pet Ids in the merge config;
        // OnClickShowMregeCallback indexes that config directly and relies on this.
        if (!Manager<ConfigManager>.Instance.GetTbPetMergeMabyConfig().DataMap.ContainsKey(m_PetData.data.Id))
        {
            m_Btn_ShowMrege.gameObject.SetActive(false);
        }
        else
        {
            m_Btn_ShowMrege.gameObject.SetActive(true);
        }

        m_Mrege1 = -1;
        m_Mrege2 = -1;
    }

    /// <summary>
    /// Resolves the collector from a GameObject; if the object has no ReferenceCollector, nothing
    /// is bound and OnInit never runs.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 53 must match the prefab's ReferenceMap order. An "as" cast on a mismatched
    /// entry yields null rather than throwing, and the error then surfaces later at first use.
    /// Nested components are created here and bound from their own ExportUI entries. OnInit runs
    /// last, so listeners attach only to widgets that are already assigned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objects = collector.ReferenceMap;

        m_Obj_Show = objects[0] as GameObject;
        m_Com_RefinementBeforeBg = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg.InitGeneralObjects(objects[1] as ExportUI);
        m_Btn_ShowMrege = objects[2] as CustomButton;
        m_Obj_ShowT = objects[3] as GameObject;
        m_Com_RefinementAfterBg = new Com_RefinementAfterBg();
        m_Com_RefinementAfterBg.InitGeneralObjects(objects[4] as ExportUI);
        m_Btn_AddPet = objects[5] as CustomButton;
        m_Obj_Select = objects[6] as GameObject;
        m_Tog_Continuous = objects[7] as CustomToggle;
        m_Txt_Continuous = objects[8] as TextMeshProUGUI;
        m_Btn_Setting = objects[9] as CustomButton;
        m_Tog_ShenMi = objects[10] as Toggle;
        m_Btn_Replace = objects[11] as CustomButton;
        m_Obj_Refinement = objects[12] as GameObject;
        m_Btn_Refinement = objects[13] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objects[14] as ExportUI);
        m_Btn_Cancel = objects[15] as CustomButton;
        m_Obj_Polishing = objects[16] as GameObject;
        m_Btn_Polishing = objects[17] as CustomButton;
        m_Com_PolishingMoney = new Com_Money();
        m_Com_PolishingMoney.InitGeneralObjects(objects[18] as ExportUI);
        m_Com_PetRefinementTips = new Com_PetRefinementTips();
        m_Com_PetRefinementTips.InitGeneralObjects(objects[19] as ExportUI);
        m_Obj_Mrege = objects[20] as GameObject;
        m_Obj_Mrege1 = objects[21] as GameObject;
        m_Com_PetHeadMrege1 = new Com_PetHead();
        m_Com_PetHeadMrege1.InitGeneralObjects(objects[22] as ExportUI);
        m_Txt_PetNameMrege1 = objects[23] as TextMeshProUGUI;
        m_Com_RefinementNumIconMrege1 = new Com_RefinementNumIcon();
        m_Com_RefinementNumIconMrege1.InitGeneralObjects(objects[24] as ExportUI);
        m_Txt_TotalCutMrege1 = objects[25] as TextMeshProUGUI;
        m_Txt_TotalGearsMrege1 = objects[26] as TextMeshProUGUI;
        m_Com_PetAttrStatusMrege1 = new Com_PetAttrStatus();
        m_Com_PetAttrStatusMrege1.InitGeneralObjects(objects[27] as ExportUI);
        m_Btn_AddMrege1 = objects[28] as CustomButton;
        m_Obj_Mrege2 = objects[29] as GameObject;
        m_Com_PetHeadMrege2 = new Com_PetHead();
        m_Com_PetHeadMrege2.InitGeneralObjects(objects[30] as ExportUI);
        m_Txt_PetNameMrege2 = objects[31] as TextMeshProUGUI;
        m_Com_RefinementNumIconMrege2 = new Com_RefinementNumIcon();
        m_Com_RefinementNumIconMrege2.InitGeneralObjects(objects[32] as ExportUI);
        m_Txt_TotalCutMrege2 = objects[33] as TextMeshProUGUI;
        m_Txt_TotalGearsMrege2 = objects[34] as TextMeshProUGUI;
        m_Com_PetAttrStatusMrege2 = new Com_PetAttrStatus();
        m_Com_PetAttrStatusMrege2.InitGeneralObjects(objects[35] as ExportUI);
        m_Btn_AddMrege2 = objects[36] as CustomButton;
        m_Com_MregeMoney = new Com_Money();
        m_Com_MregeMoney.InitGeneralObjects(objects[37] as ExportUI);
        m_Btn_Mrege = objects[38] as CustomButton;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objects[39] as ExportUI);
        m_Obj_MregeTip = objects[40] as GameObject;
        m_Btn_MregeTipClose = objects[41] as CustomButton;
        m_Rollv_MregeTipScrollView = objects[42] as ScrollRect;
        m_Com_RefinementBeforeBg1 = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg1.InitGeneralObjects(objects[43] as ExportUI);
        m_Com_RefinementBeforeBg2 = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg2.InitGeneralObjects(objects[44] as ExportUI);
        m_Com_RefinementBeforeBg3 = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg3.InitGeneralObjects(objects[45] as ExportUI);
        m_Com_RefinementBeforeBg4 = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg4.InitGeneralObjects(objects[46] as ExportUI);
        m_Com_RefinementBeforeBg5 = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg5.InitGeneralObjects(objects[47] as ExportUI);
        m_Btn_MregeConfirm = objects[48] as CustomButton;
        m_Obj_ConfirmTip = objects[49] as GameObject;
        m_Btn_ConfirmTipClose = objects[50] as CustomButton;
        m_Com_PetHeadBtn1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn1.InitGeneralObjects(objects[51] as ExportUI);
        m_Com_PetHeadBtn2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn2.InitGeneralObjects(objects[52] as ExportUI);
        m_Btn_ConfirmTip = objects[53] as CustomButton;

        OnInit();
    }

    /// <summary>
    /// OnClear runs first, while the timer id and fields are still valid. Each nested component is
    /// cleared before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();

        this.collector = null;

        m_Obj_Show = null;
        m_Com_RefinementBeforeBg.ClearGeneralObjects();
        m_Com_RefinementBeforeBg = null;
        m_Btn_ShowMrege = null;
        m_Obj_ShowT = null;
        m_Com_RefinementAfterBg.ClearGeneralObjects();
        m_Com_RefinementAfterBg = null;
        m_Btn_AddPet = null;
        m_Obj_Select = null;
        m_Tog_Continuous = null;
        m_Txt_Continuous = null;
        m_Btn_Setting = null;
        m_Tog_ShenMi = null;
        m_Btn_Replace = null;
        m_Obj_Refinement = null;
        m_Btn_Refinement = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Cancel = null;
        m_Obj_Polishing = null;
        m_Btn_Polishing = null;
        m_Com_PolishingMoney.ClearGeneralObjects();
        m_Com_PolishingMoney = null;
        m_Com_PetRefinementTips.ClearGeneralObjects();
        m_Com_PetRefinementTips = null;
        m_Obj_Mrege = null;
        m_Obj_Mrege1 = null;
        m_Com_PetHeadMrege1.ClearGeneralObjects();
        m_Com_PetHeadMrege1 = null;
        m_Txt_PetNameMrege1 = null;
        m_Com_RefinementNumIconMrege1.ClearGeneralObjects();
        m_Com_RefinementNumIconMrege1 = null;
        m_Txt_TotalCutMrege1 = null;
        m_Txt_TotalGearsMrege1 = null;
        m_Com_PetAttrStatusMrege1.ClearGeneralObjects();
        m_Com_PetAttrStatusMrege1 = null;
        m_Btn_AddMrege1 = null;
        m_Obj_Mrege2 = null;
        m_Com_PetHeadMrege2.ClearGeneralObjects();
        m_Com_PetHeadMrege2 = null;
        m_Txt_PetNameMrege2 = null;
        m_Com_RefinementNumIconMrege2.ClearGeneralObjects();
        m_Com_RefinementNumIconMrege2 = null;
        m_Txt_TotalCutMrege2 = null;
        m_Txt_TotalGearsMrege2 = null;
        m_Com_PetAttrStatusMrege2.ClearGeneralObjects();
        m_Com_PetAttrStatusMrege2 = null;
        m_Btn_AddMrege2 = null;
        m_Com_MregeMoney.ClearGeneralObjects();
        m_Com_MregeMoney = null;
        m_Btn_Mrege = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Obj_MregeTip = null;
        m_Btn_MregeTipClose = null;
        m_Rollv_MregeTipScrollView = null;
        m_Com_RefinementBeforeBg1.ClearGeneralObjects();
        m_Com_RefinementBeforeBg1 = null;
        m_Com_RefinementBeforeBg2.ClearGeneralObjects();
        m_Com_RefinementBeforeBg2 = null;
        m_Com_RefinementBeforeBg3.ClearGeneralObjects();
        m_Com_RefinementBeforeBg3 = null;
        m_Com_RefinementBeforeBg4.ClearGeneralObjects();
        m_Com_RefinementBeforeBg4 = null;
        m_Com_RefinementBeforeBg5.ClearGeneralObjects();
        m_Com_RefinementBeforeBg5 = null;
        m_Btn_MregeConfirm = null;
        m_Obj_ConfirmTip = null;
        m_Btn_ConfirmTipClose = null;
        m_Com_PetHeadBtn1.ClearGeneralObjects();
        m_Com_PetHeadBtn1 = null;
        m_Com_PetHeadBtn2.ClearGeneralObjects();
        m_Com_PetHeadBtn2 = null;
        m_Btn_ConfirmTip = null;
    }
    #endregion

    #region 按钮事件

    // 洗练
    void OnClickRefinement()
    {
        // Sum of the five ResetInfo base values, plus the stars gained since the pet's initial
        // stars. Example: bases 10 each give 50; current stars totalling 7 against initial stars
        // totalling 5 add 2, for 52. When this exceeds the current value from GetPetNowBaseValue,
        // a warning prompt comes before the reroll.
        int QuickBaseNum = m_PetData.data.ResetInfo.Vitalbase + m_PetData.data.ResetInfo.Strbase +
            m_PetData.data.ResetInfo.Tghbase + m_PetData.data.ResetInfo.Quickbase + m_PetData.data.ResetInfo.Magicbase
            + (m_PetData.data.NowVitalStar + m_PetData.data.NowStrStar + m_PetData.data.NowTghStar + m_PetData.data.NowQuickStar + m_PetData.data.NowMagicStar)
            - (m_PetData.data.Initvitalstar + m_PetData.data.Initstrstar + m_PetData.data.Inittghstar + m_PetData.data.Initquickstar + m_PetData.data.Initmagicstar);

        int currentProtect = Manager<PetManager>.Instance.GetPetNowBaseValue(m_PetData.data);

        string msg = Manager<ConfigManager>.Instance.GetTbCommonConfig().PetRefinedTipsText;

        if (QuickBaseNum > currentProtect)
        {
            // The prompt is skipped when the per-uid "DontShowToday" flag is "true" and either no
            // notice time is stored or the stored date is today. A stored date from another day
            // shows the prompt again. A stored string that is not a date makes DateTime.Parse
            // throw.
            if (PlayerPrefs.GetString("DontShowToday_Refined_" + m_Uid, "false") == "true")
            {
                if (PlayerPrefs.HasKey("ShowNoticeTime_Refined_" + m_Uid))
                {
                    if (DateTime.Parse(PlayerPrefs.GetString("ShowNoticeTime_Refined_" + m_Uid)) != DateTime.Today)
                    {
                        UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Refined", msg, () =>
                        {
                            OnClickRefinementT();
                        });
                        return;
                    }
                    else
                        OnClickRefinementT();
                }
                else
                    OnClickRefinementT();
            }
            else
            {
                UIManager.GetUIPanel<PetMessageBoxPanel>().Open(m_Uid, "Refined", msg, () =>
                {
                    OnClickRefinementT();
                });
                return;
            }
            // Each branch above has already shown the prompt or gone on, so the unconditional call
            // below runs only when no warning is needed.
            return;
        }
        OnClickRefinementT();
    }

    /// <summary>
    /// When PlayerDataHolder.ResetPetTipFlag is false, a confirm panel opens with the reroll cost
    /// and ResetRefinementPet as its callback. Cost type 1 passes the item id, and type 3 passes 0
    /// and -1. Any other cost type opens nothing, so the click does nothing. A pet with a positive
    /// SupplementCost is refused with a tip. When the flag is true, confirmation and that check are
    /// both skipped.
    /// </summary>
    void OnClickRefinementT()
    {
        var resetInfo = m_PetData.data.ResetInfo;

        if (!PlayerDataHolder.ResetPetTipFlag)
        {
            if (resetInfo.SupplementCost <= 0)
            {
                if (resetInfo.GroomCostType == 1)
                {
                    UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_PetData.data, resetInfo.GroomCostCount, ResetRefinementPet, 1, resetInfo.GroomCostId);
                }
                else if (resetInfo.GroomCostType == 3)
                {
                    UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_PetData.data, resetInfo.GroomCostCount, ResetRefinementPet, 0, -1);
                }
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("该宠物不可洗练", false);
            }
        }
        else
        {
            ResetRefinementPet();
        }
    }

    // 补档
    void OnClickPolishing()
    {
        // 检查是否选中宠物
        if (m_SelectPolishingIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择宠物!", false);
            return;
        }

        // 检查是否选中属性
        if (m_Com_RefinementAfterBg.m_selectAttr < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择属性!", false);
            return;
        }

        if (!PlayerDataHolder.ResetPetTipFlag)
        {
            var resetInfo = m_PetData.data.ResetInfo;

            if (resetInfo.SupplementCost > 0)
            {
                // Shows the donor pet and the fill-in cost; mode 2 selects the fill-in variant of
                // the confirm panel, as 1 and 0 do for rerolls.
                UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_PolishingInfo, resetInfo.SupplementCost, PolishingCallback, 2, -1);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("该宠物不可合成补档", false);
            }
        }
        else
        {
            PolishingCallback();
        }
    }

    // 补档回调
    void PolishingCallback()
    {
        // Sends the target pet index, the donor index and the attribute chosen in the after panel.
        Manager<PetManager>.Instance.SendResetFileT(m_Uid, "宠物补档", m_PetData.data.Index, m_SelectPolishingIndex, m_Com_RefinementAfterBg.m_selectAttr);
    }

    // 洗档回调
    void ResetRefinementPet()
    {
        // On a successful send, reroll, Replace, the toggles and Setting are locked for the whole
        // run. This keeps a second request or a toggle change from starting mid-run, until
        // OnClickCancel unlocks them.
        if (Refinement(true))
        {
            m_Btn_Refinement.interactable = false;
            m_Btn_Replace.interactable = false;
            m_Tog_Continuous.interactable = false;
            m_Btn_Setting.interactable = false;
            m_Tog_ShenMi.interactable = false;
            RefreshRefinementUI();
            Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, true);
        }
        else
        {
            OnClickCancel();
        }
    }

    // 洗档, flg 是否提示货币不足
    bool Refinement(bool flg)
    {
        var resetInfo = m_PetData.data.ResetInfo;

        if (m_Com_Money.IsFlag)
        {
            if (m_Tog_Continuous.isOn)
                m_IsContinuous = true;
            else
                m_IsContinuous = false;

            Manager<PetManager>.Instance.SendResetFileT(m_Uid, "宠物洗档", m_PetData.data.Index, 0, 0);
            return true;
        }
        else
        {
            if (flg)
            {
                if (resetInfo.GroomCostType == 1)
                {
                    var itemCfg = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(resetInfo.GroomCostId);
                    // An item id missing from config shows no tip, but the method still returns
                    // false.
                    if (itemCfg != null)
                    {
                        Manager<NotifyManager>.Instance.Tip(string.Format("需要{0}个{1}才能洗练", resetInfo.GroomCostCount, itemCfg.Secretname), false);
                    }
                }
                else if (resetInfo.GroomCostType == 3)
                {
                    Manager<NotifyManager>.Instance.NotCurrencyTip((PROTO_CURRENCY)resetInfo.GroomCostId, resetInfo.GroomCostCount, m_Uid);
                }
            }
            return false;
        }
    }
    
    /// <summary>
    /// Called from outside this class once a reroll result arrives; passes OnComplete to the after
    /// panel's animation so the next step of the cycle follows it.
    /// </summary>
    public void PlayAnimation()
    {
        m_Com_RefinementAfterBg.PlayAnimation(OnComplete, true);
    }

    /// <summary>
    /// Kills the timer and zeroes its id first, so later code never kills a stale id. In continuous
    /// mode it sends the next reroll without tips, and ends the run if that fails; otherwise it
    /// just ends the run.
    /// </summary>
    private void OnTimeInvoke()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (m_IsContinuous)
        {
            if (!Refinement(false))
                OnClickCancel();   // 货币不足，结束洗练
        }
        else
        {
            OnClickCancel();
        }
    }

    /// <summary>
    /// Reloads the view through SetData with the same PetData object, which re-runs RefreshPage and
    /// RefreshRefinementUI. In continuous mode it then decides whether to go on.
    /// </summary>
    private void OnComplete()
    {
        SetData(m_Uid, m_PetData);

        if (m_IsContinuous)
        {
            var resetInfo = m_PetData.data.ResetInfo;

            // Gap between each rerolled base and the pet's max base. The run continues while any
            // gap is below its Auto threshold. Example: Vitalbase 48, Maxvitalbase 50 gives -2;
            // with VitalAuto 0, -2 < 0, so another roll is scheduled. The run stops once all five
            // gaps meet their thresholds.
            var vital = resetInfo.Vitalbase - m_PetData.data.Maxvitalbase;
            var str = resetInfo.Strbase - m_PetData.data.Maxstrbase;
            var tgh = resetInfo.Tghbase - m_PetData.data.Maxtghbase;
            var quick = resetInfo.Quickbase - m_PetData.data.Maxquickbase;
            var magic = resetInfo.Magicbase - m_PetData.data.Maxmagicbase;

            if (vital < resetInfo.VitalAuto || str < resetInfo.StrAuto || tgh < resetInfo.TghAuto || quick < resetInfo.QuickAuto || magic < resetInfo.MagicAuto)
            {
                if (m_Com_Money.IsFlag)
                {
                    // Kills any earlier timer so only one delayed roll is ever pending.
                    if (m_TimeId != 0)
                        Timer.KillInvoke(m_TimeId);

                    m_TimeId = Timer.AddTimeInvoke(0.25f, OnTimeInvoke);
                }
                else
                {
                    OnClickCancel();
                }
            }
            else
            {
                OnClickCancel();
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    /// <summary>
    /// Fill-in mode shows the coin cost from SupplementCost. Reroll mode shows either an item cost
    /// (type 1) or a currency cost (type 3) in m_Com_Money, and these calls provide the IsFlag that
    /// Refinement later reads. Other cost types leave m_Com_Money as it was.
    /// </summary>
    private void RefreshMoney()
    {
        var resetInfo = m_PetData.data.ResetInfo;

        if (resetInfo.SupplementCost > 0)
        {
            m_Com_PolishingMoney.collector.gameObject.SetActive(true);
            m_Com_Money.collector.gameObject.SetActive(false);
            m_Com_PolishingMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, resetInfo.SupplementCost, true, "#77C200", "#FF7E56");
        }
        else
        {
            m_Com_PolishingMoney.collector.gameObject.SetActive(false);
            m_Com_Money.collector.gameObject.SetActive(true);

            if (resetInfo.GroomCostType == 1)
            {
                m_Com_Money.SetItem(resetInfo.GroomCostId, resetInfo.GroomCostCount, "#5BA028", "#FF7E56", true, m_Uid);
            }
            else if (resetInfo.GroomCostType == 3)
            {
                m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)resetInfo.GroomCostId, resetInfo.GroomCostCount, true, "#77C200", "#FF7E56");
            }
        }
    }

    /// <summary>
    /// Needs InitGeneralObjects to have run, since every widget is reached from here through
    /// RefreshPage.
    /// </summary>
    public void SetData(string uid, PetData info)
    {
        m_Uid = uid;
        m_PetData = info;
        m_listData = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        m_Com_RefinementBeforeBg.SetData(info);
        RefreshPage();
    }

    // 刷新洗练，补档信息
    private void RefreshPage()
    {
        // A null ResetInfo is treated as a pet that cannot be rerolled.
        var resetInfo = m_PetData.data.ResetInfo;

        // 检查是否为可洗练宠物
        if (resetInfo == null || !resetInfo.IsReset)
        {
            m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "该宠物无法洗练哦！";
            return;
        }

        // 检查是否为可洗练宠物
        if (m_PetData.data.Wild > 1 || !Manager<ConfigManager>.Instance.GetTbPetResetPriceConfig().DataMap.ContainsKey(m_PetData.data.Id))
        {
            m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "该宠物无法洗练哦！";
            return;
        }

        m_Obj_Show.SetActive(true);
        m_Com_Empty.collector.gameObject.SetActive(false);

        // A positive GroomCostCount selects reroll mode, and a positive SupplementCost selects
        // fill-in mode with no donor yet. When both are zero, neither branch runs, and the after
        // panel and add-pet button keep their earlier state.
        if (resetInfo.GroomCostCount > 0)
        {
            m_Com_RefinementAfterBg.collector.gameObject.SetActive(true);
            m_Btn_AddPet.gameObject.SetActive(false);
            m_Com_RefinementAfterBg.SetData(m_Uid, m_PetData, RefinementPageTab.Refinement);
        }
        else if (resetInfo.SupplementCost > 0)
        {
            m_Com_RefinementAfterBg.collector.gameObject.SetActive(false);
            m_Btn_AddPet.gameObject.SetActive(true);
            m_SelectPolishingIndex = -1;
        }

        m_Com_PetRefinementTips.SetData(m_Uid, m_PetData);
        RefreshRefinementUI();
    }

    // 显示添加宠物
    private void OnClickAddPetCallback()
    {
        // 添加宠物
        int level = m_PetData.data.ResetInfo.SupplementLevel;
        List<SelectPetData> datas = new List<SelectPetData>();

        foreach (var pet in PlayerDataHolder.GetPetDatasFromUid(m_Uid))
        {
            // 过滤掉自己
            if (pet != null && pet.useFlag > 0 && pet.data.Index != m_PetData.data.Index && pet.data.Id == m_PetData.data.Id && pet.data.Wild <= 1)
            {
                var item = new SelectPetData();

                if ((((pet.data.Nowvitalbase - pet.MutationVit) > (m_PetData.data.Nowvitalbase - m_PetData.MutationVit))
                    || ((pet.data.Nowstrbase - pet.MutationStr) > (m_PetData.data.Nowstrbase - m_PetData.MutationStr))
                    || ((pet.data.Nowtghbase - pet.MutationTou) > (m_PetData.data.Nowtghbase - m_PetData.MutationTou))
                    || ((pet.data.Nowquickbase - pet.MutationQui) > (m_PetData.data.Nowquickbase - m_PetData.MutationQui))
                    || ((pet.data.Nowmagicbase - pet.MutationMag) > (m_PetData.data.Nowmagicbase - m_PetData.MutationMag)))
                    && pet.data.Level >= level)
                {
                    item.Index = pet.data.Index;
                    item.Level = pet.data.Level;
                    item.IsSelected = true;
                }
                else
                {
                    item.Index = pet.data.Index;
                    item.Level = pet.data.Level;
                    item.IsSelected = false;
                }
                datas.Add(item);
            }
        }
        string str = string.Format("等级要求:{0}级以上", level);

        PetSelectStruct ps = new PetSelectStruct();
        ps.uid = m_Uid;
        ps.callback = OnSelectPetCallback;
        // INDEX type makes the panel return the chosen pet's Index to OnSelectPetCallback.
        ps.type = EPetSelectType.INDEX;
        ps.showPetTogs = datas;
        ps.needpetid = -1;
        ps.needStr = str;
        ps.sortByLevel = true;
        UIManager.GetUIPanel<PetSelectPanel>().Open(ps);
    }

    /// <summary>
    /// Stores the index even when no in-use pet matches it. In that case m_PolishingInfo and the
    /// after panel keep their earlier values, and the add-pet button stays visible.
    /// </summary>
    private void OnSelectPetCallback(int _Index)
    {
        m_SelectPolishingIndex = _Index;
        foreach (var pet in PlayerDataHolder.GetPetDatasFromUid(m_Uid))
        {
            if (pet != null && pet.useFlag > 0 && pet.data.Index == _Index)
            {
                m_PolishingInfo = pet.data;
                m_Com_RefinementAfterBg.collector.gameObject.SetActive(true);
                m_Btn_AddPet.gameObject.SetActive(false);
                // Shows the after panel in fill-in form, comparing the donor with the current pet;
                // the attribute picked there becomes m_selectAttr for OnClickPolishing.
                m_Com_RefinementAfterBg.SetPolishingData(m_Uid, pet.data, m_PetData.data);
            }
        }
    }

    #endregion

    #region 合档

    // 显示合档界面
    public void OnClickShowMregeCallback()
    {
        if (Manager<PetManager>.Instance.GetPetNowBaseValue(m_PetData.data) < Manager<PetManager>.Instance.GetPetTotalBaseValue(m_PetData.data))
        {
            Manager<NotifyManager>.Instance.Tip("满档宠物可提高总档位", false);
            return;
        }

        var max = Manager<ConfigManager>.Instance.GetTbPetMergeMabyConfig().DataMap[m_PetData.data.Id].List.Count;
        if (m_PetData.data.CntMergeCrest >= max)
        {
            Manager<NotifyManager>.Instance.Tip("当前是最高档，无法合成", false);
            return;
        }

        // Both merge slots start empty with their add buttons showing; the selections themselves
        // were reset to -1 by the last RefreshRefinementUI.
        m_Obj_ShowT.SetActive(false);
        m_Obj_Mrege.SetActive(true);
        m_Com_Empty.collector.gameObject.SetActive(false);
        m_Obj_MregeTip.SetActive(false);
        m_Obj_ConfirmTip.SetActive(false);
        m_Obj_Mrege1.SetActive(false);
        m_Btn_AddMrege1.gameObject.SetActive(true);
        m_Obj_Mrege2.SetActive(false);
        m_Btn_AddMrege2.gameObject.SetActive(true);

        if (Manager<ConfigManager>.Instance.GetTbPetMergeMabyConfig().DataMap.TryGetValue(m_PetData.data.Id, out var item))
        {
            m_Com_MregeMoney.SetData(m_Uid, (PROTO_CURRENCY)item.Cost.Id, item.Cost.Count, true, "#77C200", "#FF7E56");
        }
    }

    /// <summary>
    /// The slot index is the pet's position in m_listData, because num advances for every entry,
    /// rejected or not. A candidate must be in use, have isPrefectPet set, not be this pet, not be
    /// the pet already in slot 2, and match this pet's base value net of all five mutation parts.
    /// Example: 50 minus 3 mutation is 47, which matches a current pet at 47 minus 0.
    /// </summary>
    private void OnClickAddMrege1Callback()
    {
        m_Obj_MregeTip.SetActive(true);
        var num = 0;

        foreach (var item in m_listData)
        {
            // 减去变异档
            int num1 = Manager<PetManager>.Instance.GetPetNowBaseValue(item.data) - item.MutationVit - item.MutationStr -
                       item.MutationTou - item.MutationQui - item.MutationMag;
            int num2 = Manager<PetManager>.Instance.GetPetNowBaseValue(m_PetData.data) - m_PetData.MutationVit - m_PetData.MutationStr -
                       m_PetData.MutationTou - m_PetData.MutationQui - m_PetData.MutationMag;

            if (item != null && item.useFlag > 0 && item.isPrefectPet && item.data.Index != m_PetData.data.Index && num1 == num2 && item.data.Index != m_Mrege2)
            {
                m_Refinement[num].SetData(item);
                m_Refinement[num].collector.gameObject.SetActive(true);

                var btn = m_Refinement[num].collector.GetComponent<CustomButton>();
                // Listeners are cleared before each fill, so reopening the picker never stacks
                // handlers that would write an old pet into the slot.
                btn.onClick.RemoveAllListeners();
                // Since C# 5 the foreach variable is fresh each iteration, so each slot's handler
                // captures its own pet.
                btn.onClick.AddListener(() =>
                {
                    m_Mrege1 = item.data.Index;
                    m_Com_PetHeadMrege1.SetData(item.data, false);
                    m_Txt_PetNameMrege1.text = item.data.Name;
                    m_Com_RefinementNumIconMrege1.SetData(item.data);
                    var CutNum = Manager<PetManager>.Instance.GetPetNowBaseValue(item.data);
                    var AllNum = Manager<PetManager>.Instance.GetPetTotalBaseValue(item.data);
                    m_Txt_TotalCutMrege1.text = string.Format("{0}/{1}", CutNum, AllNum);
                    // Example: CutNum 45 and AllNum 50 show "45/50" and a reduction of 5; equal
                    // values show the full label instead.
                    m_Txt_TotalGearsMrege1.text = CutNum != AllNum ? string.Format("(减{0}档)", AllNum - CutNum) : "(满档)";
                    m_Obj_Mrege1.SetActive(true);
                    m_Btn_AddMrege1.gameObject.SetActive(false);
                });
            }
            else
            {
                m_Refinement[num].collector.gameObject.SetActive(false);
            }
            num++;
        }
    }

    private void OnClickMregeTipCloseCallback()
    {
        m_Obj_MregeTip.SetActive(false);
    }

    /// <summary>
    /// Same as the slot 1 picker, except it fills slot 2 and excludes the pet already in slot 1.
    /// </summary>
    private void OnClickAddMrege2Callback()
    {
        m_Obj_MregeTip.SetActive(true);
        var num = 0;

        foreach (var item in m_listData)
        {
            // 减去变异档
            int num1 = Manager<PetManager>.Instance.GetPetNowBaseValue(item.data) - item.MutationVit - item.MutationStr -
                       item.MutationTou - item.MutationQui - item.MutationMag;
            int num2 = Manager<PetManager>.Instance.GetPetNowBaseValue(m_PetData.data) - m_PetData.MutationVit - m_PetData.MutationStr -
                       m_PetData.MutationTou - m_PetData.MutationQui - m_PetData.MutationMag;

            if (item != null && item.useFlag > 0 && item.isPrefectPet && item.data.Index != m_PetData.data.Index && num1 == num2 && item.data.Index != m_Mrege1)
            {
                m_Refinement[num].SetData(item);
                m_Refinement[num].collector.gameObject.SetActive(true);

                var btn = m_Refinement[num].collector.GetComponent<CustomButton>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    m_Mrege2 = item.data.Index;
                    m_Com_PetHeadMrege2.SetData(item.data, false);
                    m_Txt_PetNameMrege2.text = item.data.Name;
                    m_Com_RefinementNumIconMrege2.SetData(item.data);
                    var CutNum = Manager<PetManager>.Instance.GetPetNowBaseValue(item.data);
                    var AllNum = Manager<PetManager>.Instance.GetPetTotalBaseValue(item.data);
                    m_Txt_TotalCutMrege2.text = string.Format("{0}/{1}", CutNum, AllNum);
                    m_Txt_TotalGearsMrege2.text = CutNum != AllNum ? string.Format("(减{0}档)", AllNum - CutNum) : "(满档)";
                    m_Obj_Mrege2.SetActive(true);
                    m_Btn_AddMrege2.gameObject.SetActive(false);
                });
            }
            else
            {
                m_Refinement[num].collector.gameObject.SetActive(false);
            }
            num++;
        }
    }

    /// <summary>
    /// Only closes the picker, since a slot is filled the moment a candidate is clicked.
    /// </summary>
    private void OnClickMregeConfirmCallback()
    {
        m_Obj_MregeTip.SetActive(false);
    }

    /// <summary>
    /// Both slots must hold a pet index. Their head buttons are then filled from m_listData before
    /// the final confirm shows.
    /// </summary>
    private void OnClickMregeCallback()
    {
        if (m_Mrege1 < 0 || m_Mrege2 < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择两只宠物", false);
            return;
        }
        foreach (var item in m_listData)
        {
            if (item != null && item.useFlag > 0 && item.data.Index == m_Mrege1)
            {
                m_Com_PetHeadBtn1.SetData(item, false, null);
            }
            if (item != null && item.useFlag > 0 && item.data.Index == m_Mrege2)
            {
                m_Com_PetHeadBtn2.SetData(item, false, null);
            }
        }

        m_Obj_ConfirmTip.SetActive(true);
    }

    void OnClickConfirmTipCloseCallback()
    {
        m_Obj_ConfirmTip.SetActive(false);
    }

    /// <summary>
    /// Sends the current pet's index as the target and the two slot indexes as materials. The slots
    /// are left as they are until the next RefreshRefinementUI resets them.
    /// </summary>
    void OnClickConfirmTipCallback()
    {
        Manager<PetManager>.Instance.SendPetExchange(m_Uid, "合并宠物", m_PetData.data.Index, new List<int>() { m_Mrege1, m_Mrege2 });
        m_Obj_ConfirmTip.SetActive(false);
    }

    #endregion

    #region 规则说明

    /// <summary>
    /// Shows the rules panel, whose content RefreshPage filled for the current pet.
    /// </summary>
    void OnClickSettingCallback()
    {
        m_Com_PetRefinementTips.collector.gameObject.SetActive(true);
    }

    #endregion
}
