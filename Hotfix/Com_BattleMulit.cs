using System;
using UnityEngine;

/// <summary>
/// Who a battle skill list is for. Auto-skill setup with several characters shows the character
/// switcher; otherwise the given character is reported straight away and the switcher stays hidden.
/// </summary>
public class Com_BattleMulit : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlemulit.prefab";
    public ReferenceCollector collector;
    public Com_Mulit m_Com_Mulit;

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
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[0] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
    }

    public void SetData(string uid, BATTLE_SKILL_OPERATION type, Action<string> callback)
    {
        if (type == BATTLE_SKILL_OPERATION.AUTO_ONE || type == BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            collector.gameObject.SetActive(true);
            // The switcher hides itself and reports the character at once when fewer than two qualify.
            m_Com_Mulit.Init(callback, uid, false);
        }
        else
        {
            collector.gameObject.SetActive(false);
            callback?.Invoke(uid);
        }
    }
}
