/*
 * Lists every total attribute from EffectCultivateManager as a cloned row under m_Obj_Content,
 * with a plus sign, and a percent suffix where PlayerManager marks the attribute as a percentage.
 * Rows are built in OnShow, and their wrappers are released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class EffectAttributePanel:UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/effectcultivate/effectattributepanel.prefab";

	public ReferenceCollector collector;
	public GameObject m_Obj_Content; /*generate*/
	public GameObject m_Obj_EffectTotalAttributeItem; /*generate*/
	public CustomButton m_Btn_Close; /*generate*/

    /// <summary>
    /// Wrappers of the rows cloned by RefreshAttributeShow, kept so OnDestroy can clear them.
    /// </summary>
    private List<EffectTotalAttributeItem> m_ItemList;
    
    public EffectAttributePanel() : base(EUILayer.ExclusivePanel, GUIRepelTool.NONE, GUIRepelTool.OtherCustom[61])
    {
        customRepelGroupId = 511;
    }
    
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj) 
	{
		var _ec = collectorObj.GetComponent<ReferenceCollector>();
		if(_ec != null)
		{
			this.InitGeneralObjects(_ec);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Obj_Content = objs[0] as GameObject;
		this.m_Obj_EffectTotalAttributeItem = objs[1] as GameObject;
		this.m_Btn_Close = objs[2] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Obj_Content = null;
		this.m_Obj_EffectTotalAttributeItem = null;
		this.m_Btn_Close = null;
	}

    protected override void OnShow()
    {
        // The list must exist before RefreshAttributeShow adds to it.
        m_ItemList = new List<EffectTotalAttributeItem>();
        
        InitEvent();
        
        RefreshAttributeShow();
    }

    private void InitEvent()
    {
        m_Btn_Close.onClick.AddListener(Close);
    }



    /// <summary>
    /// Each call appends one row per entry without removing earlier rows. Example: a value of 5
    /// marked as percent shows +5%, and otherwise +5.
    /// </summary>
    public void RefreshAttributeShow()
    {
        foreach (var kv in Manager<EffectCultivateManager>.Instance.GetTotalAttribute())
        {
            EffectTotalAttributeItem item = new EffectTotalAttributeItem();
            // Clones the template row, which itself stays as it is; the clone is activated below.
            GameObject obj = GameObject.Instantiate(m_Obj_EffectTotalAttributeItem.gameObject, m_Obj_Content.gameObject.transform);
            item.InitGeneralObjects(obj);
            m_ItemList.Add(item);
            item.collector.gameObject.SetActive(true);
            
            string attrName = Manager<PlayerManager>.Instance.GetAttrName(kv.Key, out var percent);
            item.m_Txt_CurAttributeName.text = attrName;
            if (percent)
            {
                item.m_Txt_CurAttribute.text = $"+{kv.Value}%";
            }
            else
            {
                item.m_Txt_CurAttribute.text = $"+{kv.Value}";
            }
        }
    }

    /// <summary>
    /// Clears each row wrapper's bound widgets before dropping the list.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_ItemList)
        {
            item.ClearGeneralObjects();
        }

        m_ItemList = null;
    }
}
