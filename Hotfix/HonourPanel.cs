/*
 * Shows the honour rank panel for one role: the current rank's name, seven per-slot bonuses,
 * cumulative attribute totals, spendable fame and the upgrade cost. InitGeneralObjects binds the
 * prefab references and ClearGeneralObjects releases them. OnShow hands OnChangeUid to the role
 * switcher, and both OnChangeUid and PlayerDataChanged end in RefreshUI. RefreshUI rebuilds the
 * whole view from m_playerData and the config row selected by honourID, so m_Uid and m_playerData
 * must be set before it runs. Pressing the upgrade button only sends a request; the view changes
 * when updated player data for the shown role arrives.
 */
using cfg;
using cfg.Player;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// 声望界面
/// </summary>
public class HonourPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path that GetResPath returns so the UI system can load this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/honourpanel.prefab";
    public string GetResPath() { return RESPATH; }

    #region ////////////////////// 成员变量
    public ReferenceCollector collector;
    public GameObject m_Obj_Main;			//主面板
    public CustomButton m_Btn_Close;			//关闭
    public TMPro.TextMeshProUGUI m_Txt_Title;			//标题
    public GameObject m_Obj_TabList;			//标签列表

    public CustomToggle m_Tog_Tab_1;			//标签1
    public CustomToggle m_Tog_Tab_2;			//标签2
    public CustomToggle m_Tog_Tab_3;			//标签3
    public CustomToggle m_Tog_Tab_4;			//标签4
    public CustomToggle m_Tog_Tab_5;			//标签5

    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;			//默认提示
    public TMPro.TextMeshProUGUI m_Txt_NameLevel;			//称号+级别
    public Com_HonourTemplate m_Com_HonourTemplate1;
    public Com_HonourTemplate m_Com_HonourTemplate2;
    public Com_HonourTemplate m_Com_HonourTemplate3;
    public Com_HonourTemplate m_Com_HonourTemplate4;
    public Com_HonourTemplate m_Com_HonourTemplate5;
    public Com_HonourTemplate m_Com_HonourTemplate6;
    public Com_HonourTemplate m_Com_HonourTemplate7;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate1;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate2;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate3;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate4;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate5;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate6;
    public Com_HonourAttrTemplate m_Com_HonourAttrTemplate7;

    public TMPro.TextMeshProUGUI m_Txt_ShengWang;			//可用声望
    public Com_Money m_Com_Money1;
    public Com_Money m_Com_Money2;
    public CustomButton m_Btn_UpGrade;			//升级按钮
    public Com_Currency m_Currency;
    #endregion ////////////////////// 成员变量

    #region ////////////////////// private
    /// <summary>
    /// Main UID
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Uid 的pData
    /// </summary>
    private PlayerData m_playerData;
    /// <summary>
    /// 表格配置
    /// </summary>
    private SoldierOfHonorConfig m_Config;
    #endregion

    #region ////////////////////// init
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and every reference field
        // stays null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collector"></param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap is read by fixed position, so the prefab's collector must list its 31
        // entries (indices 0 to 30) in exactly this order; inserting or reordering an entry shifts
        // every later binding.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Obj_Main = objs[0] as GameObject;                 	//主面板
        m_Btn_Close = objs[1] as CustomButton;              	//关闭
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;     	//标题
        m_Obj_TabList = objs[3] as GameObject;              	//标签列表

        m_Tog_Tab_1 = objs[4] as CustomToggle;              	//标签1
        m_Tog_Tab_2 = objs[5] as CustomToggle;              	//标签2
        m_Tog_Tab_3 = objs[6] as CustomToggle;              	//标签3
        m_Tog_Tab_4 = objs[7] as CustomToggle;              	//标签4
        m_Tog_Tab_5 = objs[8] as CustomToggle;              	//标签5

        // Composite widgets are wrapped in new helper objects that bind to their own ExportUI
        // reference set, unlike plain controls, which are cast directly.
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as GameObject;             	//默认提示
        m_Txt_NameLevel = objs[11] as TMPro.TextMeshProUGUI;   	//称号+级别
        this.m_Com_HonourTemplate1 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate1.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_HonourTemplate2 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate2.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_HonourTemplate3 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate3.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_HonourTemplate4 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate4.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_HonourTemplate5 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate5.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_HonourTemplate6 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate6.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_HonourTemplate7 = new Com_HonourTemplate();
        this.m_Com_HonourTemplate7.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_HonourAttrTemplate1 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate1.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_HonourAttrTemplate2 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate2.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_HonourAttrTemplate3 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate3.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Com_HonourAttrTemplate4 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate4.InitGeneralObjects(objs[22] as ExportUI);
        this.m_Com_HonourAttrTemplate5 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate5.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Com_HonourAttrTemplate6 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate6.InitGeneralObjects(objs[24] as ExportUI);
        this.m_Com_HonourAttrTemplate7 = new Com_HonourAttrTemplate();
        this.m_Com_HonourAttrTemplate7.InitGeneralObjects(objs[25] as ExportUI);
        m_Txt_ShengWang = objs[26] as TMPro.TextMeshProUGUI;   	//可用声望
        this.m_Com_Money1 = new Com_Money();
        this.m_Com_Money1.InitGeneralObjects(objs[27] as ExportUI);
        this.m_Com_Money2 = new Com_Money();
        this.m_Com_Money2.InitGeneralObjects(objs[28] as ExportUI);
        m_Btn_UpGrade = objs[29] as CustomButton;           	//升级按钮
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[30] as ExportUI);
    }
    /// <summary>
    /// 清理引用
    /// </summary>
    public void ClearGeneralObjects()
    { collector = null;

        // Sub-components are cleared by calling ClearGeneralObjects on them unconditionally, so
        // this must only run after InitGeneralObjects has created them.
        m_Obj_Main = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;

        m_Obj_Default = null;
        m_Txt_NameLevel = null;

        this.m_Com_HonourTemplate1.ClearGeneralObjects();
        this.m_Com_HonourTemplate1 = null;
        this.m_Com_HonourTemplate2.ClearGeneralObjects();
        this.m_Com_HonourTemplate2 = null;
        this.m_Com_HonourTemplate3.ClearGeneralObjects();
        this.m_Com_HonourTemplate3 = null;
        this.m_Com_HonourTemplate4.ClearGeneralObjects();
        this.m_Com_HonourTemplate4 = null;
        this.m_Com_HonourTemplate5.ClearGeneralObjects();
        this.m_Com_HonourTemplate5 = null;
        this.m_Com_HonourTemplate6.ClearGeneralObjects();
        this.m_Com_HonourTemplate6 = null;
        this.m_Com_HonourTemplate7.ClearGeneralObjects();
        this.m_Com_HonourTemplate7 = null;

        m_Txt_ShengWang = null;
        this.m_Com_Money1.ClearGeneralObjects();
        this.m_Com_Money1 = null;
        this.m_Com_Money2.ClearGeneralObjects();
        this.m_Com_Money2 = null;

        this.m_Com_HonourAttrTemplate1.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate1 = null;
        this.m_Com_HonourAttrTemplate2.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate2 = null;
        this.m_Com_HonourAttrTemplate3.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate3 = null;
        this.m_Com_HonourAttrTemplate4.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate4 = null;
        this.m_Com_HonourAttrTemplate5.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate5 = null;
        this.m_Com_HonourAttrTemplate6.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate6 = null;
        this.m_Com_HonourAttrTemplate7.ClearGeneralObjects();
        this.m_Com_HonourAttrTemplate7 = null;
        m_Btn_UpGrade = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    #endregion

    /// <summary>
    /// Sets the layer this panel opens on and the two repel types passed to the UIPanel base.
    /// </summary>
    public HonourPanel() : base(EUILayer.Top1, EUIRepelType.ModelAndParticleSystem, EUIRepelType.BGLayer)
    {
        customRepelGroupId = 511;
    }
    protected override void OnShow()
    {
        // Subscribed on show and unsubscribed in OnDestroy, so data pushes redraw the panel only
        // while it exists.
        PlayerDataHolder.OnPlayerDataChanged += PlayerDataChanged;
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Txt_Title.text = "荣耀士兵";
        m_Btn_UpGrade.onClick.AddListener(OnClickUpGradeCallback);

        // The multi-role widget receives OnChangeUid as its callback, and every role switch goes
        // through it.
        this.m_Com_Mulit.Init(OnChangeUid);
    }

    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= PlayerDataChanged;
        m_playerData = null;
        m_Config = null;
    }

    /// <summary>
    /// 切换角色回调
    /// </summary>
    /// <param name="uid"></param>
    private void OnChangeUid(string uid)
    {
        // The UID, player data and currency widget are all updated before RefreshUI, because
        // RefreshUI reads m_playerData and m_Uid.
        m_Uid = uid;
        m_playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        m_Currency.SetUid(m_Uid);
        RefreshUI();
    }
    private void PlayerDataChanged(string uid)
    {
        // Changes for other roles are ignored, so only the role currently shown triggers a
        // rebuild.
        if (m_Uid == uid)
        {
            m_playerData = PlayerDataHolder.GetPlayerFromUid(uid);
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        // The config row is looked up by the role's current honourID; everything below depends on
        // this row, including its Cost list.
        m_Config = Manager<ConfigManager>.Instance.GetTbSoldierOfHonorConfig().DataMap[m_playerData.honourID];
        m_Txt_NameLevel.text = m_Config.Name;

        // Slot n counts as unlocked when n is at most HonourStar; with HonourStar 3, slots 1 to 3
        // show as unlocked and 4 to 7 as locked.
        m_Com_HonourTemplate1.SetData(m_Config.Side1, m_Config.Attrib1, m_Config.Value1, 1 <= m_playerData.HonourStar);
        m_Com_HonourTemplate2.SetData(m_Config.Side2, m_Config.Attrib2, m_Config.Value2, 2 <= m_playerData.HonourStar);
        m_Com_HonourTemplate3.SetData(m_Config.Side3, m_Config.Attrib3, m_Config.Value3, 3 <= m_playerData.HonourStar);
        m_Com_HonourTemplate4.SetData(m_Config.Side4, m_Config.Attrib4, m_Config.Value4, 4 <= m_playerData.HonourStar);
        m_Com_HonourTemplate5.SetData(m_Config.Side5, m_Config.Attrib5, m_Config.Value5, 5 <= m_playerData.HonourStar);
        m_Com_HonourTemplate6.SetData(m_Config.Side6, m_Config.Attrib6, m_Config.Value6, 6 <= m_playerData.HonourStar);
        m_Com_HonourTemplate7.SetData(m_Config.Side7, m_Config.Attrib7, m_Config.Value7, 7 <= m_playerData.HonourStar);

        // Each attribute maps to an int pair: index 0 sums bonuses whose side is 1 and index 1
        // sums those whose side is 2. The seven display keys are pre-filled with zeros so the
        // lookups at the end always find them.
        Dictionary<string, int[]> allAttr = new Dictionary<string, int[]>();
        int[] maxHp = new int[2];
        int[] maxMp = new int[2];
        int[] AttackPower = new int[2];
        int[] DefencePower = new int[2];
        int[] Agility = new int[2];
        int[] MagicPower = new int[2];
        int[] Recovery = new int[2];
        allAttr.TryAdd("maxHp", maxHp);
        allAttr.TryAdd("maxMp", maxMp);
        allAttr.TryAdd("AttackPower", AttackPower);
        allAttr.TryAdd("DefencePower", DefencePower);
        allAttr.TryAdd("Agility", Agility);
        allAttr.TryAdd("MagicPower", MagicPower);
        allAttr.TryAdd("Recovery", Recovery);

        // 之前解锁的境界属性
        if (Manager<RoleManager>.Instance.HonourData.TryGetValue(m_playerData.honourID - 1, out var oldAttr))
        {
            // Totals stored for the previous rank (honourID - 1) become the starting values. They
            // replace the zeros rather than add to them, so the previous rank's totals are the
            // baseline for this rank's slots.
            foreach (var kv in oldAttr)
            {
                allAttr[kv.Key][0] = kv.Value[0];
                allAttr[kv.Key][1] = kv.Value[1];
            }
        }

        // 现在解锁的境界属性
        for(int i = 1; i <= 7; i++)
        {
            // Defaults used if the switch matches no case; the loop only runs 1 to 7, so each pass
            // picks one config slot.
            int value = 0;
            int side = 0;
            string attr = string.Empty;

            switch (i)
            {
                case 1:
                    attr = m_Config.Attrib1;
                    side = m_Config.Side1;
                    value = m_Config.Value1;
                    break;
                case 2:
                    attr = m_Config.Attrib2;
                    side = m_Config.Side2;
                    value = m_Config.Value2;
                    break;
                case 3:
                    attr = m_Config.Attrib3;
                    side = m_Config.Side3;
                    value = m_Config.Value3;
                    break;
                case 4:
                    attr = m_Config.Attrib4;
                    side = m_Config.Side4;
                    value = m_Config.Value4;
                    break;
                case 5:
                    attr = m_Config.Attrib5;
                    side = m_Config.Side5;
                    value = m_Config.Value5;
                    break;
                case 6:
                    attr = m_Config.Attrib6;
                    side = m_Config.Side6;
                    value = m_Config.Value6;
                    break;
                case 7:
                    attr = m_Config.Attrib7;
                    side = m_Config.Side7;
                    value = m_Config.Value7;
                    break;
            }

            // 字典中存在本次属性
            if (allAttr.ContainsKey(attr))
            {
                // Only unlocked slots add to the totals. A side other than 1 or 2 adds nothing.
                if (i <= m_playerData.HonourStar)
                {
                    // Example: previous maxHp is [100, 30], Attrib2 is "maxHp", Side2 is 2, Value2
                    // is 50 and HonourStar is 2, so maxHp becomes [100, 80].
                    if (side == 1)
                    {
                        allAttr[attr][0] += value;
                    }
                    else if (side == 2)
                    {
                        allAttr[attr][1] += value;
                    }
                }
            }
            // 不存在本次属性
            else
            {
                // An attribute outside the seven display keys still gets an entry, zero if its
                // slot is locked. A later slot with the same name then accumulates into it, but
                // these extra entries are never shown.
                int[] add = new int[2];
                if (i <= m_playerData.HonourStar)
                {
                    if (side == 1)
                    {
                        add[0] += value;
                    }
                    else if (side == 2)
                    {
                        add[1] += value;
                    }
                }
                allAttr.Add(attr, add);
            }
        }

        // Only the seven fixed attributes are shown, each with its side-1 and side-2 totals.
        m_Com_HonourAttrTemplate1.SetData("maxHp", allAttr["maxHp"][0], allAttr["maxHp"][1]);
        m_Com_HonourAttrTemplate2.SetData("maxMp", allAttr["maxMp"][0], allAttr["maxMp"][1]);
        m_Com_HonourAttrTemplate3.SetData("AttackPower", allAttr["AttackPower"][0], allAttr["AttackPower"][1]);
        m_Com_HonourAttrTemplate4.SetData("DefencePower", allAttr["DefencePower"][0], allAttr["DefencePower"][1]);
        m_Com_HonourAttrTemplate5.SetData("Agility", allAttr["Agility"][0], allAttr["Agility"][1]);
        m_Com_HonourAttrTemplate6.SetData("MagicPower", allAttr["MagicPower"][0], allAttr["MagicPower"][1]);
        m_Com_HonourAttrTemplate7.SetData("Recovery", allAttr["Recovery"][0], allAttr["Recovery"][1]);

        // Fame above the HonorFameMin floor counts as spendable, clamped at zero: fame 1200 with a
        // floor of 1000 shows 200, and fame 800 shows 0.
        var minFame = m_playerData.fame - Manager<ConfigManager>.Instance.GetTbCommonConfig().HonorFameMin < 0 ?
            0 :
            m_playerData.fame - Manager<ConfigManager>.Instance.GetTbCommonConfig().HonorFameMin;
        // The number is wrapped in a TextMeshPro rich-text colour tag.
        m_Txt_ShengWang.text = $"可用声望: <color=#8E460F>{minFame}</color>";
        // The upgrade cost is read from the first two Cost entries, so every reachable config row
        // needs at least two.
        m_Com_Money1.SetData(m_Uid, (PROTO_CURRENCY)m_Config.Cost[0].Id, m_Config.Cost[0].Count, true, "#77C200", "#FF7E56");
        m_Com_Money2.SetData(m_Uid, (PROTO_CURRENCY)m_Config.Cost[1].Id, m_Config.Cost[1].Count, true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// 点击升级荣耀称号
    /// </summary>
    private void OnClickUpGradeCallback()
    {
        // Only the request is sent here; the panel redraws when PlayerDataChanged reports new data
        // for m_Uid.
        Manager<RoleManager>.Instance.SendUpGradeHonour("荣耀升级", m_Uid);
    }
}
