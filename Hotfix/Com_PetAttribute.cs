/*
 * Fills the pet detail attribute panel: level, experience, HP and MP bars, base stats, an advanced
 * page of modifiers and resistances, and a merge button. InitGeneralObjects binds 34 references by
 * fixed ReferenceMap position and builds the nested bar and status components. OnInit then hooks
 * both tab toggles to RefreshUi, which switches between the base and advanced pages. SetData
 * writes every field from a PetData. SetMutationData jumps to the advanced tab and plays a
 * count-up on four modifier texts before showing the final values. The four tweens are stored in
 * fields so a later call can pause them and OnClear can kill them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Object = UnityEngine.Object;
using TMPro;
using DG.Tweening;
using cfg;
using Proto;

public class Com_PetAttribute : IUIGeneral
{
    #region ExportUI

    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattribute.prefab";
    public ReferenceCollector collector;
    public Com_GreenBatEpx m_Com_GreenBatEpx;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;
    public CustomButton m_Btn_UseExpItem;
    public TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Base;
    public GameObject m_Obj_BaseInfo;
    public TextMeshProUGUI m_Txt_Hp;
    public TextMeshProUGUI m_Txt_Mp;
    public TextMeshProUGUI m_Txt_AttackPower;
    public TextMeshProUGUI m_Txt_Vital;
    public TextMeshProUGUI m_Txt_DefencPower;
    public TextMeshProUGUI m_Txt_Atk;
    public TextMeshProUGUI m_Txt_Agility;
    public TextMeshProUGUI m_Txt_Def;
    public TextMeshProUGUI m_Txt_MagicPower;
    public TextMeshProUGUI m_Txt_Quick;
    public TextMeshProUGUI m_Txt_Recovety;
    public TextMeshProUGUI m_Txt_Magic;
    public GameObject m_Obj_Advanced;
    public TextMeshProUGUI m_Txt_Critical;
    public TextMeshProUGUI m_Txt_Counter;
    public TextMeshProUGUI m_Txt_HitRate;
    public TextMeshProUGUI m_Txt_Avoid;
    public TextMeshProUGUI m_Txt_Poison;
    public TextMeshProUGUI m_Txt_Sleep;
    public TextMeshProUGUI m_Txt_Stone;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Confusion;
    public TextMeshProUGUI m_Txt_Amnesia;
    public CustomToggle m_Tog_Select1;
    public CustomToggle m_Tog_Select2;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public CustomButton m_Btn_OpenMrege;

    private void OnInit()
    {
        // Both toggles share RefreshUi, so switching either tab re-evaluates which page is
        // visible.
        m_Tog_Select1.onValueChanged.AddListener(ison =>
        {
            RefreshUi();
        });
        m_Tog_Select2.onValueChanged.AddListener(ison =>
        {
            RefreshUi();
        });

        // Sets the base tab as the starting selection.
        m_Tog_Select1.IsOn = true;
    }

    private void OnClear()
    {
        // Kills any count-up tweens still alive, so their callbacks cannot write to texts after
        // the references are cleared.
        if (tweener1 != null)
        {
            tweener1.Kill();
            tweener1 = null;
        }
        if (tweener2 != null)
        {
            tweener2.Kill();
            tweener2 = null;
        }
        if (tweener3 != null)
        {
            tweener3.Kill();
            tweener3 = null;
        }
        if (tweener4 != null)
        {
            tweener4.Kill();
            tweener4 = null;
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Only a GameObject that carries a ReferenceCollector is bound. Otherwise nothing happens
        // and all fields stay null.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots 0–33 are read by fixed position. Inserting or reordering references in the prefab
        // shifts every later field.
        var Object_Array = collector.ReferenceMap;
        this.m_Com_GreenBatEpx = new Com_GreenBatEpx();
        this.m_Com_GreenBatEpx.InitGeneralObjects(Object_Array[0] as ExportUI);
        this.m_Com_RedBat = new Com_RedBat();
        this.m_Com_RedBat.InitGeneralObjects(Object_Array[1] as ExportUI);
        this.m_Com_BlueBat = new Com_BlueBat();
        this.m_Com_BlueBat.InitGeneralObjects(Object_Array[2] as ExportUI);
        this.m_Btn_UseExpItem = Object_Array[3] as CustomButton;
        this.m_Txt_Level = Object_Array[4] as TextMeshProUGUI;
        this.m_Obj_Base = Object_Array[5] as GameObject;
        this.m_Obj_BaseInfo = Object_Array[6] as GameObject;
        this.m_Txt_Hp = Object_Array[7] as TextMeshProUGUI;
        this.m_Txt_Mp = Object_Array[8] as TextMeshProUGUI;
        this.m_Txt_AttackPower = Object_Array[9] as TextMeshProUGUI;
        this.m_Txt_Vital = Object_Array[10] as TextMeshProUGUI;
        this.m_Txt_DefencPower = Object_Array[11] as TextMeshProUGUI;
        this.m_Txt_Atk = Object_Array[12] as TextMeshProUGUI;
        this.m_Txt_Agility = Object_Array[13] as TextMeshProUGUI;
        this.m_Txt_Def = Object_Array[14] as TextMeshProUGUI;
        this.m_Txt_MagicPower = Object_Array[15] as TextMeshProUGUI;
        this.m_Txt_Quick = Object_Array[16] as TextMeshProUGUI;
        this.m_Txt_Recovety = Object_Array[17] as TextMeshProUGUI;
        this.m_Txt_Magic = Object_Array[18] as TextMeshProUGUI;
        this.m_Obj_Advanced = Object_Array[19] as GameObject;
        this.m_Txt_Critical = Object_Array[20] as TextMeshProUGUI;
        this.m_Txt_Counter = Object_Array[21] as TextMeshProUGUI;
        this.m_Txt_HitRate = Object_Array[22] as TextMeshProUGUI;
        this.m_Txt_Avoid = Object_Array[23] as TextMeshProUGUI;
        this.m_Txt_Poison = Object_Array[24] as TextMeshProUGUI;
        this.m_Txt_Sleep = Object_Array[25] as TextMeshProUGUI;
        this.m_Txt_Stone = Object_Array[26] as TextMeshProUGUI;
        this.m_Txt_Drunk = Object_Array[27] as TextMeshProUGUI;
        this.m_Txt_Confusion = Object_Array[28] as TextMeshProUGUI;
        this.m_Txt_Amnesia = Object_Array[29] as TextMeshProUGUI;
        this.m_Tog_Select1 = Object_Array[30] as CustomToggle;
        this.m_Tog_Select2 = Object_Array[31] as CustomToggle;
        this.m_Com_PetAttrStatus = new Com_PetAttrStatus();
        this.m_Com_PetAttrStatus.InitGeneralObjects(Object_Array[32] as ExportUI);
        this.m_Btn_OpenMrege = Object_Array[33] as CustomButton;
        // Runs after the toggles are bound, because OnInit subscribes to them.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs before the fields are nulled, while the tweens can still be stopped.
        OnClear();
        collector = null;
        m_Com_GreenBatEpx.ClearGeneralObjects();
        m_Com_GreenBatEpx = null;
        m_Com_RedBat.ClearGeneralObjects();
        m_Com_RedBat = null;
        m_Com_BlueBat.ClearGeneralObjects();
        m_Com_BlueBat = null;
        this.m_Btn_UseExpItem = null;
        this.m_Txt_Level = null;
        this.m_Obj_Base = null;
        this.m_Obj_BaseInfo = null;
        this.m_Txt_Hp = null;
        this.m_Txt_Mp = null;
        this.m_Txt_AttackPower = null;
        this.m_Txt_Vital = null;
        this.m_Txt_DefencPower = null;
        this.m_Txt_Atk = null;
        this.m_Txt_Agility = null;
        this.m_Txt_Def = null;
        this.m_Txt_MagicPower = null;
        this.m_Txt_Quick = null;
        this.m_Txt_Recovety = null;
        this.m_Txt_Magic = null;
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
        this.m_Tog_Select1 = null;
        this.m_Tog_Select2 = null;
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;
        this.m_Btn_OpenMrege = null;
    }
    #endregion

    #region Function

    void RefreshUi()
    {
        // The first toggle takes precedence. If neither toggle is on, both pages keep their
        // current visibility.
        if (m_Tog_Select1.isOn)
        {
            m_Obj_BaseInfo.SetActive(true);
            m_Obj_Advanced.SetActive(false);
        }
        else if (m_Tog_Select2.isOn)
        {
            m_Obj_BaseInfo.SetActive(false);
            m_Obj_Advanced.SetActive(true);
        }
    }

    public void SetData(PetData info)
    {
        m_Txt_Level.text = string.Format("LV.{0}", info.data.Level);

        // Looks up the current level's experience entry. When the level has no entry, the
        // experience bar is left untouched.
        cfg.Player.ExpConfig expConfig = Manager<ConfigManager>.Instance.GetTbExpConfig().GetOrDefault(info.data.Level);
        if (expConfig != null)
        {
            // Both values are made relative to the level's starting experience, and a MaxExp of -1
            // passes through unchanged. For example, Exp 1500, level base 1000 and MaxExp 2000
            // give 500 of 1000.
            long maxExp = info.data.MaxExp != -1 ? info.data.MaxExp - expConfig.Exp : -1;
            m_Com_GreenBatEpx.SetData(info.data.Exp - expConfig.Exp, maxExp);
        }

        m_Com_RedBat.SetData(info.data.Hp, info.data.MaxHp, info.data.ValRandVital);
        m_Com_BlueBat.SetData(info.data.Mp, info.data.MaxMp);
        // Atk, Def, Quick, Vital and Magic are displayed as the stored value divided by 100.
        // Recovery and the advanced values are shown as stored.
        m_Txt_Atk.text = (info.data.Atk / 100).ToString();
        m_Txt_AttackPower.text = SetAttrValue(info.data.AttackPower, info.data.ValRandAttack);
        m_Txt_Def.text = (info.data.Def / 100).ToString();
        m_Txt_DefencPower.text = SetAttrValue(info.data.DefencePower, info.data.ValRandDefense);
        m_Txt_Quick.text = (info.data.Quick / 100).ToString();
        m_Txt_Agility.text = SetAttrValue(info.data.Agility, info.data.ValRandAgile);
        m_Txt_Vital.text = (info.data.Vital / 100).ToString();
        m_Txt_Recovety.text = info.data.Recovery.ToString();
        m_Txt_Magic.text = (info.data.Magic / 100).ToString();
        m_Txt_MagicPower.text = SetAttrValue(info.data.MagicPower, info.data.ValRandSprit);
        m_Txt_Critical.text = info.data.ModCritical.ToString();
        m_Txt_Counter.text = info.data.ModCounter.ToString();
        m_Txt_HitRate.text = info.data.ModHitRate.ToString();
        m_Txt_Avoid.text = info.data.ModAvoid.ToString();
        m_Txt_Poison.text = info.data.Poison.ToString();
        m_Txt_Sleep.text = info.data.Sleep.ToString();
        m_Txt_Stone.text = info.data.Stone.ToString();
        m_Txt_Drunk.text = info.data.Drunk.ToString();
        m_Txt_Confusion.text = info.data.Confusion.ToString();
        m_Txt_Amnesia.text = info.data.Amnesia.ToString();

        // The merge button is shown only when the pet's Id is a key in the merge config table.
        if (Manager<ConfigManager>.Instance.GetTbPetMergeMabyConfig().DataMap.ContainsKey(info.data.Id))
        {
            m_Btn_OpenMrege.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_OpenMrege.gameObject.SetActive(false);
        }

        // Reapplies the tab state so the correct page is visible after the data refresh.
        RefreshUi();
    }

    /// <summary>
    /// Appends the random bonus only when it is positive. (50, 3) gives "50(+3)"; (50, 0) or a
    /// negative bonus gives "50".
    /// </summary>
    private string SetAttrValue(int value, int addvalue)
    {
        string str;
        if (addvalue > 0)
        {
            str = string.Format("{0}(+{1})", value, addvalue);
        }
        else
        {
            str = string.Format("{0}", value);
        }
        return str;
    }

    /// <summary>
    /// The four count-up tweens of SetMutationData, one each for the critical, counter, hit-rate
    /// and avoid texts.
    /// </summary>
    private Tweener tweener1;
    private Tweener tweener2;
    private Tweener tweener3;
    private Tweener tweener4;
    public void SetMutationData(Proto_SC_PetMutation info)
    {
        // Earlier tweens are only paused, not killed. Their fields are then overwritten, so their
        // completion callbacks do not run.
        if (tweener1 != null)
        {
            tweener1.Pause();
        }
        if (tweener2 != null)
        {
            tweener2.Pause();
        }
        if (tweener3 != null)
        {
            tweener3.Pause();
        }
        if (tweener4 != null)
        {
            tweener4.Pause();
        }

        // Selects the advanced tab, where the four animated texts are shown.
        m_Tog_Select2.IsOn = true;
        m_Txt_Critical.text = "0";
        // Counts the displayed integer from 0 to 10 over 2 seconds with an OutQuad ease. On
        // completion the text is replaced by the real value from the mutation message, so the 0–10
        // count is only a visual effect. The next three lines do the same for counter, hit rate
        // and avoid.
        tweener1 = DOTween.To(() => { return 0; }, x => { m_Txt_Critical.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() => { m_Txt_Critical.text = info.Critical.ToString(); });
        m_Txt_Counter.text = "0";
        tweener2 = DOTween.To(() => { return 0; }, x => { m_Txt_Counter.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() => { m_Txt_Counter.text = info.Counter.ToString(); });
        m_Txt_HitRate.text = "0";
        tweener3 = DOTween.To(() => { return 0; }, x => { m_Txt_HitRate.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() => { m_Txt_HitRate.text = info.Hitrate.ToString(); });
        m_Txt_Avoid.text = "0";
        tweener4 = DOTween.To(() => { return 0; }, x => { m_Txt_Avoid.text = x.ToString(); }, 10, 2).SetEase(Ease.OutQuad).OnComplete(() => { m_Txt_Avoid.text = info.Avoid.ToString(); });
    }
    #endregion
}
