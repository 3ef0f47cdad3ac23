/*
 * One row in a pet skill list: a Com_Skill icon with a description text under it. SetData shows
 * the row only when the skill data's Use flag is set.
 */
using System;
using DG.Tweening;
using Moli.Common;
using SGF;
using SGF.Network;
using SGF.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg.Common;
using BeetleNetwork;
using Google.Protobuf.Collections;

public class Com_PetSkillItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petskillitem.prefab";

    public ReferenceCollector collector;

    /// <summary>
    /// 技能
    /// </summary>
    public Com_Skill m_Com_Skill;

    /// <summary>
    /// 描述
    /// </summary>
    public TextMeshProUGUI m_Txt_Describe;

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
        var exportUI = collectorObj.GetComponent<ReferenceCollector>();
        if (exportUI != null)
        {
            InitGeneralObjects(exportUI);
        }
    }

    /// <summary>
    /// ReferenceMap slot 0 must hold the skill ExportUI and slot 1 the description text.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector; var referenceMap = collector.ReferenceMap;

        m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(referenceMap[0] as ExportUI);
        m_Txt_Describe = referenceMap[1] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Txt_Describe = null;
    }

    /// <summary>
    /// When Use is false, the skill and text are left as they were and only the row is hidden.
    /// Otherwise all arguments go on to Com_Skill.SetData together with the fixed values false and
    /// true.
    /// </summary>
    public void SetData(Proto_TechData data, Action<object> _callback = null, int haveIndex = -1, Image dragimg = null, bool isdrag = false)
    {
        if (data.Use)
        {
            m_Com_Skill.SetData(data, _callback, haveIndex, dragimg, isdrag,false, true);
            m_Txt_Describe.text = data.Memo;
        }
        collector.gameObject.SetActive(data.Use);
    }

    /// <summary>A skill as the pet's config lists it (a tech id; 0 is an empty slot, which hides the item).</summary>
    public void SetDataByConfig(int techId)
    {
        SetData(new Proto_TechData { TechId = techId, Use = techId != 0 });
    }
}
