/*
 * Fills a pet's refinement summary: the head, the name, the refinement count icon, a total of
 * current against maximum grades, a status indicator and five attribute bars. Binding works by
 * slot index from the prefab's ReferenceCollector, as in the other panels. SetData reads the
 * stored pet record and asks PetManager for the current and maximum base totals. The two totals
 * drive the gear text, the cut text and the status component. Reform and mutation values go to the
 * bars only when the pet has either.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RefinementBeforeBg : IUIGeneral
{
    #region 模板代码
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refinementbeforebg.prefab";

    public ReferenceCollector collector;

    public Com_PetHead m_Com_PetHead;

    public TextMeshProUGUI m_Txt_Name;

    public Com_RefinementNumIcon m_Com_RefinementNumIcon;

    public TextMeshProUGUI m_Txt_TotalGears;

    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public TextMeshProUGUI m_Txt_TotalCut;

    public Com_AttributeBar2 m_Com_AttributeBarPhysical;

    public Com_AttributeBar2 m_Com_AttributeBarStrength;

    public Com_AttributeBar2 m_Com_AttributeBarAttack;

    public Com_AttributeBar2 m_Com_AttributeBarSpeed;

    public Com_AttributeBar2 m_Com_AttributeBarMagic;

    /// <summary>
    /// An empty hook. InitGeneralObjects calls it after binding, and ClearGeneralObjects calls it
    /// before releasing anything.
    /// </summary>
    private void OnInit()
    {

    }

    private void OnClear()
    {

    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// The slot order is head, name, icon, total text, status, cut text, then the bars in the order
    /// physical, strength, attack, speed, magic.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[0] as ExportUI);

        m_Txt_Name = objs[1] as TextMeshProUGUI;

        m_Com_RefinementNumIcon = new Com_RefinementNumIcon();
        m_Com_RefinementNumIcon.InitGeneralObjects(objs[2] as ExportUI);

        m_Txt_TotalGears = objs[3] as TextMeshProUGUI;

        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects(objs[4] as ExportUI);

        m_Txt_TotalCut = objs[5] as TextMeshProUGUI;

        m_Com_AttributeBarPhysical = new Com_AttributeBar2();
        m_Com_AttributeBarPhysical.InitGeneralObjects(objs[6] as ExportUI);

        m_Com_AttributeBarStrength = new Com_AttributeBar2();
        m_Com_AttributeBarStrength.InitGeneralObjects(objs[7] as ExportUI);

        m_Com_AttributeBarAttack = new Com_AttributeBar2();
        m_Com_AttributeBarAttack.InitGeneralObjects(objs[8] as ExportUI);

        m_Com_AttributeBarSpeed = new Com_AttributeBar2();
        m_Com_AttributeBarSpeed.InitGeneralObjects(objs[9] as ExportUI);

        m_Com_AttributeBarMagic = new Com_AttributeBar2();
        m_Com_AttributeBarMagic.InitGeneralObjects(objs[10] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;

        m_Txt_Name = null;

        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;

        m_Txt_TotalGears = null;

        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;

        m_Txt_TotalCut = null;

        m_Com_AttributeBarPhysical.ClearGeneralObjects();
        m_Com_AttributeBarPhysical = null;

        m_Com_AttributeBarStrength.ClearGeneralObjects();
        m_Com_AttributeBarStrength = null;

        m_Com_AttributeBarAttack.ClearGeneralObjects();
        m_Com_AttributeBarAttack = null;

        m_Com_AttributeBarSpeed.ClearGeneralObjects();
        m_Com_AttributeBarSpeed = null;

        m_Com_AttributeBarMagic.ClearGeneralObjects();
        m_Com_AttributeBarMagic = null;
    }

    #endregion


    public void SetData(PetData info)
    {
        m_Com_PetHead.SetData(info.data, false, null);
        m_Txt_Name.text = info.data.Name;
        // The refinement icon is shown and filled only when GroomCostCount is above zero;
        // otherwise it is hidden without being given any data.
        if (info.data.ResetInfo.GroomCostCount > 0)
        {
            m_Com_RefinementNumIcon.SetData(info.data);
            m_Com_RefinementNumIcon.collector.gameObject.SetActive(true);
        }
        else
        {
            m_Com_RefinementNumIcon.collector.gameObject.SetActive(false);
        }
        int totalValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
        int nowValue = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
        // For example, a current total of 45 and a maximum of 50 shows "45/50". The line below
        // then shows "(减5档)", and shows "(满档)" when the two totals are equal.
        m_Txt_TotalGears.text = string.Format("{0}/{1}", nowValue, totalValue);
        m_Txt_TotalCut.text = nowValue == totalValue ? "(满档)" :string.Format("(减{0}档)", totalValue - nowValue);
        
        // Passes current minus maximum, so the value is zero or negative when current does not
        // exceed maximum; in the example above it is -5.
        m_Com_PetAttrStatus.SetData(nowValue - totalValue, info.data.Rare);


        // Each bar receives its current base value, its maximum base value, a constant 0, and its
        // star gain, worked out as current stars minus initial stars.
        m_Com_AttributeBarPhysical.SetData(info.data.Nowvitalbase, info.data.Maxvitalbase, 0, info.data.NowVitalStar - info.data.Initvitalstar);
        m_Com_AttributeBarStrength.SetData(info.data.Nowstrbase, info.data.Maxstrbase, 0, info.data.NowStrStar - info.data.Initstrstar);
        m_Com_AttributeBarAttack.SetData(info.data.Nowtghbase, info.data.Maxtghbase, 0, info.data.NowTghStar - info.data.Inittghstar);
        m_Com_AttributeBarSpeed.SetData(info.data.Nowquickbase, info.data.Maxquickbase, 0, info.data.NowQuickStar - info.data.Initquickstar);
        m_Com_AttributeBarMagic.SetData(info.data.Nowmagicbase, info.data.Maxmagicbase, 0, info.data.NowMagicStar - info.data.Initmagicstar);

        // Either flag being above zero sends all five reform and mutation pairs. Every other case
        // sends explicit zeros to each bar.
        if (info.data.Reform > 0 || info.data.Mutation > 0)
        {
            m_Com_AttributeBarPhysical.SetReform(info.ReformVit, info.MutationVit);
            m_Com_AttributeBarStrength.SetReform(info.ReformStr, info.MutationStr);
            m_Com_AttributeBarAttack.SetReform(info.ReformTou, info.MutationTou);
            m_Com_AttributeBarSpeed.SetReform(info.ReformQui, info.MutationQui);
            m_Com_AttributeBarMagic.SetReform(info.ReformMag, info.MutationMag);
        }
        else
        {
            m_Com_AttributeBarPhysical.SetReform(0, 0);
            m_Com_AttributeBarStrength.SetReform(0, 0);
            m_Com_AttributeBarAttack.SetReform(0, 0);
            m_Com_AttributeBarSpeed.SetReform(0, 0);
            m_Com_AttributeBarMagic.SetReform(0, 0);
        }
    }

}
