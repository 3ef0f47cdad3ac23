/*
 * Switches a pet sub-panel between two views, refinement and reform, through toggles, and keeps a
 * tip button's config id in step with the visible view. Its widgets are pulled from a
 * ReferenceCollector by fixed index, so InitGeneralObjects must run before Open, and
 * ClearGeneralObjects releases them again. Open stores the pet and uid; OnShow subscribes to pet
 * manager events, wires the first two toggles and reselects the refinement tab through
 * RefreshData. Pet manager events replay animations, reload a view's data, or lock the tabs while
 * a reset runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Moli;

/// <summary>
/// 属性界面拆分脚本
/// </summary>
public class PetSetChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petsetchildpanel.prefab";

    public ReferenceCollector collector;
    public CustomToggle m_Tog_Class1;
    public CustomToggle m_Tog_Class2;
    public CustomToggle m_Tog_Class3;
    public CustomToggle m_Tog_Class4;

    public Com_TipBtn m_Com_TipBtn;
    public Com_PetRefinement m_Com_PetRefinement;
    public Com_PetReform m_Com_PetReform;
    private PetData m_CurrentPet;
    private string m_Uid;
    private RefinementPageTab m_pageTab;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Objects without a ReferenceCollector are ignored, leaving every field unset.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots are positional: 0-3 are toggles, 4 the tip button, 5 refinement, 6 reform; a
        // reordered prefab makes the as-casts yield null.
        var objs = collector.ReferenceMap;
        m_Tog_Class1 = objs[0] as CustomToggle;
        m_Tog_Class2 = objs[1] as CustomToggle;
        m_Tog_Class3 = objs[2] as CustomToggle;
        m_Tog_Class4 = objs[3] as CustomToggle;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PetRefinement = new Com_PetRefinement();
        m_Com_PetRefinement.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PetReform = new Com_PetReform();
        m_Com_PetReform.InitGeneralObjects(objs[6] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Tog_Class1 = null;
        m_Tog_Class2 = null;
        m_Tog_Class3 = null;
        m_Tog_Class4 = null;
        // Each sub-component clears its own references before being dropped.
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Com_PetRefinement.ClearGeneralObjects();
        m_Com_PetRefinement = null;
        m_Com_PetReform.ClearGeneralObjects();
        m_Com_PetReform = null;
    }
    public void Open(UIBase ui, Transform trans, PetData info, string uid)
    {
        this.m_CurrentPet = info;
        this.m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));

        m_Tog_Class1.onValueChanged.AddListener(OnValueChangeClass1Callback);
        m_Tog_Class2.onValueChanged.AddListener(OnValueChangeClass2Callback);

        // Every show starts on the refinement tab, so a previous reform selection is not kept
        // across reopening.
        m_pageTab = RefinementPageTab.Refinement;
        RefreshData(m_CurrentPet, m_Uid);
    }

    protected override void OnDestroy()
    {
        m_CurrentPet = null;
    }

    public void RefreshData(PetData info, string uid)
    {
        this.m_CurrentPet = info;
        this.m_Uid = uid;

        // Auto-reform is primed with the pet's index on every refresh, whichever tab is shown.
        m_Com_PetReform.InitAutoReform(m_CurrentPet.data.Index);

        // No SetData call is made here; filling the page is left to the value-change callbacks
        // registered in OnShow.
        switch (m_pageTab)
        {
            case RefinementPageTab.Refinement:
                m_Tog_Class1.IsOn = true;
                break;
            case RefinementPageTab.Reform:
                m_Tog_Class2.IsOn = true;
                break;
            default:
                break;
        }
    }

    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case PET_TYPE_EVENT.RESET_FILE://细化上传本地播放动画
                m_Com_PetRefinement.PlayAnimation();
                break;
            case PET_TYPE_EVENT.REPLACE://细化替换满级属性
                m_Com_PetRefinement.SetData(m_Uid, m_CurrentPet);
                break;
            case PET_TYPE_EVENT.PET_POLISHING://天赋洗练替换属性
                m_Com_PetRefinement.SetData(m_Uid, m_CurrentPet);
                break;
            case PET_TYPE_EVENT.RESETING:
                // The payload is a bool: true disables the first three tabs while a refinement
                // reset runs, false re-enables them; the fourth toggle is never touched.
                bool b = (bool)_obj;
                this.m_Tog_Class1.interactable = !b;
                this.m_Tog_Class2.interactable = !b;
                this.m_Tog_Class3.interactable = !b;
                break;
            case PET_TYPE_EVENT.PET_REFORM://改造单项播放动画
                m_Com_PetReform.PlayAnimation();
                break;
            case PET_TYPE_EVENT.PET_REFORM_REPLACE://改造替换记录
                m_Com_PetReform.SetData(m_Uid, m_CurrentPet);
                break;
            case PET_TYPE_EVENT.PET_REFORM_RESETING:
                // Same locking as RESETING, driven by a reform in progress.
                bool reforming = (bool)_obj;
                this.m_Tog_Class1.interactable = !reforming;
                this.m_Tog_Class2.interactable = !reforming;
                this.m_Tog_Class3.interactable = !reforming;
                break;
            // Received but needing no work on this panel.
            case PET_TYPE_EVENT.RESETMUTATION:
            case PET_TYPE_EVENT.PET_SOLDER:
            case PET_TYPE_EVENT.CLOSE_PET_INFO:
            case PET_TYPE_EVENT.RIDE_PET_STATE:
            case PET_TYPE_EVENT.PET_PRAY:
            case PET_TYPE_EVENT.PET_BOND:
                break;
            default:
                break;
        }
    }

    private void OnValueChangeClass1Callback(bool ison)
    {
        if (ison)
        {
            // Remembered so a later RefreshData reselects this tab.
            m_pageTab = RefinementPageTab.Refinement;
            m_Com_PetRefinement.SetData(m_Uid, m_CurrentPet);
            // Only one sub-view is active at a time; the reform callback flips these two flags the
            // other way.
            m_Com_PetRefinement.collector.gameObject.SetActive(true);
            m_Com_PetReform.collector.gameObject.SetActive(false);

            // The tip id depends on the supplement cost: a cost of 5 selects 32, a cost of 0
            // selects 19.
            if (m_CurrentPet.data.ResetInfo.SupplementCost > 0)
            {
                m_Com_TipBtn.Button.ConfigId = 32;
            }
            else
            {
                m_Com_TipBtn.Button.ConfigId = 19;
            }
        }
    }

    private void OnValueChangeClass2Callback(bool ison)
    {
        if (ison)
        {
            m_pageTab = RefinementPageTab.Reform;
            m_Com_PetReform.SetData(m_Uid, m_CurrentPet);

            m_Com_PetRefinement.collector.gameObject.SetActive(false);
            m_Com_PetReform.collector.gameObject.SetActive(true);
            // The reform tab uses id 39 whatever the pet's state.
            m_Com_TipBtn.Button.ConfigId = 39;
        }
    }
}
