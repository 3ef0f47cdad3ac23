/*
 * Shows a recharge event panel whose offers are the recharge config rows tagged shuang11, grouped
 * into pages of three. OnShow creates the reuse lists, caches the SmoothMoveImage on the view
 * object and takes the selected player uid. It then builds the pages in SetData and draws them in
 * RefreshUI, which fills one template and one indicator toggle per page. The Com_Mulit selector
 * reports a new uid through OnChangeUid, which redraws all pages for that uid while reusing the
 * cloned templates and toggles. Each toggle moves SmoothMoveImage to its page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using Hotfix.Core;

public class Shuang11RechargePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/shuang11rechargepanel.prefab";
    public ReferenceCollector collector;

    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public TextMeshProUGUI m_Txt_Time;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_View;
    public ScrollRect m_Rollv_ScrollView;
    public Com_Shuang11Template m_Com_Shuang11Template;
    public RectTransform m_Tran_Raw;
    public Toggle m_Tog_View;
    public Com_Currency m_Currency;

    /// <summary>
    /// One inner list per page, each holding at most three config rows in table order.
    /// </summary>
    List<List<cfg.Other.RechargeConfig>> m_config;

    /// <summary>
    /// Templates and page toggles are cloned on demand and kept by position; later refreshes reuse
    /// them.
    /// </summary>
    List<Com_Shuang11Template> m_TempList;
    List<Toggle> m_Toggle;

    SmoothMoveImage m_SmoothMoveImage;

    string m_Uid;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Txt_Time = objs[10] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_View = objs[12] as GameObject;
        m_Rollv_ScrollView = objs[13] as ScrollRect;
        m_Com_Shuang11Template = new Com_Shuang11Template();
        m_Com_Shuang11Template.InitGeneralObjects(objs[14] as ExportUI);
        m_Tran_Raw = objs[15] as RectTransform;
        m_Tog_View = objs[16] as Toggle;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[17] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Txt_Time = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Obj_View = null;
        m_Rollv_ScrollView = null;
        m_Com_Shuang11Template.ClearGeneralObjects();
        m_Com_Shuang11Template = null;
        m_Tran_Raw = null;
        m_Tog_View = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    public Shuang11RechargePanel() : base(EUILayer.Middle, EUIRepelType.Standard, EUIRepelType.Blur)
    {
        customRepelGroupId = 511;
    }

    protected override void OnShow()
    {
        m_TempList = new List<Com_Shuang11Template>();
        m_Toggle = new List<Toggle>();
        // m_Obj_View must carry a SmoothMoveImage, because RefreshUI calls it without a null
        // check.
        m_SmoothMoveImage = m_Obj_View.GetComponent<SmoothMoveImage>();
        m_Uid = PlayerDataHolder.SelectPlayerUid;

        m_Btn_Close.onClick.AddListener(Close);

        // SetData has to run before RefreshUI, because RefreshUI iterates m_config to draw the
        // pages.
        SetData();
        RefreshUI();

        // The uid callback is registered after the first draw. Each later selection redraws
        // through OnChangeUid.
        m_Com_Mulit.Init(OnChangeUid, "", true);
    }


    void OnChangeUid(string uid)
    {
        m_Uid = uid;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // These lists are created in OnShow, so this cleanup relies on OnShow having run.
        foreach (var temp in m_TempList)
        {
            temp.ClearGeneralObjects();
        }
        m_TempList.Clear();
        m_TempList = null;
        m_config = null;
        m_Toggle.Clear();
        m_Toggle = null;
        m_SmoothMoveImage = null;
    }

    void SetData()
    {
        m_config = new List<List<cfg.Other.RechargeConfig>>();

        var table = Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig();
        foreach (var item in table.DataList)
        {
            if (item.Tag != "shuang11")
                continue;
            // The first matching row creates an empty first page, so Last() below always has a
            // list to inspect.
            if (m_config.Count == 0)
            {
                var list = new List<cfg.Other.RechargeConfig>();
                m_config.Add(list);
            }

            // A row starts a new page once the last one holds three. For example, 7 tagged rows
            // give pages [1,2,3], [4,5,6] and [7]. With no tagged rows, m_config stays empty and
            // no page is drawn.
            if (m_config.Last().Count >= 3)
            {
                var list = new List<cfg.Other.RechargeConfig>() { item };
                m_config.Add(list);
            }
            else
            {
                m_config.Last().Add(item);
            }
        }
    }

    void RefreshUI()
    {
        var table_Common = Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig();

        // The two common config values fill placeholders {0} and {1} of the countdown text.
        m_Txt_Time.text = string.Format("活动倒计时：<color=#F6DC64>2025-11-{0}至2025-11-{1}</color>", table_Common.Shuang11StartTime, table_Common.Shuang11EndTime);
        
        // Hides every template first so that pages beyond the current count stay hidden.
        foreach(var temp in m_TempList)
        {
            temp.collector.gameObject.SetActive(false);
        }

        // The page count tells SmoothMoveImage how many pages it can scroll between.
        m_SmoothMoveImage.SetPageNum(m_config.Count);
        for (int i = 0; i < m_config.Count; i++)
        {
            // The lambda below captures this per-iteration copy. Capturing i directly would give
            // every toggle the loop's final value.
            int index = i;
            Com_Shuang11Template template;
            if (m_TempList.Count > i)
            {
                template = m_TempList[i];
            }
            else
            {
                template = new Com_Shuang11Template();
                GameObject gameObject = GameObject.Instantiate(m_Com_Shuang11Template.collector.gameObject, m_Rollv_ScrollView.content);
                template.InitGeneralObjects(gameObject);
                m_TempList.Add(template);
            }
            template.collector.gameObject.SetActive(true);
            // Each page gets its own config rows plus the current uid, so a uid change refills the
            // same templates.
            template.SetData(m_config[index], m_Uid);

            Toggle toggle;
            if (i < m_Toggle.Count)
            {
                toggle = m_Toggle[i];
            }
            else
            {
                toggle = GameObject.Instantiate(m_Tog_View, m_Tran_Raw);
                m_Toggle.Add(toggle);
            }
            toggle.gameObject.SetActive(true);
            // Joining the ToggleGroup keeps at most one page indicator on at a time.
            toggle.group = m_Tran_Raw.GetComponent<ToggleGroup>();
            // Reused toggles keep their handlers from earlier refreshes, so clearing them first
            // stops handlers from stacking up.
            toggle.onValueChanged.RemoveAllListeners();
            // SmoothMoveImage takes 1-based page numbers: the toggle at index 0 moves to page 1.
            toggle.onValueChanged.AddListener((ison) => m_SmoothMoveImage.OnButtonClick(index + 1));
        }
        if (m_Toggle.Count > 0)
        {
            // Selecting the first toggle starts the view on page 1. If it is already on, Unity's
            // Toggle raises no onValueChanged for the same value.
            m_Toggle[0].isOn = true;
        }

    }
}
