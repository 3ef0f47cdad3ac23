/*
 * Shows a dialog for buying levels on a seasonal adventurer track. The player picks how many
 * levels to buy, and the panel lists the rewards those levels grant and the total currency cost.
 * Open stores the account uid, season, current level and explorer flag, then OnShow wires the
 * buttons and shows one level. Each step button parses the count back from m_Txt_Num and calls
 * SetBuyData, which rebuilds the reward list and the price. Confirm either shows a currency tip or
 * sends the purchase for the target level and closes.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Active;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class AdventurerBuyLevelPanel : UIPanel, IUIGeneral
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/adventurerbuylevelpanel.prefab";

    public new ReferenceCollector collector;

    public CustomButton m_Btn_CloseEx;

    public TextMeshProUGUI m_Txt_Desc;

    public Com_PetAndItem m_Com_PetAndItem;

    public LoopGridScroll m_GRoll_ScrollView;

    public TextMeshProUGUI m_Txt_BuyLevel;

    public CustomButton m_Btn_CutTen;

    public CustomButton m_Btn_AddTen;

    public CustomButton m_Btn_Cut;

    public CustomButton m_Btn_Add;

    public TextMeshProUGUI m_Txt_Num;

    public Com_Money m_Com_Money;

    public CustomButton m_Btn_Confirm;

    private string m_Uid;

    private int m_NowLevel;

    private int m_Season;

    private bool m_Explorer;

    private List<Award_s> m_AwardData;

    private Dictionary<int, Com_PetAndItem> m_AwardItemDict;

    private Dictionary<int, ZLAdventrueLevelConfig> m_LevelConfig;

    /// <summary>
    /// Last target level drawn by SetBuyData; repeated clicks at the cap return early because of
    /// it, and OnDestroy resets it to 0 so the next open draws again.
    /// </summary>
    private int m_NowShowLevel;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            this.InitGeneralObjects(component);
        }
    }

    /// <summary>
    /// Widgets are bound by fixed slot in the collector's ReferenceMap, so the order must match the
    /// prefab's collector; slots 2 and 10 are nested components wrapped in their own objects.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Btn_CloseEx = referenceMap[0] as CustomButton;
        m_Txt_Desc = referenceMap[1] as TextMeshProUGUI;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_GRoll_ScrollView = referenceMap[3] as LoopGridScroll;
        m_Txt_BuyLevel = referenceMap[4] as TextMeshProUGUI;
        m_Btn_CutTen = referenceMap[5] as CustomButton;
        m_Btn_AddTen = referenceMap[6] as CustomButton;
        m_Btn_Cut = referenceMap[7] as CustomButton;
        m_Btn_Add = referenceMap[8] as CustomButton;
        m_Txt_Num = referenceMap[9] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(referenceMap[10] as ExportUI);
        m_Btn_Confirm = referenceMap[11] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_CloseEx = null;
        m_Txt_Desc = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_GRoll_ScrollView = null;
        m_Txt_BuyLevel = null;
        m_Btn_CutTen = null;
        m_Btn_AddTen = null;
        m_Btn_Cut = null;
        m_Btn_Add = null;
        m_Txt_Num = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Confirm = null;
    }

    public AdventurerBuyLevelPanel() : base(EUILayer.Strong, EUIRepelType.NONE, EUIRepelType.NONE)
    {
    }

    public void Open(string uid, int season, int nowLevel, bool openExplorer)
    {
        this.m_Uid = uid;
        this.m_NowLevel = nowLevel;
        this.m_Season = season;
        this.m_Explorer = openExplorer;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(new UnityAction(this.Close));
        m_AwardData = new List<Award_s>();
        m_AwardItemDict = new Dictionary<int, Com_PetAndItem>();
        // The number of entries in this config is used as the highest level that can be reached.
        m_LevelConfig = Manager<ConfigManager>.Instance.GetTbZLAdventrueLevelConfig().DataMap;
        // The cell callback must be set before SetBuyData(1), because SetBuyData's scroll Load
        // fills the visible cells.
        m_GRoll_ScrollView.OnCellValid = new Action<int, GameObject>(OnCellvalid);
        SetBuyData(1);
        m_Btn_Add.onClick.AddListener(new UnityAction(OnClickAddOne));
        m_Btn_AddTen.onClick.AddListener(new UnityAction(OnClickAddTen));
        m_Btn_Cut.onClick.AddListener(new UnityAction(OnClickCutOne));
        m_Btn_CutTen.onClick.AddListener(new UnityAction(OnClickCutTen));
        m_Btn_Confirm.onClick.AddListener(new UnityAction(OnClickConfirm));
    }

    protected override void OnDestroy()
    {
        m_AwardData.Clear();
        m_AwardData = null;
        foreach (var child in m_AwardItemDict.Values)
        {
            child.ClearGeneralObjects();
        }
        m_AwardItemDict.Clear();
        m_AwardItemDict = null;
        m_NowShowLevel = 0;
    }

    private void OnCellvalid(int index, GameObject obj)
    {
        // The scroll recycles cells, so each GameObject gets one Com_PetAndItem wrapper, keyed by
        // its hash code and reused on later refills.
        var insID = obj.GetHashCode();
        Com_PetAndItem child;
        if (m_AwardItemDict.ContainsKey(insID))
        {
            child = m_AwardItemDict[insID];
        }
        else
        {
            child = new Com_PetAndItem();
            child.InitGeneralObjects(obj);
            m_AwardItemDict.Add(insID, child);
        }

        // index is bounded by the count passed to Load, so it stays inside m_AwardData as built by
        // the latest SetBuyData.
        Award_s data = m_AwardData[index];
        child.SetData(data);
    }

    /// <summary>
    /// Recomputes everything for buyNum levels above m_NowLevel, capped at the config count.
    /// Example: at level 5 with 30 configured levels, buyNum 11 gives target 16 and shows 11, while
    /// buyNum 40 caps at 30 and shows 25.
    /// </summary>
    private void SetBuyData(int buyNum)
    {
        var targetLevel = m_NowLevel + buyNum;
        if (targetLevel > m_LevelConfig.Count)
        {
            targetLevel = m_LevelConfig.Count;
        }
        // At the cap, a further increase yields the same target, so nothing is redrawn.
        if (m_NowShowLevel == targetLevel) return;
        m_NowShowLevel = targetLevel;

        m_Txt_BuyLevel.text = $"购买{m_NowLevel}至{targetLevel}级";
        m_Txt_Desc.text = $"升级到{targetLevel}级可立即获得以下物品";
        m_Txt_Num.text = $"{targetLevel - m_NowLevel}";

        var prizeConfig = Manager<ConfigManager>.Instance.GetTbZLAdventruePrizeConfig();

        var costList = Manager<ConfigManager>.Instance.GetTbZLAdventrueBaseConfig().BuyExpCost;
        var costNum = 0;

        m_AwardData.Clear();
        // Each bought level adds costList[0].Count to the price, so 3 levels at 100 cost 300.
        // Levels without a prize entry still add cost but no items, and the explorer flag adds the
        // PrizeBuy items on top of PrizeFree.
        for (var tempLevel = m_NowLevel + 1; tempLevel <= targetLevel; tempLevel++)
        {
            costNum += costList[0].Count;
            var priceData = prizeConfig.Get(m_Season, tempLevel);
            if (priceData != null)
            {
                m_AwardData.AddRange(priceData.PrizeFree);
                if (m_Explorer)
                {
                    m_AwardData.AddRange(priceData.PrizeBuy);
                }
            }
        }

        m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)costList[0].Id, costNum, true);

        // Reloads the list from index 0 with the freshly built reward list.
        m_GRoll_ScrollView.Load(m_AwardData.Count, 0);
    }

    private void OnClickAddOne()
    {
        // m_Txt_Num is the only record of the chosen count, and every button parses it back, so
        // its text must stay a plain integer.
        var num = m_Txt_Num.text.ToInt();
        SetBuyData(num + 1);
    }

    private void OnClickAddTen()
    {
        var num = m_Txt_Num.text.ToInt();
        SetBuyData(num + 10);
    }

    private void OnClickCutOne()
    {
        var num = m_Txt_Num.text.ToInt();
        // One level is the minimum, so minus one at 1 does nothing.
        if (num == 1) return;
        SetBuyData(num - 1);
    }

    private void OnClickCutTen()
    {
        var num = m_Txt_Num.text.ToInt();
        if (num == 1) return;
        // Results below 1 clamp to 1. From 7, minus ten gives 1; from 15, it gives 5.
        if (num - 10 < 1)
        {
            SetBuyData(1);
            return;
        }
        SetBuyData(num - 10);
    }

    private void OnClickConfirm()
    {
        var id = (PROTO_CURRENCY)Manager<ConfigManager>.Instance.GetTbZLAdventrueBaseConfig().BuyExpCost[0].Id;
        var num = m_Com_Money.m_Num;
        // When the money component's IsFlag is false, the not-currency tip is shown with its
        // amount and nothing is sent.
        if (!m_Com_Money.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(id, num, m_Uid);
            return;
        }
        ConfirmCallback();
    }

    private void ConfirmCallback()
    {
        var num = m_Txt_Num.text.ToInt();
        // Sends the target level, which is the current level plus the shown count, for this
        // account, then closes.
        Manager<ActivityManager>.Instance.SendAdventurerMsg("购买等级", m_Uid, m_NowLevel + num);
        this.Close();
    }
}
