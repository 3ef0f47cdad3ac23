/*
 * Fills one label-and-value stat row. The label is written as given. The value comes from a player
 * looked up by uid, from a pet record, or from a number passed in, with an optional percent sign.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using Moli;
using TMPro;
/// <summary>
/// 属性
/// 代码生成
/// </summary>
public class Com_attrs : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_attrs.prefab";
    public ReferenceCollector collector;
	public TMPro.TextMeshProUGUI m_Txt_text;
	public TMPro.TextMeshProUGUI m_Txt_num;
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Position 0 is the label text and position 1 the value text.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        {
            var obj = (objs[0] as TMPro.TextMeshProUGUI);
            m_Txt_text = obj;
        }
        {
            var obj = (objs[1] as TMPro.TextMeshProUGUI);
            m_Txt_num = obj;
        }
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_text = null;
        m_Txt_num = null;
    }

    public void SetData(string attname, string uid)
    {
        m_Txt_text.text = attname;
       // The player is fetched by uid on every call.
       PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        // The value is picked by matching the label exactly; a label with no case leaves the value
        // text unchanged.
        switch (attname)
        {
            case "攻击":
                m_Txt_num.text = player.AttackPower.ToString();
                break;
            case "防御":
                m_Txt_num.text = player.DefencePower.ToString();
                break;
            case "敏捷":
                m_Txt_num.text = player.Agility.ToString();
                break;
            case "回复":
                m_Txt_num.text = player.Recovery.ToString();
                break;
            case "精神":
                m_Txt_num.text = player.MagicPower.ToString();
                break;
            case "魔攻":
                m_Txt_num.text = player.magicStr.ToString();
                break;
            case "生命":
                m_Txt_num.text = player.maxHp.ToString();
                break;
            case "魔量":
                m_Txt_num.text = player.maxMp.ToString();
                break;
            case "必杀":
                m_Txt_num.text = player.ModCritical.ToString();
                break;
            case "反击":
                m_Txt_num.text = player.ModCounter.ToString();
                break;
            case "命中":
                m_Txt_num.text = player.ModHitRate.ToString();
                break;
            case "闪躲":
                m_Txt_num.text = player.ModAvoid.ToString();
                break;
            case "中毒":
                m_Txt_num.text = player.Poison.ToString();
                break;
            case "昏睡":
                m_Txt_num.text = player.Sleep.ToString();
                break;
            case "石化":
                m_Txt_num.text = player.Stone.ToString();
                break;
            case "醉酒":
                m_Txt_num.text = player.Drunk.ToString();
                break;
            case "混乱":
                m_Txt_num.text = player.Confusion.ToString();
                break;
            case "遗忘":
                m_Txt_num.text = player.Amnesia.ToString();
                break;
            
        }
    }

    /// <summary>
    /// As SetData(attname, uid), the stat of a pet (ChildPetEquipPanel).
    /// </summary>
    public void SetData(string attname, Proto_PetInfo pet)
    {
        m_Txt_text.text = attname;
        // Unlike the player overload there is no 魔攻 arm, so that label, like any other unmatched
        // one, yields null and keeps the old value.
        int? num = attname switch
        {
            "攻击" => pet.AttackPower, "防御" => pet.DefencePower, "敏捷" => pet.Agility, "回复" => pet.Recovery,
            "精神" => pet.MagicPower, "生命" => pet.MaxHp, "魔量" => pet.MaxMp, "必杀" => pet.ModCritical,
            "反击" => pet.ModCounter, "命中" => pet.ModHitRate, "闪躲" => pet.ModAvoid, "中毒" => pet.Poison,
            "昏睡" => pet.Sleep, "石化" => pet.Stone, "醉酒" => pet.Drunk, "混乱" => pet.Confusion, "遗忘" => pet.Amnesia,
            _ => null,
        };
        // A null result leaves the previous value text in place, so the label can change while the
        // number stays.
        if (num != null)
            m_Txt_num.text = num.ToString();
    }

    public void SetData(string name, int num)
    {
        m_Txt_text.text = name;
        m_Txt_num.text = num.ToString();
    }

    /// <summary>
    /// As SetData(name, num), a rate (isPercent) shown with a percent sign.
    /// </summary>
    public void SetCustomData(string name, int num, bool isPercent)
    {
        m_Txt_text.text = name;
        // Example: num 15 shows "15%" when isPercent is true and "15" when it is false.
        m_Txt_num.text = isPercent ? num + "%" : num.ToString();
    }
}
