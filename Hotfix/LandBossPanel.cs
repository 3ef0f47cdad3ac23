/*
 * Mid-layer panel that lists the levels of LandBossManager's boss data and sends a challenge for
 * the selected one. The left LoopGridScroll binds each recycled cell to a BossPageItem keyed by
 * the cell's instance id. The right list shows one cloned star row per star time of the selected
 * level. The selection is tracked by level index and by cell instance id; tab clicks update both
 * and redraw the right side. OnShow prepares the data and dictionaries before loading the grid,
 * because the cell callback reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;
using cfg.Exped;
using cfg.Npc;
using cfg;

public class LandBossPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/landbosspanel/landbosspanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Com_PetRaceButton m_Com_PetRaceButton;
    public LoopGridScroll m_GRoll_LeftView;
    public LandBossItem m_Com_LandBossItem;
    public ScrollRect m_URollv_RightView;
    public Com_Character m_Com_Character;
    public CustomButton m_Btn_Challenge;
    public TextMeshProUGUI m_Txt_Time;

    /// <summary>
    /// Instance id of the highlighted cell; 0 means none has been recorded yet.
    /// </summary>
    private int m_LastInsId = 0;
    /// <summary>
    /// Index into BossLevelLst; it starts at 0, so the first level is selected on open.
    /// </summary>
    private int m_LastPageIdx = 0;

    private LandBossData m_LandBossData;
    /// <summary>
    /// Keyed by cell instance id, so a recycled cell reuses its wrapper instead of binding again.
    /// </summary>
    private Dictionary<int, BossPageItem> m_BossItemDic;
    private UICharacterEntity mCharacterEnity;
    /// <summary>
    /// Keyed by star row index; rows are created on demand and then kept for reuse.
    /// </summary>
    private Dictionary<int, LandBossItem> m_LandBossItemLst;
    public LandBossPanel()
        : base(EUILayer.Mid, EUIRepelType.None, EUIRepelType.FadeIn | EUIRepelType.FadeOut)
    {
        
    }

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject _collectorObj)
    {
        ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        var _RefObjs = _collector.ReferenceMap;

        m_Btn_Close = _RefObjs[0] as CustomButton;
        m_Com_PetRaceButton = new Com_PetRaceButton();
        m_Com_PetRaceButton.InitGeneralObjects(_RefObjs[1] as ExportUI);
        m_GRoll_LeftView = _RefObjs[2] as LoopGridScroll;
        m_Com_LandBossItem = new LandBossItem();
        m_Com_LandBossItem.InitGeneralObjects(_RefObjs[3] as ExportUI);
        m_URollv_RightView = _RefObjs[4] as ScrollRect;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(_RefObjs[5] as ExportUI);
        m_Btn_Challenge = _RefObjs[6] as CustomButton;
        m_Txt_Time = _RefObjs[7] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Close = null;
        m_Com_PetRaceButton.ClearGeneralObjects();
        m_Com_PetRaceButton = null;
        m_GRoll_LeftView = null;
        m_Com_LandBossItem.ClearGeneralObjects();
        m_Com_LandBossItem = null;
        m_URollv_RightView = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        m_Btn_Challenge = null;
        m_Txt_Time = null;
    }

    #endregion
    protected override void OnShow()
    {
        InitBasisData();
        InitBasisShow();

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Challenge.onClick.AddListener(OnClickChallenge);
        m_GRoll_LeftView.OnCellValid = OnRefreshSkinItem;
        // Loads one cell per boss level, starting at index 0; each visible cell triggers
        // OnRefreshSkinItem.
        m_GRoll_LeftView.Load(m_LandBossData.BossLevelLst.Count, 0);

        RefreshBossShow();
    }

    private void InitBasisData()
    {
        m_LandBossData = Manager<LandBossManager>.Instance.LandBossData;
        m_BossItemDic = new Dictionary<int, BossPageItem>();
        m_LandBossItemLst = new Dictionary<int, LandBossItem>();
    }

    private void InitBasisShow()
    {
        m_Com_PetRaceButton.SetSelected(true);
        m_Com_PetRaceButton.SetData(m_LandBossData.LandBoosNpcConfig.Name, 0);
        var luaNpcConfig = Manager<ConfigManager>.Instance.GetTbLuaNpcConfig().Get(m_LandBossData.LandBoosNpcConfig.Npcidx);
        mCharacterEnity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        mCharacterEnity.SetData(luaNpcConfig.Image, false);
    }

    /// <summary>
    /// 刷新视图
    /// </summary>
    /// <param name="index">从0开始</param>
    public void OnRefreshSkinItem(int index, GameObject obj)
    {
        int insID = obj.GetInstanceID();
        BossPageItem bossPageItem;
        var bossLevelData = m_LandBossData.BossLevelLst[index];
        // A reused cell still holds the listener for its previous index, which must be removed
        // before a new one is added.
        if (m_BossItemDic.TryGetValue(insID, out bossPageItem))
        {
            bossPageItem.m_Btn_Select.onClick.RemoveAllListeners();
        }
        else
        {
            bossPageItem = new BossPageItem();
            bossPageItem.InitGeneralObjects(obj);
            m_BossItemDic.Add(insID, bossPageItem);
        }

        // The first bound cell becomes the recorded highlighted cell, so the first tab click has a
        // cell to unhighlight.
        if(m_LastInsId == 0)
        {
            m_LastInsId = insID;
        }

        // The highlight is recomputed from the index on every bind, because recycled cells can
        // show a different level.
        bossPageItem.m_Obj_Select.SetActive(m_LastPageIdx == index);
        bossPageItem.m_Txt_Name.text = bossLevelData.LandBoosFighterConfig.Name;
        bossPageItem.m_Txt_SelectName.text = bossLevelData.LandBoosFighterConfig.Name;
        // The closure captures this bind's index and cell id, and the listener is replaced on the
        // next bind.
        bossPageItem.m_Btn_Select.onClick.AddListener(() =>
        {
            OnClickBossTab(index, insID);
        });
    }

    private void RefreshBossShow()
    {
        // Shows one row per SecStar entry, hiding pooled rows beyond that count and cloning the
        // template into the scroll content when more rows are needed.
        var bossLevelData = m_LandBossData.BossLevelLst[m_LastPageIdx];
        m_Txt_Time.text = bossLevelData.GetFinishTime();

        //隐藏星星物体
        foreach (var item in m_LandBossItemLst.Values)
        {
            item.collector.gameObject.SetActive(false);
        }

        for (int i = 0; i < bossLevelData.LandBoosFighterConfig.SecStar.Count; i++)
        {
            LandBossItem starItem;
            if(m_LandBossItemLst.ContainsKey(i))
            {
                starItem = m_LandBossItemLst[i];
            }
            else
            {
                starItem = new LandBossItem();
                GameObject starItemObj = Util.Clone(m_Com_LandBossItem.collector.gameObject, m_URollv_RightView.content);
                starItem.InitGeneralObjects(starItemObj);
                m_LandBossItemLst.Add(i, starItem);
            }
            starItem.collector.gameObject.SetActive(true);

            int time = bossLevelData.LandBoosFighterConfig.SecStar[i];
            // SecStar values are seconds; 125 is shown as 2 minutes 5 seconds.
            starItem.m_Txt_Time.text = $"{time / 60}分钟{time % 60}秒";
            // Rows whose 1-based rank is at most CurStar are marked finished; CurStar 2 marks rows
            // 0 and 1.
            starItem.m_Obj_Finish.SetActive(i + 1 <= bossLevelData.CurStar);

            List<GameObject> starLst = new List<GameObject>();
            starLst.Add(starItem.m_Obj_Star_1);
            starLst.Add(starItem.m_Obj_Star_2);
            starLst.Add(starItem.m_Obj_Star_3);

            // Row i shows i+1 stars (row 0 one star, row 2 three), and any later row shows all
            // three.
            for (int k = 0; k < starLst.Count; k++)
            {
                starLst[k].SetActive(k <= i);
            }

            // StarScore is read in parallel with SecStar, so it needs at least as many entries.
            int num = bossLevelData.LandBoosFighterConfig.StarScore[i];
            starItem.m_Com_PetAndItem.m_Com_Item.SetCurrencyData(PROTO_CURRENCY.PROTO_CURRENCY_LAND_SCORE, num, true);
        }
    }

    private void OnClickBossTab(int index, int code)
    {
        // Unhighlights the previously recorded cell, which is found only while its wrapper is in
        // m_BossItemDic.
        if(m_BossItemDic.TryGetValue(m_LastInsId, out BossPageItem lastBossPageItem))
        {
            lastBossPageItem.m_Obj_Select.gameObject.SetActive(false);
        }

        m_LastInsId = code;
        m_LastPageIdx = index;

        if (m_BossItemDic.TryGetValue(m_LastInsId, out BossPageItem curBossPageItem))
        {
            curBossPageItem.m_Obj_Select.gameObject.SetActive(true);
        }

        RefreshBossShow();
    }

    private void OnClickChallenge()
    {
        int npcId = m_LandBossData.LandBoosNpcConfig.Id;
        // Sends the npc id together with the Lvl of the currently selected level.
        int lv = m_LandBossData.BossLevelLst[m_LastPageIdx].LandBoosFighterConfig.Lvl;
        Manager<LandBossManager>.Instance.OnRequestChallenge(npcId, lv);
        Close();
    }

    /// <summary>
    /// Destroys the character view, clears every tab wrapper and resets the selection, so the next
    /// show starts again at the first level.
    /// </summary>
    protected override void OnDestroy()
    {
        mCharacterEnity.Destroy();
        mCharacterEnity = null;
        foreach(var bossPageItem in m_BossItemDic.Values)
        {
            bossPageItem.ClearGeneralObjects();
        }
        m_BossItemDic = null;
        m_LastInsId = 0;
        m_LastPageIdx = 0;
        m_LandBossData = null;
    }
}
