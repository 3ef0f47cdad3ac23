/*
 * Shows the two families of a scheduled guild battle side by side, with the battle time, from a
 * Proto_SC_FamilyBattle message. Open(data) stores the message before the base Open calls OnShow,
 * which subscribes to FamilyManager events, closes the panel on a background click and draws.
 * Widgets are bound by index from a ReferenceCollector, and a FamilyBattle event replaces the data
 * and redraws.
 */
using cfg.Active;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 工会查看面板
/// </summary>
public class FamilyShowInfoPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyshowinfopanel.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Background;
    public TextMeshProUGUI m_Txt_LeftFamilyName;
    public UnityEngine.UI.Image m_Img_LeftFamilyImage;
    public TextMeshProUGUI m_Txt_LeftPresidentName;
    public TextMeshProUGUI m_Txt_LeftCongregationNum;
    public TextMeshProUGUI m_Txt_LeftFamilyTxt;
    public TextMeshProUGUI m_Txt_RightFamilyName;
    public UnityEngine.UI.Image m_Img_RightFamilyImage;
    public TextMeshProUGUI m_Txt_RightPresidentName;
    public TextMeshProUGUI m_Txt_RightCongregationNum;
    public TextMeshProUGUI m_Txt_RightFamilyTxt;
    public TextMeshProUGUI m_Txt_Time;
    #region Generated

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// The slot order in ReferenceMap must match the prefab's collector; a mismatched type yields
    /// null from the as-cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var collects = collector.ReferenceMap;

        m_Btn_Background = collects[0] as UnityEngine.UI.Button;
        m_Txt_LeftFamilyName = collects[1] as TextMeshProUGUI;
        m_Img_LeftFamilyImage = collects[2] as UnityEngine.UI.Image;
        m_Txt_LeftPresidentName = collects[3] as TextMeshProUGUI;
        m_Txt_LeftCongregationNum = collects[4] as TextMeshProUGUI;
        m_Txt_LeftFamilyTxt = collects[5] as TextMeshProUGUI;
        m_Txt_RightFamilyName = collects[6] as TextMeshProUGUI;
        m_Img_RightFamilyImage = collects[7] as UnityEngine.UI.Image;
        m_Txt_RightPresidentName = collects[8] as TextMeshProUGUI;
        m_Txt_RightCongregationNum = collects[9] as TextMeshProUGUI;
        m_Txt_RightFamilyTxt = collects[10] as TextMeshProUGUI;
        m_Txt_Time = collects[11] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Txt_LeftFamilyName = null;
        m_Img_LeftFamilyImage = null;
        m_Txt_LeftPresidentName = null;
        m_Txt_LeftCongregationNum = null;
        m_Txt_LeftFamilyTxt = null;
        m_Txt_RightFamilyName = null;
        m_Img_RightFamilyImage = null;
        m_Txt_RightPresidentName = null;
        m_Txt_RightCongregationNum = null;
        m_Txt_RightFamilyTxt = null;
        m_Txt_Time = null;
    }
    #endregion

    /// <summary>
    /// Same layer and repel settings as FamilyPVPPanel, so the two panels share one repel group.
    /// </summary>
    public FamilyShowInfoPanel() : base(EUILayer.Normal, EUIRepelType.Round | EUIRepelType.Dialog) { customRepelGroupId = 511;}

    Proto_SC_FamilyBattle m_Data;
    /// <summary>
    /// Which battle family is drawn on each side; RefreshUI chooses them.
    /// </summary>
    Proto_FamilyBattleFamily m_leftData;
    Proto_FamilyBattleFamily m_rightData;

    public void Open(Proto_SC_FamilyBattle data)
    {
        m_Data = data;
        Open();
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEventCallback));

        m_Btn_Background.onClick.AddListener(Close);

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Data = null;
        m_leftData = null;
        m_rightData = null;
    }

    private void RefreshUI()
    {
        // Uses the first fighter entry for this zone and takes only its weekday, passing
        // BattleTime[0] plus three as the hour. For example, BattleTime {20, 30} asks for the
        // nearest date at 23:00 on that weekday, while the label shows that month-day with 20:30.
        // Without a matching entry, the time label keeps its previous text.
        List<FamilyBattleTimerListConfig> configs = Manager<FamilyManager>.Instance.FamilyBattleTimerConfig;
        foreach (var item in configs)
        {
            if (item.Land == m_Data.Zone && item.State == "fighter")
            {
                DateTime time = TimeManager.GetNearestDateByWeek(item.Timer["wday"], m_Data.BattleTime[0] + 3, 0);
                m_Txt_Time.text = $"{time.Month}-{time.Day} {m_Data.BattleTime[0]:00}:{m_Data.BattleTime[1]:00}";
                break;
            }
        }

        // Puts the player's own family on the left when it is one of the two; otherwise the
        // message order is kept. BattleFamily must hold at least two entries.
        if (PlayerDataHolder.playerData.familyName == m_Data.BattleFamily[0].FamilyName)
        {
            m_leftData = m_Data.BattleFamily[0];
            m_rightData = m_Data.BattleFamily[1];
        }
        else if (PlayerDataHolder.playerData.familyName == m_Data.BattleFamily[1].FamilyName)
        {
            m_leftData = m_Data.BattleFamily[1];
            m_rightData = m_Data.BattleFamily[0];
        }
        else
        {
            m_leftData = m_Data.BattleFamily[0];
            m_rightData = m_Data.BattleFamily[1];
        }

        m_Txt_LeftFamilyName.text = m_leftData.FamilyName;
        m_Txt_LeftPresidentName.text = m_leftData.LeaderName;
        m_Txt_LeftCongregationNum.text = $"{m_leftData.FamilyNum}/{m_leftData.FamilyMaxNum}";
        // The family text line repeats the family name, just like the name field above.
        m_Txt_LeftFamilyTxt.text = m_leftData.FamilyName;
        m_Img_LeftFamilyImage.LoadSpriteFromProject($"assets/res/art/ui/atlastex/family/familyIcon_{m_leftData.FamilyImage}.png");

        m_Txt_RightFamilyName.text = m_rightData.FamilyName;
        m_Txt_RightPresidentName.text = m_rightData.LeaderName;
        m_Txt_RightCongregationNum.text = $"{m_rightData.FamilyNum}/{m_rightData.FamilyMaxNum}";
        m_Txt_RightFamilyTxt.text = m_rightData.FamilyName;
        m_Img_RightFamilyImage.LoadSpriteFromProject($"assets/res/art/ui/atlastex/family/familyIcon_{m_rightData.FamilyImage}.png");
    }

    private void OnEventCallback(FamilyEventType type, object rObj)
    {
        // Only FamilyBattle events are handled, and the new message is redrawn in full, including
        // the time label.
        if (type == FamilyEventType.FamilyBattle)
        {
            m_Data = (Proto_SC_FamilyBattle)rObj;
            RefreshUI();
        }
    }
}
