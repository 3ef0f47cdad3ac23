/*
 * Shows every reward pool as a list of rows in a scroll view, drawing from one of three data
 * sources chosen by the activity type given to Open. Type 1 takes the activity manager's pool
 * dictionary as it is; types 2 and 3 build one from a config table by grouping each entry's reward
 * under its Level and sorting the Levels in ascending order. Each pool entry fills one row. Rows
 * are cloned from the exported template into the scroll view's content and tracked in m_Template
 * so that later refreshes can reuse them by position. OnShow hooks both close buttons, starts a
 * fresh row list and builds the rows; OnDestroy clears the references each row holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BlindboxAllAwardPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxallawardpanel.prefab";

    public ReferenceCollector collector;
    /// <summary>Bg无按钮组件</summary>
    public CustomButton m_Btn_Bg;
    /// <summary>X</summary>
    public CustomButton m_Btn_AwardClose;
    public ScrollRect m_Rollv_AwardScrollView;
    /// <summary>ExportUI</summary>
    public Com_BlindboxAllAwardTemplate m_Com_BlindboxAllAwardTemplate;

    private List<Com_BlindboxAllAwardTemplate> m_Template;
    
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so every field stays unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// The ReferenceMap slots are read by fixed position: 0 and 1 are the two buttons, 2 is the
    /// scroll view and 3 is the ExportUI holding the row template. Because of the "as" casts, a
    /// slot with the wrong type leaves its field null instead of throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        this.m_Btn_Bg = objs[0] as CustomButton;
        this.m_Btn_AwardClose = objs[1] as CustomButton;
        this.m_Rollv_AwardScrollView = objs[2] as ScrollRect;
        {
            // This template instance is the source for cloning and is never filled with data
            // itself.
            m_Com_BlindboxAllAwardTemplate = new Com_BlindboxAllAwardTemplate();
            m_Com_BlindboxAllAwardTemplate.InitGeneralObjects(objs[3] as ExportUI);
        }
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        this.m_Btn_Bg = null;
        this.m_Btn_AwardClose = null;
        this.m_Rollv_AwardScrollView = null;
        {
            m_Com_BlindboxAllAwardTemplate.ClearGeneralObjects();
			m_Com_BlindboxAllAwardTemplate = null;
        }
    }

    /// <summary>
    /// Puts the panel on the MSG layer and hands the input and repel flag sets to UIPanel.
    /// </summary>
    public BlindboxAllAwardPanel():base(EUILayer.MSG,EUIRepelType.IgnoreInput,EUIRepelType.DEFAULT|EUIRepelType.MAIN_INFO|EUIRepelType.MAIN_TOP_CENTER|EUIRepelType.MAIN_TOP_LEFT|EUIRepelType.MAIN_TOP_RIGHT)
    { 
    
    }

    /// <summary>
    /// Selects the data source in RefreshUI. Only 1, 2 and 3 build rows; any other value leaves the
    /// list empty.
    /// </summary>
    private int m_Type;
    public void Open(int activityType = 1)
    {
        // The type is stored before opening so that it is already set when OnShow runs RefreshUI.
        m_Type = activityType;
        base.Open();
    }
    protected override void OnShow()
    { 
        m_Btn_AwardClose.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        m_Template = new List<Com_BlindboxAllAwardTemplate>();
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // Clears the references held by each cloned row before the list is dropped.
        foreach (var item in m_Template)
        {
            item.ClearGeneralObjects();
        }
        m_Template.Clear();
        m_Template = null;
    }

    private void RefreshUI()
    { 
        // Hides every existing row first. The loops below turn back on only as many rows as there
        // are pool entries; for example, with 5 rows and 3 pools, the last 2 stay hidden.
        foreach (var item in m_Template)
        {
            item.collector.gameObject.SetActive(false);
        }

        if (m_Type == 1)
        {
            Dictionary<int, List<cfg.Active.BlindBoxPoolConfig>> dic = Manager<ActivityManager>.Instance.BlindBoxPool;
            int index = 0;
            // Rows follow the dictionary's own enumeration order; no sorting is done for this
            // type.
            foreach (var item in dic)
            {
                Com_BlindboxAllAwardTemplate template;
                // Reuses the row at this position if it exists; otherwise it clones the template
                // under the scroll content and records the clone so that later refreshes reuse it.
                if (m_Template.Count > index)
                {
                    template = m_Template[index];
                }
                else
                {
                    template = new Com_BlindboxAllAwardTemplate();
                    var obj = UnityEngine.Object.Instantiate(m_Com_BlindboxAllAwardTemplate.collector.gameObject, m_Rollv_AwardScrollView.content);
                    template.InitGeneralObjects(obj);
                    m_Template.Add(template);
                }
                template.collector.gameObject.SetActive(true);
                template.SetData(item);
                index++;
            }
        }
        else if(m_Type == 2)
        {
            // 查找所有Pool:Level，组成下表
            List<cfg.Active.CrystalHousePoolConfig> list = Manager<cfg.ConfigManager>.Instance.GetTbCrystalHousePoolConfig().DataList;
            // Groups rewards by Level. For example, entries with Levels 3, 1, 3 give {3: [r0, r2],
            // 1: [r1]}.
            Dictionary<int, List<cfg.Award_s>> dic = new Dictionary<int, List<cfg.Award_s>>();
            for (int i = 0;i < list.Count;i++ )
            {
                cfg.Active.CrystalHousePoolConfig c = list[i];
                if (!dic.ContainsKey(c.Level))
                {
                    dic.Add(c.Level, new List<cfg.Award_s>());
                }
                dic[c.Level].Add(c.Reward);
            }

            // 按pool排序
            Dictionary<int, List<cfg.Award_s>> showConfig = dic.OrderBy(kv => kv.Key).ToDictionary(kv => kv.Key, kv => kv.Value);

            // 创建item
            int index = 0;
            foreach (var item in showConfig)
            {
                Com_BlindboxAllAwardTemplate template;
                if (m_Template.Count > index)
                {
                    template = m_Template[index];
                }
                else
                {
                    template = new Com_BlindboxAllAwardTemplate();
                    var obj = UnityEngine.Object.Instantiate(m_Com_BlindboxAllAwardTemplate.collector.gameObject, m_Rollv_AwardScrollView.content);
                    template.InitGeneralObjects(obj);
                    m_Template.Add(template);
                }
                template.collector.gameObject.SetActive(true);
                template.SetData(item);
                index++;
            }
        }
        else if (m_Type == 3)
        {
            List<cfg.Active.NewYearDropExchangePoolConfig> list = Manager<cfg.ConfigManager>.Instance.GetTbNewYearDropExchangePoolConfig().DataList;
            // Follows the same grouping by Level as type 2, but reads the drop exchange pool
            // table.
            Dictionary<int, List<cfg.Award_s>> dic = new Dictionary<int, List<cfg.Award_s>>();
            for (int i = 0; i < list.Count; i++)
            {
                cfg.Active.NewYearDropExchangePoolConfig c = list[i];
                if (!dic.ContainsKey(c.Level))
                {
                    dic.Add(c.Level, new List<cfg.Award_s>());
                }
                dic[c.Level].Add(c.Reward);
            }

            // 按pool排序
            Dictionary<int, List<cfg.Award_s>> showConfig = dic.OrderBy(kv => kv.Key).ToDictionary(kv => kv.Key, kv => kv.Value);

            // 创建item
            int index = 0;
            foreach (var item in showConfig)
            {
                Com_BlindboxAllAwardTemplate template;
                if (m_Template.Count > index)
                {
                    template = m_Template[index];
                }
                else
                {
                    template = new Com_BlindboxAllAwardTemplate();
                    var obj = UnityEngine.Object.Instantiate(m_Com_BlindboxAllAwardTemplate.collector.gameObject, m_Rollv_AwardScrollView.content);
                    template.InitGeneralObjects(obj);
                    m_Template.Add(template);
                }
                template.collector.gameObject.SetActive(true);
                template.SetData(item);
                index++;
            }
        }
    }
}
