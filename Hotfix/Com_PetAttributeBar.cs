/*
 * Shows a pet's five base attribute grades (vital, strength, toughness, quick, magic) as bars with
 * stars, together with a current/total grade summary and optional reset-base rows.
 * InitGeneralObjects binds five Com_AttributeBar and five Com_attrs children plus two texts by
 * fixed ReferenceMap position. SetData then feeds each bar its current and maximum grade, its
 * stars, and a shared scale taken from the largest maximum. It also applies reform and mutation
 * offsets and fills the reset rows when the message carries reset data. OnInit and OnClear hold no
 * logic, so ClearGeneralObjects only releases the children's references.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Object = UnityEngine.Object;
using TMPro;
using DG.Tweening;
using cfg;
using Proto;

public class Com_PetAttributeBar : IUIGeneral
{
    #region ExportUI

    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattributebar.prefab";
    public ReferenceCollector collector;
    public Com_AttributeBar m_Com_AttributePhysical;
    public Com_AttributeBar m_Com_AttributeStrength;
    public Com_AttributeBar m_Com_AttributeAttack;
    public Com_AttributeBar m_Com_AttributeSpeed;
    public Com_AttributeBar m_Com_AttributeMagic;
    public Com_attrs m_Com_Physical;
    public Com_attrs m_Com_Strength;
    public Com_attrs m_Com_Attack;
    public Com_attrs m_Com_attrsSpeed;
    public Com_attrs m_Com_Magic;
    public TextMeshProUGUI m_Txt_TotalGears;
    public TextMeshProUGUI m_Txt_CutNum;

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
        // Binding happens only when a ReferenceCollector exists on the object. Otherwise every
        // field stays null.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots 0–4 are the bars, 5–9 the reset rows and 10–11 the texts, in the order physical,
        // strength, attack, speed, magic.
        var Object_Array = collector.ReferenceMap;
        this.m_Com_AttributePhysical = new Com_AttributeBar();
        this.m_Com_AttributePhysical.InitGeneralObjects(Object_Array[0] as ExportUI);
        this.m_Com_AttributeStrength = new Com_AttributeBar();
        this.m_Com_AttributeStrength.InitGeneralObjects(Object_Array[1] as ExportUI);
        this.m_Com_AttributeAttack = new Com_AttributeBar();
        this.m_Com_AttributeAttack.InitGeneralObjects(Object_Array[2] as ExportUI);
        this.m_Com_AttributeSpeed = new Com_AttributeBar();
        this.m_Com_AttributeSpeed.InitGeneralObjects(Object_Array[3] as ExportUI);
        this.m_Com_AttributeMagic = new Com_AttributeBar();
        this.m_Com_AttributeMagic.InitGeneralObjects(Object_Array[4] as ExportUI);
        this.m_Com_Physical = new Com_attrs();
        this.m_Com_Physical.InitGeneralObjects(Object_Array[5] as ExportUI);
        this.m_Com_Strength = new Com_attrs();
        this.m_Com_Strength.InitGeneralObjects(Object_Array[6] as ExportUI);
        this.m_Com_Attack = new Com_attrs();
        this.m_Com_Attack.InitGeneralObjects(Object_Array[7] as ExportUI);
        this.m_Com_attrsSpeed = new Com_attrs();
        this.m_Com_attrsSpeed.InitGeneralObjects(Object_Array[8] as ExportUI);
        this.m_Com_Magic = new Com_attrs();
        this.m_Com_Magic.InitGeneralObjects(Object_Array[9] as ExportUI);
        this.m_Txt_TotalGears = Object_Array[10] as TextMeshProUGUI;
        this.m_Txt_CutNum = Object_Array[11] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_AttributePhysical.ClearGeneralObjects();
        m_Com_AttributePhysical = null;
        m_Com_AttributeStrength.ClearGeneralObjects();
        m_Com_AttributeStrength = null;
        m_Com_AttributeAttack.ClearGeneralObjects();
        m_Com_AttributeAttack = null;
        m_Com_AttributeSpeed.ClearGeneralObjects();
        m_Com_AttributeSpeed = null;
        m_Com_AttributeMagic.ClearGeneralObjects();
        m_Com_AttributeMagic = null;
        m_Com_Physical.ClearGeneralObjects();
        m_Com_Physical = null;
        m_Com_Strength.ClearGeneralObjects();
        m_Com_Strength = null;
        m_Com_Attack.ClearGeneralObjects();
        m_Com_Attack = null;
        m_Com_attrsSpeed.ClearGeneralObjects();
        m_Com_attrsSpeed = null;
        m_Com_Magic.ClearGeneralObjects();
        m_Com_Magic = null;
        this.m_Txt_TotalGears = null;
        this.m_Txt_CutNum = null;
    }
    #endregion

    #region Function

    public void SetData(Proto_PetInfo info, bool isShowStar = false)
    {
        // The current and total grade sums come from PetManager. Their difference is shown as a
        // deduction, so now 180 and total 185 give "(减5档)", while equal values show the full-grade
        // text.
        int nowBase = Manager<PetManager>.Instance.GetPetNowBaseValue(info);
        int totalBase = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);
        m_Txt_TotalGears.text = string.Format("{0}/{1}", nowBase, totalBase);
        m_Txt_CutNum.text = nowBase != totalBase ? string.Format("(减{0}档)",totalBase - nowBase) : "(满档)";

        // Finds the largest of the five maximum grades so every bar is scaled against the same
        // value. For maximums 40, 45, 38, 30 and 42, maxBase is 45 for all five bars.
        int maxBase = info.Maxvitalbase;
        if (info.Maxstrbase > maxBase)
        {
            maxBase = info.Maxstrbase;
        }
        if (info.Maxtghbase > maxBase)
        {
            maxBase = info.Maxtghbase;
        }
        if (info.Maxquickbase > maxBase)
        {
            maxBase = info.Maxquickbase;
        }
        if (info.Maxmagicbase > maxBase)
        {
            maxBase = info.Maxmagicbase;
        }

        // Each bar receives its current grade, its own maximum, its current stars, the shared
        // scale, its initial stars and the star-display flag.
        m_Com_AttributePhysical.SetData(info.Nowvitalbase, info.Maxvitalbase, info.NowVitalStar, maxBase, info.Initvitalstar, isShowStar);
        m_Com_AttributeStrength.SetData(info.Nowstrbase, info.Maxstrbase, info.NowStrStar, maxBase, info.Initstrstar, isShowStar);
        m_Com_AttributeAttack.SetData(info.Nowtghbase, info.Maxtghbase, info.NowTghStar, maxBase, info.Inittghstar, isShowStar);
        m_Com_AttributeSpeed.SetData(info.Nowquickbase, info.Maxquickbase, info.NowQuickStar, maxBase, info.Initquickstar, isShowStar);
        m_Com_AttributeMagic.SetData(info.Nowmagicbase, info.Maxmagicbase, info.NowMagicStar, maxBase, info.Initmagicstar, isShowStar);

        // When either the reform or the mutation level is positive, both entries are looked up
        // from PetManager, even if one level is 0. Each bar gets its matching reform and mutation
        // offsets.
        if (info.Reform > 0 || info.Mutation > 0)
        {
            MutationReform reformData = Manager<PetManager>.Instance.GetMutationReformData(info.Reform);
            MutationReform mutationData = Manager<PetManager>.Instance.GetMutationReformData(info.Mutation);
            m_Com_AttributePhysical.SetReform(reformData.vit, mutationData.vit);
            m_Com_AttributeStrength.SetReform(reformData.str, mutationData.str);
            m_Com_AttributeAttack.SetReform(reformData.tou, mutationData.tou);
            m_Com_AttributeSpeed.SetReform(reformData.qui, mutationData.qui);
            m_Com_AttributeMagic.SetReform(reformData.mag, mutationData.mag);
        }
        else
        {
            // Without reform or mutation, every bar's offsets are explicitly set to zero so values
            // from a previously shown pet do not remain.
            m_Com_AttributePhysical.SetReform(0, 0);
            m_Com_AttributeStrength.SetReform(0, 0);
            m_Com_AttributeAttack.SetReform(0, 0);
            m_Com_AttributeSpeed.SetReform(0, 0);
            m_Com_AttributeMagic.SetReform(0, 0);
        }

        // The reset rows are written only when the message carries reset data. Otherwise they keep
        // whatever the previous call displayed.
        Proto_PetResetBaseInfo resetBaseInfo = info.ResetBaseInfo;
        if (resetBaseInfo != null)
        {
            m_Com_Physical.SetData("体力档", resetBaseInfo.Vitalbase);
            m_Com_Strength.SetData("力量档", resetBaseInfo.Strbase);
            m_Com_Attack.SetData("强度档", resetBaseInfo.Tghbase);
            m_Com_attrsSpeed.SetData("速度档", resetBaseInfo.Quickbase);
            m_Com_Magic.SetData("魔力档", resetBaseInfo.Magicbase);
        }
    }
    #endregion
}
