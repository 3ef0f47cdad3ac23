/*
 * Shows one bond level's attribute bonuses as a level caption, a state line and a variable-length
 * set of attribute rows. InitGeneralObjects binds the level text, state text, row root and
 * template row, then OnInit creates the row pool and the set of percent-formatted attribute keys,
 * so it must run before SetData or SetBaseData. The two setters differ only in the state line;
 * both hide every pooled row, then reuse or clone rows by position for each attribute entry.
 * ClearGeneralObjects runs OnClear first, while the pool still exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;
using TMPro;
using DG.Tweening;
using cfg;
using Proto;

public class Com_BondAttr : IUIGeneral
{
    #region ExportUI

    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_bondattr.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Lv;
    public TextMeshProUGUI m_Txt_State;
    public RectTransform m_Tran_AttrRoot;
    public Com_Attr m_Com_Attr;

    /// <summary>
    /// Pool of rows cloned from the m_Com_Attr template. It only grows; rows beyond the current
    /// attribute count stay hidden for later reuse.
    /// </summary>
    private List<Com_Attr> list;
    private void OnInit()
    {
        list = new List<Com_Attr>();
        spacialAttr = new[] {
            "rdmginc","rdmgdec","rpdmginc","rpmgdec","rexpinc",
            "rcouter","raPoison","raSleep","raStone","raDrunk","raConfusion","raAmnesia","raCritDmgInc","rCritDmgInc",
            "rMaxHp","rMaxMp", "rAttackPower","rDefencePower","rAgility","rMagicPower", "rRecovery"
        };
    }

    private void OnClear()
    {
        // Releases each pooled row's references before dropping the pool. The row objects
        // themselves are not destroyed here.
        foreach (var item in list)
        {
            item.ClearGeneralObjects();
        }
        list.Clear();
        list = null;
        spacialAttr = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Only a GameObject that carries a ReferenceCollector is bound. Otherwise the call
        // silently does nothing and every field stays null.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // ReferenceMap slots are read by fixed position, so the prefab's reference order must
        // match: level text, state text, row root, template row.
        var Object_Array = collector.ReferenceMap;
        this.m_Txt_Lv = Object_Array[0] as TextMeshProUGUI;
        this.m_Txt_State = Object_Array[1] as TextMeshProUGUI;
        this.m_Tran_AttrRoot = Object_Array[2] as RectTransform;
        this.m_Com_Attr = new Com_Attr();
        this.m_Com_Attr.InitGeneralObjects(Object_Array[3] as ExportUI);
        // Runs last so the pool and key set exist only once the references are bound.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Txt_Lv = null;
        this.m_Txt_State = null;
        this.m_Tran_AttrRoot = null;
        m_Com_Attr.ClearGeneralObjects();
        m_Com_Attr = null;
    }
    #endregion

    #region Function

    /// <summary>
    /// Attribute keys whose values are shown as percentages. SetData and SetBaseData test every
    /// entry against this array.
    /// </summary>
    string[] spacialAttr;
    public void SetData(PetBondSubData data, bool isActivate)
    {
        m_Txt_Lv.text = string.Format("{0}级加成", data.Level);
        m_Txt_State.text = isActivate ? "已激活" : "未激活";

        // Hides all pooled rows first so rows left over from a longer previous list do not stay
        // visible.
        foreach (var item in list)
        {
            item.collector.gameObject.SetActive(false);
        }

        int index = 0;
        foreach (var item in data.Attr)
        {
            Com_Attr com_Attr;
            // Reuses a pooled row by position and clones the template only when the pool is too
            // short. For example, a first call with 3 attributes creates 3 clones; a later call
            // with 2 reuses the first two and leaves the third hidden.
            if (list.Count > index)
            {
                com_Attr = list[index];
            }
            else
            {
                com_Attr = new Com_Attr();
                GameObject clone = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
                com_Attr.InitGeneralObjects(clone);
                list.Add(com_Attr);
            }

            com_Attr.collector.gameObject.SetActive(true);
            // The attribute name goes into the TextMeshProUGUI on the row's own root object, and
            // the value goes into m_Txt_AttrNum1.
            com_Attr.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(item.Key);
            // A value of 5 shows as "+5%" for a key in spacialAttr and as "+5" for any other key.
            if (spacialAttr.Contains(item.Key))
            {
                com_Attr.m_Txt_AttrNum1.text = string.Format("+{0}%", item.Value);
            }
            else
            {
                com_Attr.m_Txt_AttrNum1.text = string.Format("+{0}", item.Value);
            }
            index++;
        }
    }

    public void SetBaseData(PetBondSubData data)
    {
        m_Txt_Lv.text = string.Format("{0}级加成", data.Level);
        // A NeedPoint of 0 selects the full-grade text. Otherwise the required grade count is
        // formatted, so 3 yields "-3档以上", which is appended to the state prefix.
        string p = data.NeedPoint == 0 ? "满档" : string.Format("-{0}档以上", data.NeedPoint);
        m_Txt_State.text = "羁绊宠物达到" + p;

        foreach (var item in list)
        {
            item.collector.gameObject.SetActive(false);
        }

        int index = 0;
        foreach (var item in data.Attr)
        {
            Com_Attr com_Attr;
            if (list.Count > index)
            {
                com_Attr = list[index];
            }
            else
            {
                com_Attr = new Com_Attr();
                GameObject clone = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
                com_Attr.InitGeneralObjects(clone);
                list.Add(com_Attr);
            }

            com_Attr.collector.gameObject.SetActive(true);
            com_Attr.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(item.Key);
            if (spacialAttr.Contains(item.Key))
            {
                com_Attr.m_Txt_AttrNum1.text = string.Format("+{0}%", item.Value);
            }
            else
            {
                com_Attr.m_Txt_AttrNum1.text = string.Format("+{0}", item.Value);
            }
            index++;
        }
    }
    #endregion
}
