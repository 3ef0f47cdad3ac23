/*
 * Fills a pet refinement result panel from pet data and lets the player lock or pick attributes on
 * it. InitGeneralObjects binds widgets by fixed collector index, then builds the five attribute
 * bars in slot order 0 to 4. The lock arrays, the SetLock switch and both click callbacks all use
 * that same slot order. SetData (refinement or reform page) or SetPolishingData must run before
 * PlayAnimation or any bar click, because they set m_Info, m_Uid and the polishing mode that
 * RefreshLock branches on. PlayAnimation starts bar animations that OnUpdate drives each frame
 * until a 0.25 second delay ends them and fires the caller's callback.
 */
using DG.Tweening;
using Framework;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_RefinementAfterBg : IUIGeneral
{
    /// <summary>
    /// Prefab path; GetResPath returns it unchanged.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refinementafterbg.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Show;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_LuckValue;
    public Com_RefinementNumIcon m_Com_RefinementNumIcon;
    public Image m_Img_Dang;
    public TextMeshProUGUI m_Txt_PetAttrStatus;
    public TextMeshProUGUI m_Txt_TotalGears;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public TextMeshProUGUI m_Txt_TotalCut;
    public Com_AttributeBar2 m_Com_AttributeBarPhysical;
    public Com_AttributeBar2 m_Com_AttributeBarStrength;
    public Com_AttributeBar2 m_Com_AttributeBarAttack;
    public Com_AttributeBar2 m_Com_AttributeBarSpeed;
    public Com_AttributeBar2 m_Com_AttributeBarMagic;
    public Image m_Img_Mutation;
    public TextMeshProUGUI m_Txt_MutationNum;
    public GameObject m_Obj_Hide;
    public TextMeshProUGUI m_Txt_Hide;
    private Proto_PetInfo m_Info;
    private string m_Uid;
    /// <summary>
    /// Per-slot lock flags for normal mode, index 0 to 4 in bar order. RefreshLock fills them,
    /// SetLock changes them per click, and PlayAnimation reads them to skip animating locked bars.
    /// </summary>
    private bool[] m_LockInfos;
    /// <summary>
    /// Per-slot flags for polishing mode. A flag is true where the new value does not exceed the
    /// value before polishing, which keeps that slot's blocking marker shown so it cannot be
    /// picked.
    /// </summary>
    private bool[] m_LockInfos2;
    private Action m_Callback;
    /// <summary>
    /// True only between PlayAnimation and OnComplete; it gates OnUpdate.
    /// </summary>
    private bool m_AniFlag;
    /// <summary>
    /// Bars in slot order: physical, strength, attack, speed, magic.
    /// </summary>
    private Com_AttributeBar2[] m_attrBute2;
    /// <summary>
    /// Chooses which lock buttons and markers RefreshLock drives; SetData sets it false and
    /// SetPolishingData sets it true.
    /// </summary>
    private bool m_isPolishing;
    /// <summary>
    /// One-based slot picked in polishing mode, or -1 for none. RefreshLock resets it to -1, and it
    /// stays 0 until RefreshLock first runs.
    /// </summary>
    public int m_selectAttr;
    /// <summary>
    /// Pet state before polishing. RefreshLock compares against it, so it must be set before
    /// RefreshLock runs in polishing mode.
    /// </summary>
    private Proto_PetInfo m_beforeInfo;
    private PetData m_petData;
    private void OnInit()
    {
        // Both arrays are sized 5 to match the five bars; their indexes must line up with
        // m_attrBute2.
        m_LockInfos = new bool[5];
        m_LockInfos2 = new bool[5];
        m_attrBute2 = new Com_AttributeBar2[5];
        m_attrBute2[0] = m_Com_AttributeBarPhysical;
        m_attrBute2[1] = m_Com_AttributeBarStrength;
        m_attrBute2[2] = m_Com_AttributeBarAttack;
        m_attrBute2[3] = m_Com_AttributeBarSpeed;
        m_attrBute2[4] = m_Com_AttributeBarMagic;
        // Each bar gets its slot index, so both click callbacks can address the lock arrays and
        // the SetLock switch by it.
        for (int i = 0; i < m_attrBute2.Length; i++)
        {
            m_attrBute2[i].InitAction(i, OnClickAttrBute2Callback1, OnClickAttrBute2Callback2);
        }
    }
    private void OnClear()
    {
        m_LockInfos = null;
        m_Info = null;
        m_LockInfos2 = null;
        m_Callback = null;
        m_AniFlag = false;
        // Releases each bar's widgets through the slot array before the array is dropped.
        foreach (var item in m_attrBute2)
        {
            item.ClearGeneralObjects();
        }
        m_attrBute2 = null;
        m_petData = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object has no ReferenceCollector, nothing is bound and OnInit does not run.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Widgets are read by position, so the order 0 to 18 must match the entries in the
        // prefab's collector; a mismatched type yields null from the as cast rather than an error.
        var items = collector.ReferenceMap;
        m_Obj_Show = items[0] as GameObject;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(items[1] as ExportUI);
        m_Txt_Name = items[2] as TextMeshProUGUI;
        m_Txt_LuckValue = items[3] as TextMeshProUGUI;
        m_Com_RefinementNumIcon = new Com_RefinementNumIcon();
        m_Com_RefinementNumIcon.InitGeneralObjects(items[4] as ExportUI);
        m_Img_Dang = items[5] as Image;
        m_Txt_PetAttrStatus = items[6] as TextMeshProUGUI;
        m_Txt_TotalGears = items[7] as TextMeshProUGUI;
        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects(items[8] as ExportUI);
        m_Txt_TotalCut = items[9] as TextMeshProUGUI;
        m_Com_AttributeBarPhysical = new Com_AttributeBar2();
        m_Com_AttributeBarPhysical.InitGeneralObjects(items[10] as ExportUI);
        m_Com_AttributeBarStrength = new Com_AttributeBar2();
        m_Com_AttributeBarStrength.InitGeneralObjects(items[11] as ExportUI);
        m_Com_AttributeBarAttack = new Com_AttributeBar2();
        m_Com_AttributeBarAttack.InitGeneralObjects(items[12] as ExportUI);
        m_Com_AttributeBarSpeed = new Com_AttributeBar2();
        m_Com_AttributeBarSpeed.InitGeneralObjects(items[13] as ExportUI);
        m_Com_AttributeBarMagic = new Com_AttributeBar2();
        m_Com_AttributeBarMagic.InitGeneralObjects(items[14] as ExportUI);
        m_Img_Mutation = items[15] as Image;
        m_Txt_MutationNum = items[16] as TextMeshProUGUI;
        m_Obj_Hide = items[17] as GameObject;
        m_Txt_Hide = items[18] as TextMeshProUGUI;
        // OnInit must come after the bar bindings because it copies the five bar references into
        // m_attrBute2.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear runs first because it walks m_attrBute2, whose bars are still bound at this
        // point.
        OnClear();
        collector = null;
        m_Obj_Show = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_LuckValue = null;
        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;
        m_Img_Dang = null;
        m_Txt_PetAttrStatus = null;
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
        m_Img_Mutation = null;
        m_Txt_MutationNum = null;
        m_Obj_Hide = null;
        m_Txt_Hide = null;
    }
    private void OnClickAttrBute2Callback1(int index)
    {
        // Lock click toggle. The selected marker is the shown lock state. The count uses
        // m_LockInfos as RefreshLock or SetLock last filled it, not the markers.
        if (!m_attrBute2[index].m_Obj_Select.activeSelf) // 没有锁 判断锁档
        {
            // Counts current locks. With UnlockNum 2 and two slots locked, 2 + 1 > 2, so a third
            // lock is refused with a tip naming the limit.
            int count = 0;
            for (int i = 0; i < m_LockInfos.Length; i++)
            {
                if (m_LockInfos[i])
                {
                    ++count;
                }
            }
            if (count + 1 > m_Info.ResetInfo.UnlockNum)
            {
                // An UnlockNum of zero gets its own message, since no lock is allowed at all.
                if (m_Info.ResetInfo.UnlockNum == 0)
                {
                    Manager<NotifyManager>.Instance.Tip("您当前尚不能锁档哟", false);
                    return;
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip($"您当前只能锁{m_Info.ResetInfo.UnlockNum}个档哟！", false);
                    return;
                }
            }
            // Unlocking needs no limit check. Locking sends the new flags to the server before the
            // marker turns on.
            SetLock(index, true);
            m_attrBute2[index].m_Obj_Select.SetActive(true);
        }
        else
        {
            SetLock(index, false);
            m_attrBute2[index].m_Obj_Select.SetActive(false);
        }
    }

    private void OnClickAttrBute2Callback2(int index)
    {
        // A shown polishing marker blocks the click. That covers slots flagged in m_LockInfos2,
        // and every other slot once one is picked.
        if (!m_attrBute2[index].m_Obj_PolishingImg.activeSelf)
        {
            // Clicking the picked slot again clears the pick and restores the markers from
            // m_LockInfos2, so the slots whose value rose become pickable again.
            if (m_attrBute2[index].m_Obj_PolishingGou.activeSelf)
            {
                for (int i = 0; i < m_LockInfos2.Length; i++)
                {
                    m_attrBute2[i].m_Obj_PolishingImg.SetActive(m_LockInfos2[i]);
                    m_attrBute2[i].m_Obj_PolishingGou.SetActive(false);
                }
                m_selectAttr = -1;
            }
            else
            {
                // Stored one-based, so slot 2 (attack) gives 3. Every other slot gets the marker,
                // leaving only the picked one clickable.
                m_selectAttr = index + 1;
                for (int i = 0; i < m_attrBute2.Length; i++)
                {
                    if (i == index)
                    {
                        m_attrBute2[i].m_Obj_PolishingImg.SetActive(false);
                        m_attrBute2[i].m_Obj_PolishingGou.SetActive(true);
                    }
                    else
                    {
                        m_attrBute2[i].m_Obj_PolishingImg.SetActive(true);
                        m_attrBute2[i].m_Obj_PolishingGou.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Index is the slot number from InitAction, 0 to 4; the switch maps it to the matching lock
    /// field on the pet's reset info.
    /// </summary>
    private void SetLock(int index, bool flg)
    {
        switch (index)
        {
            case 0: // 体力
                m_Info.ResetInfo.VitalLock = flg;
                break;
            case 1: // 力量
                m_Info.ResetInfo.StrLock = flg;
                break;
            case 2: // 防御
                m_Info.ResetInfo.TghLock = flg;
                break;
            case 3: // 敏捷
                m_Info.ResetInfo.QuickLock = flg;
                break;
            case 4: // 魔法
                m_Info.ResetInfo.MagicLock = flg;
                break;
        }
        m_LockInfos[index] = flg;
        // Sends all five lock flags with each change, not only the toggled slot. The five trailing
        // -2 arguments are the same on every lock call.
        Manager<PetManager>.Instance.SendResetFile(m_Uid, "宠物锁档",
                   m_Info.Index, m_Info.ResetInfo.VitalLock, m_Info.ResetInfo.StrLock,
                   m_Info.ResetInfo.TghLock, m_Info.ResetInfo.QuickLock, m_Info.ResetInfo.MagicLock,
                   -2, -2, -2, -2, -2);
    }
    /// <summary>
    /// isShow controls whether lock buttons and markers appear at all; the stored flags are
    /// computed either way.
    /// </summary>
    private void RefreshLock(bool isShow)
    {
        for (int i = 0; i < m_attrBute2.Length; i++)
        {
            // Polishing mode shows only the polishing lock button, normal mode only the regular
            // one.
            if (m_isPolishing)
            {
                m_attrBute2[i].m_Btn_Lock.gameObject.SetActive(false);
                m_attrBute2[i].m_Btn_LockPolishing.gameObject.SetActive(isShow);
            }
            else
            {
                m_attrBute2[i].m_Btn_Lock.gameObject.SetActive(isShow);
                m_attrBute2[i].m_Btn_LockPolishing.gameObject.SetActive(false);
            }
        }
        if (m_isPolishing)
        {
            // A slot is flagged when its value before is at least its new value. With before 30
            // and new 32, the flag is false and the slot can be picked.
            m_LockInfos2[0] = m_beforeInfo.Nowvitalbase >= m_Info.Nowvitalbase;
            m_LockInfos2[1] = m_beforeInfo.Nowstrbase >= m_Info.Nowstrbase;
            m_LockInfos2[2] = m_beforeInfo.Nowtghbase >= m_Info.Nowtghbase;
            m_LockInfos2[3] = m_beforeInfo.Nowquickbase >= m_Info.Nowquickbase;
            m_LockInfos2[4] = m_beforeInfo.Nowmagicbase >= m_Info.Nowmagicbase;

            for (int i = 0; i < m_LockInfos2.Length; i++)
            {
                m_attrBute2[i].m_Obj_PolishingImg.SetActive(m_LockInfos2[i] && isShow);
                m_attrBute2[i].m_Obj_PolishingGou.SetActive(false);
            }
        }
        else
        {
            // m_LockInfos is copied from the server flags here, and SetLock updates it per click.
            m_LockInfos[0] = m_Info.ResetInfo.VitalLock;
            m_LockInfos[1] = m_Info.ResetInfo.StrLock;
            m_LockInfos[2] = m_Info.ResetInfo.TghLock;
            m_LockInfos[3] = m_Info.ResetInfo.QuickLock;
            m_LockInfos[4] = m_Info.ResetInfo.MagicLock;
            for (int i = 0; i < m_LockInfos.Length; i++)
            {
                m_attrBute2[i].m_Obj_Select.SetActive(m_LockInfos[i] && isShow);
            }
        }
        // Any refresh drops the polishing pick.
        m_selectAttr = -1;
    }
    /// <summary>
    /// Needs m_Info from SetData or SetPolishingData, with non-null reset info, because the bars
    /// and RefreshLock read its reset values.
    /// </summary>
    public void PlayAnimation(Action _callback, bool isShow)
    {
        m_Callback = _callback;
        m_Obj_Hide.SetActive(false);
        m_Obj_Show.SetActive(true);
        // Runs before the bar loop below, which reads m_LockInfos as RefreshLock leaves it.
        RefreshLock(isShow);
        m_Com_PetHead.SetData(m_Info);
        m_Txt_Name.text = m_Info.Name;

        //判断压进属性
        int now = Manager<PetManager>.Instance.GetPetNowBaseValue(m_Info);
        int total = Manager<PetManager>.Instance.GetPetTotalBaseValue(m_Info);
        // Tier comes from now minus total: 0 or more is gold full status, -1 to -5 purple, -6 to
        // -10 blue, below -10 grey. With now 92 and total 100, num is -8 and the blue tier shows
        // "-8档".
        int num = now - total;
        if (num >= 0)
        {
            m_Txt_PetAttrStatus.text = "<color=#eba600>满档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize(true);
        }
        else if (num >= -5 && num < 0)
        {
            m_Txt_PetAttrStatus.text = $"<color=#ff59ee>{now - total}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize(true);
        }
        else if (num >= -10 && num < -5)
        {
            m_Txt_PetAttrStatus.text = $"<color=#27b0ff>{now - total}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize(true);
        }
        else if (num < -10)
        {
            m_Txt_PetAttrStatus.text = $"<color=#939393>{now - total}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize(true);
        }
        // Locked slots keep their value and skip the animation; only unlocked bars animate toward
        // the reset value.
        if (!m_LockInfos[0])
        {
            m_Com_AttributeBarPhysical.SetPlay(m_Info.ResetInfo.Vitalbase, m_Info.Maxvitalbase);
        }
        if (!m_LockInfos[1])
        {
            m_Com_AttributeBarStrength.SetPlay(m_Info.ResetInfo.Strbase, m_Info.Maxstrbase);
        }
        if (!m_LockInfos[2])
        {
            m_Com_AttributeBarAttack.SetPlay(m_Info.ResetInfo.Tghbase, m_Info.Maxtghbase);
        }
        if (!m_LockInfos[3])
        {
            m_Com_AttributeBarSpeed.SetPlay(m_Info.ResetInfo.Quickbase, m_Info.Maxquickbase);
        }
        if (!m_LockInfos[4])
        {
            m_Com_AttributeBarMagic.SetPlay(m_Info.ResetInfo.Magicbase, m_Info.Maxmagicbase);
        }
        // After 0.25 seconds OnComplete fires the callback and clears m_AniFlag, which stops
        // OnUpdate feeding the bars.
        CommonUtils.DelaySecondDoAction(0.25f, () =>
        {
            OnComplete();
        });
        // Enables OnUpdate to drive the bar animations until OnComplete clears the flag.
        m_AniFlag = true;
    }
    private void OnComplete()
    {
        // The callback is cleared after invoking so a later OnComplete does not repeat it.
        m_Callback?.Invoke();
        m_Callback = null;
        m_AniFlag = false;
    }
    /// <summary>
    /// Enters normal (non-polishing) mode; page chooses between showing reset results or
    /// reform-back results.
    /// </summary>
    public void SetData(string uid, PetData info, RefinementPageTab page)
    {
        m_Uid = uid;
        m_Info = info.data;
        m_petData = info;
        this.m_isPolishing = false;
        switch(page)
        {
            case RefinementPageTab.Refinement:
                m_Txt_Hide.text = "暂未开始洗练哦";
                // Without reset info, or with UseFlag false, only the placeholder shows and the
                // method returns before any other widget is filled.
                if (m_Info.ResetInfo == null || !m_Info.ResetInfo.UseFlag)
                {
                    m_Obj_Hide.SetActive(true);
                    m_Obj_Show.SetActive(false);
                    return;
                }
                m_Obj_Hide.SetActive(false);
                m_Obj_Show.SetActive(true);
                RefreshLock(true);
                break;
            case RefinementPageTab.Reform:
                m_Txt_Hide.text = "暂未开始改造哦";
                // The reform page keeps filling the widgets even when hidden; RefreshLock(false)
                // hides the lock buttons and markers.
                if (m_Info.ReformBack > 0)
                {
                    m_Obj_Hide.SetActive(false);
                    m_Obj_Show.SetActive(true);
                }
                else
                {
                    m_Obj_Hide.SetActive(true);
                    m_Obj_Show.SetActive(false);
                }
                RefreshLock(false);
                break;
        }
        
        m_Com_PetHead.SetData(m_Info);

        m_Txt_Name.text = m_Info.Name;

        m_Com_RefinementNumIcon.SetData(m_Info);

        m_Img_Mutation.gameObject.SetActive(info.data.Mutation > 0);
        // Shows the sum of the five per-attribute mutation values.
        m_Txt_MutationNum.text = $"{info.MutationVit + info.MutationStr + info.MutationTou + info.MutationQui + info.MutationMag}";

        switch (page)
        {
            case RefinementPageTab.Refinement:
                // The third argument compares reset value to current: 0 equal, 2 higher, 1 lower,
                // so reset 30 over current 28 gives 2. The fourth is stars gained since the
                // initial star count.
                m_Com_AttributeBarPhysical.SetData(m_Info.ResetInfo.Vitalbase, m_Info.Maxvitalbase, m_Info.ResetInfo.Vitalbase == m_Info.Nowvitalbase ? 0 : m_Info.ResetInfo.Vitalbase > m_Info.Nowvitalbase ? 2 : 1, m_Info.NowVitalStar - m_Info.Initvitalstar);
                m_Com_AttributeBarStrength.SetData(m_Info.ResetInfo.Strbase, m_Info.Maxstrbase, m_Info.ResetInfo.Strbase == m_Info.Nowstrbase ? 0 : m_Info.ResetInfo.Strbase > m_Info.Nowstrbase ? 2 : 1, m_Info.NowStrStar - m_Info.Initstrstar);
                m_Com_AttributeBarAttack.SetData(m_Info.ResetInfo.Tghbase, m_Info.Maxtghbase, m_Info.ResetInfo.Tghbase == m_Info.Nowtghbase ? 0 : m_Info.ResetInfo.Tghbase > m_Info.Nowtghbase ? 2 : 1, m_Info.NowTghStar - m_Info.Inittghstar);
                m_Com_AttributeBarSpeed.SetData(m_Info.ResetInfo.Quickbase, m_Info.Maxquickbase, m_Info.ResetInfo.Quickbase == m_Info.Nowquickbase ? 0 : m_Info.ResetInfo.Quickbase > m_Info.Nowquickbase ? 2 : 1, m_Info.NowQuickStar - m_Info.Initquickstar);
                m_Com_AttributeBarMagic.SetData(m_Info.ResetInfo.Magicbase, m_Info.Maxmagicbase, m_Info.ResetInfo.Magicbase == m_Info.Nowmagicbase ? 0 : m_Info.ResetInfo.Magicbase > m_Info.Nowmagicbase ? 2 : 1, m_Info.NowMagicStar - m_Info.Initmagicstar);

                if (info.data.Reform > 0 || info.data.Mutation > 0)
                {
                    m_Com_AttributeBarPhysical.SetReform(info.ReformVit, info.MutationVit);
                    m_Com_AttributeBarStrength.SetReform(info.ReformStr, info.MutationStr);
                    m_Com_AttributeBarAttack.SetReform(info.ReformTou, info.MutationTou);
                    m_Com_AttributeBarSpeed.SetReform(info.ReformQui, info.MutationQui);
                    m_Com_AttributeBarMagic.SetReform(info.ReformMag, info.MutationMag);
                }
                // Now is the five reset bases plus net stars gained (current star sum minus
                // initial star sum). Bases summing to 90 with 3 net stars give 93.
                int now = m_Info.ResetInfo.Vitalbase + m_Info.ResetInfo.Strbase + m_Info.ResetInfo.Tghbase + m_Info.ResetInfo.Quickbase + 
                    m_Info.ResetInfo.Magicbase + (m_Info.NowVitalStar + m_Info.NowStrStar + m_Info.NowTghStar + m_Info.NowQuickStar + m_Info.NowMagicStar - (
                        m_Info.Initvitalstar + m_Info.Initstrstar + m_Info.Inittghstar + m_Info.Initquickstar + m_Info.Initmagicstar));
                int total = Manager<PetManager>.Instance.GetPetTotalBaseValue(m_Info);
                RefreshRefinement(info, now, total);
                break;
            case RefinementPageTab.Reform:
                // Each bar shows the current value with current reform and mutation bonuses
                // swapped for the back ones. Base 40, reform 3, mutation 1, reform back 5 and
                // mutation back 0 give 40 + 5 + 0 - 3 - 1 = 41. Max shifts by the same amount, and
                // state and stars are 0.
                m_Com_AttributeBarPhysical.SetData(m_Info.Nowvitalbase + info.ReformBackVit + info.MutationVitBack - info.ReformVit - info.MutationVit,
                               m_Info.Maxvitalbase + info.ReformBackVit + info.MutationVitBack - info.ReformVit - info.MutationVit, 0, 0);
                m_Com_AttributeBarStrength.SetData(m_Info.Nowstrbase + info.ReformBackStr + info.MutationStrBack - info.ReformStr - info.MutationStr,
                               m_Info.Maxstrbase + info.ReformBackStr + info.MutationStrBack - info.ReformStr - info.MutationStr, 0, 0);
                m_Com_AttributeBarAttack.SetData(m_Info.Nowtghbase + info.ReformBackTou + info.MutationTouBack - info.ReformTou - info.MutationTou,
                               m_Info.Maxtghbase + info.ReformBackTou + info.MutationTouBack - info.ReformTou - info.MutationTou, 0, 0);
                m_Com_AttributeBarSpeed.SetData(m_Info.Nowquickbase + info.ReformBackQui + info.MutationQuiBack - info.ReformQui - info.MutationQui,
                               m_Info.Maxquickbase + info.ReformBackQui + info.MutationQuiBack - info.ReformQui - info.MutationQui, 0, 0);
                m_Com_AttributeBarMagic.SetData(m_Info.Nowmagicbase + info.ReformBackMag + info.MutationMagBack - info.ReformMag - info.MutationMag,
                              m_Info.Maxmagicbase + info.ReformBackMag + info.MutationMagBack - info.ReformMag - info.MutationMag, 0, 0);

                if (info.data.ReformBack > 0 || info.data.MutationBack > 0)
                {
                    m_Com_AttributeBarPhysical.SetReform(info.ReformBackVit, info.MutationVitBack);
                    m_Com_AttributeBarStrength.SetReform(info.ReformBackStr, info.MutationStrBack);
                    m_Com_AttributeBarAttack.SetReform(info.ReformBackTou, info.MutationTouBack);
                    m_Com_AttributeBarSpeed.SetReform(info.ReformBackQui, info.MutationQuiBack);
                    m_Com_AttributeBarMagic.SetReform(info.ReformBackMag, info.MutationMagBack);
                } 
                int t = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
                int n = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
                // Net change in mutation when back values replace current ones. It is added to
                // both now and total, so their difference stays what PetManager gives.
                int computer = info.MutationVitBack + info.MutationStrBack + info.MutationTouBack + info.MutationQuiBack
                    + info.MutationMagBack - info.MutationVit - info.MutationStr - info.MutationTou - info.MutationQui - info.MutationMag;
                RefreshRefinement(info, n + computer, t + computer);
                break;
        }
    }
    /// <summary>
    /// Shared by both SetData pages; now and total arrive already adjusted by the caller.
    /// </summary>
    private void RefreshRefinement(PetData info, int now, int total)
    {
        m_Txt_TotalGears.text = $"{now}/{total}";
        // Cut text shows total minus now, so 93 of 100 gives "(减7档)".
        m_Txt_TotalCut.text = ((now != total) ? $"(减{total - now}档)" : $"(满档)");
        // PetAttrStatus gets the signed difference plus the pet's rarity.
        m_Com_PetAttrStatus.SetData(now - total, info.data.Rare);
        // Uses the same tiers as PlayAnimation; value equals now - total, so -7 falls in the blue
        // -6 to -10 tier.
        int value = (now != total) ? now - total : 0;
        if (value >= 0)
        {
            m_Txt_PetAttrStatus.text = "<color=#eba600>满档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize(true);
        }
        else if (value >= -5 && value < 0)
        {
            m_Txt_PetAttrStatus.text = $"<color=#ff59ee>{value}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize(true);
        }
        else if (value >= -10 && value < -5)
        {
            m_Txt_PetAttrStatus.text = $"<color=#27b0ff>{value}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize(true);
        }
        else if (value < -10)
        {
            m_Txt_PetAttrStatus.text = $"<color=#939393>{value}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize(true);
        }
    }
    /// <summary>
    /// Enters polishing mode: info is the pet after polishing and beforeInfo the state compared
    /// against. m_petData keeps whatever SetData last set.
    /// </summary>
    public void SetPolishingData(string uid, Proto_PetInfo info, Proto_PetInfo beforeInfo)
    {
        this.m_Uid = uid;
        m_Info = info;
        // Must be set before RefreshLock below, which reads it in polishing mode.
        m_beforeInfo = beforeInfo;
        m_isPolishing = true; // 宠洗为true
        RefreshLock(true);
        m_Com_PetHead.SetData(info);

        m_Txt_Name.text = info.Name;

        m_Com_RefinementNumIcon.SetData(info);

        //判断压进属性
        int now = Manager<PetManager>.Instance.GetPetNowBaseValue(info);
        int total = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);
        m_Txt_TotalGears.text = $"{now}/{total}";
        m_Txt_TotalCut.text = ((now != total) ? $"(减{total - now}档)" : $"(满档)");
        // Bars show the current base and max, with the state chosen from how the reset value
        // compares to current, as on the refinement page; info.ResetInfo must be non-null.
        m_Com_AttributeBarPhysical.SetData(info.Nowvitalbase, info.Maxvitalbase, info.ResetInfo.Vitalbase == info.Nowvitalbase ? 0 : info.ResetInfo.Vitalbase > info.Nowvitalbase ? 2 : 1, info.NowVitalStar - info.Initvitalstar);
        m_Com_AttributeBarStrength.SetData(info.Nowstrbase, info.Maxstrbase, info.ResetInfo.Strbase == info.Nowstrbase ? 0 : info.ResetInfo.Strbase > info.Nowstrbase ? 2 : 1, info.NowStrStar - info.Initstrstar);
        m_Com_AttributeBarAttack.SetData(info.Nowtghbase, info.Maxtghbase, info.ResetInfo.Tghbase == info.Nowtghbase ? 0 : info.ResetInfo.Tghbase > info.Nowtghbase ? 2 : 1, info.NowTghStar - info.Inittghstar);
        m_Com_AttributeBarSpeed.SetData(info.Nowquickbase, info.Maxquickbase, info.ResetInfo.Quickbase == info.Nowquickbase ? 0 : info.ResetInfo.Quickbase > info.Nowquickbase ? 2 : 1, info.NowQuickStar - info.Initquickstar);
        m_Com_AttributeBarMagic.SetData(info.Nowmagicbase, info.Maxmagicbase, info.ResetInfo.Magicbase == info.Nowmagicbase ? 0 : info.ResetInfo.Magicbase > info.Nowmagicbase ? 2 : 1, info.NowMagicStar - info.Initmagicstar);

        // Same four tiers as RefreshRefinement, using the PetManager now and total.
        int num = now != total ? now - total : 0;
        if (num >= 0)
        {
            m_Txt_PetAttrStatus.text = "<color=#eba600>满档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_jin.png").SetNativeSize(true);
        }
        else if (num >= -5 && num < 0)
        {
            m_Txt_PetAttrStatus.text = $"<color=#ff59ee>{num}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_zi.png").SetNativeSize(true);
        }
        else if (num >= -10 && num < -5)
        {
            m_Txt_PetAttrStatus.text = $"<color=#27b0ff>{num}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_lan.png").SetNativeSize(true);
        }
        else if (num < -10)
        {
            m_Txt_PetAttrStatus.text = $"<color=#939393>{num}档</color>";
            m_Img_Dang.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/PetResource/dw_hui.png").SetNativeSize(true);
        }
    }
    /// <summary>
    /// The owner calls this each frame; bars only advance while the animation started by
    /// PlayAnimation is running.
    /// </summary>
    public void OnUpdate()
    {
        if (m_AniFlag)
        {
            m_Com_AttributeBarPhysical.OnUpdate();
            m_Com_AttributeBarStrength.OnUpdate();
            m_Com_AttributeBarAttack.OnUpdate();
            m_Com_AttributeBarSpeed.OnUpdate();
            m_Com_AttributeBarMagic.OnUpdate();
        }
    }
}
