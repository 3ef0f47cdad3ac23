/*
 * Shows the battle round countdown and a status line saying whether the character or the pet is
 * choosing an action. InitGeneralObjects binds the three prefab references and then subscribes to
 * BattleManager events; ClearGeneralObjects unsubscribes before dropping them, so the two calls
 * must be paired.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using TMPro;
using Proto;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using Moli;

/// <summary>
/// 战斗倒计时
/// </summary>
public class Com_BattleCountDown : IUIGeneral
{
    #region 模板方法
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlecountdown.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Time;
    public GameObject m_Obj_Top;
    public TextMeshProUGUI m_Txt_Status;

    private void OnInit()
    {
        this.m_Event = Manager<BattleManager>.Instance.OnEvent.Add(this.OnEvent);
    }

    private void OnClear()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(this.m_Event);
        this.m_Event = null;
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
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        // The indexes must match the order of the prefab's ReferenceCollector.
        this.m_Txt_Time = objs[0] as TextMeshProUGUI;
        this.m_Obj_Top = objs[1] as GameObject;
        this.m_Txt_Status = objs[2] as TextMeshProUGUI;
        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Txt_Time = null;
        this.m_Obj_Top = null;
        this.m_Txt_Status = null;
    }
    #endregion

    private MEventHandle m_Event;

    /// <summary>
    /// 监听事件
    /// </summary>
    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        if (type == BATTLE_TYPE_EVENT.COUNTDOWN)
        {
            // For COUNTDOWN the payload must be a boxed int, or the cast throws. The value is also
            // stored in BattleManager.RoundRemainTime. For example, 5 shows "5", while 0 or a
            // negative value hides the component.
            int time = (int)_obj;
            Manager<BattleManager>.Instance.RoundRemainTime = time;
            this.m_Txt_Time.text = time.ToString();
            this.SetVisible(time > 0);
        }
        else if (type == BATTLE_TYPE_EVENT.SHOW_PET_UI || type == BATTLE_TYPE_EVENT.SHOW_SKILL_PET)
        {
            this.m_Txt_Status.text = "选择宠物行动";
        }
        else if (type == BATTLE_TYPE_EVENT.SHOW_PLAYER_UI ||
            type == BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER ||
            type == BATTLE_TYPE_EVENT.SHOW_SKILL_ITEM)
        {
            this.m_Txt_Status.text = "选择角色行动";
        }
    }

    public void SetVisible(bool flg)
    {
        // This toggles the whole collector object, the time and status texts included.
        this.collector.gameObject.SetActive(flg);
    }
}
