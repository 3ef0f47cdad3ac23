/*
 * Lays out up to three Com_Shuang11Item slots from a list of recharge configs. InitGeneralObjects
 * creates the three slots from the first three ReferenceMap entries. Only after that does OnInit
 * gather them into m_items, which SetData walks in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using cfg.Other;
using cfg;

public class Com_Shuang11Template : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/com_shuang11template.prefab";
	public ReferenceCollector collector;
	public Com_Shuang11Item m_Com_Shuang11Item;
	public Com_Shuang11Item m_Com_Shuang11Item1;
	public Com_Shuang11Item m_Com_Shuang11Item2;
	/// <summary>
	/// The slot order in this array decides which list entry each slot displays.
	/// </summary>
	private Com_Shuang11Item[] m_items;
	private void OnInit()
	{
		m_items = new Com_Shuang11Item[] { m_Com_Shuang11Item, m_Com_Shuang11Item1, m_Com_Shuang11Item2 };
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
 		ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }
            
    public void InitGeneralObjects(ReferenceCollector collector)
    {
	 	this.collector = collector;
		UnityEngine.Object[] _ret = collector.ReferenceMap;
        m_Com_Shuang11Item = new Com_Shuang11Item();
        m_Com_Shuang11Item.InitGeneralObjects(_ret[0] as ExportUI);
        m_Com_Shuang11Item1 = new Com_Shuang11Item();
        m_Com_Shuang11Item1.InitGeneralObjects(_ret[1] as ExportUI);
        m_Com_Shuang11Item2 = new Com_Shuang11Item();
        m_Com_Shuang11Item2.InitGeneralObjects(_ret[2] as ExportUI);
        OnInit();
    }
	
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
        m_Com_Shuang11Item.ClearGeneralObjects();
        m_Com_Shuang11Item = null;
        m_Com_Shuang11Item1.ClearGeneralObjects();
        m_Com_Shuang11Item1 = null;
        m_Com_Shuang11Item2.ClearGeneralObjects();
        m_Com_Shuang11Item2 = null;
    }

    public void SetData(List<RechargeConfig> info, string uid)
    {
        for (int i = 0; i < m_items.Length; i++)
        {
            // Slot i shows info[i] when it exists and is hidden otherwise: with two configs, slots
            // 0 and 1 show and slot 2 hides, and any entries past the third are ignored. A shown
            // slot is activated before its SetData runs, and that call may hide the slot again if
            // it has no display entry.
            if (info.Count > i)
            {
                m_items[i].collector.gameObject.SetActive(true);
                m_items[i].SetData(info[i], uid);
            }
            else
            {
                m_items[i].collector.gameObject.SetActive(false);
            }
        }
    }
}
