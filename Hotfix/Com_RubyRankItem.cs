/*
 * Fills one leaderboard row from a Proto_LoopyTrialRank record with rank, name and score text,
 * plus either a detail button or a reward preview. InitGeneralObjects binds the widgets by fixed
 * positions in the collector's ReferenceMap, builds a nested Com_PetAndItem and wires the button,
 * so it must run before SetData. When rankType is 1 the button is shown, and a click sends the
 * stored aid. Any other type shows the first configured reward for ranks 1 to 10, or an empty
 * preview for any other rank.
 */
using Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 队伍排行条目
/// </summary>
public class Com_RubyRankItem : IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath; the ReferenceMap positions read below must match this
    /// prefab's layout.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/rubytrialpanel/com_rubyrankitem.prefab";
    #region ExportFields
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Rank;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Score;
    public Com_PetAndItem m_Com_PetAndItem;
    public CustomButton m_Btn_Detial;
    #endregion
    /// <summary>
    /// Record id kept from the latest SetData so the detail click can send it later; it stays 0
    /// until SetData runs.
    /// </summary>
    private int aid;
    /// <summary>
    /// Called at the end of binding so the listener attaches to the button just fetched from the
    /// map.
    /// </summary>
    private void OnInit()
    {
        m_Btn_Detial.onClick.AddListener(OnClickDetial);
    }
    private void OnClear()
    {

    }
    #region Template method
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Binds only when the object carries a ReferenceCollector; otherwise no field is assigned.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    /// <summary>
    /// ReferenceMap order is fixed: 0 rank text, 1 name, 2 score, 3 the reward component's
    /// ExportUI, 4 the button; a mismatched entry makes the `as` cast yield null rather than throw.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_Rank = objs[0] as TMPro.TextMeshProUGUI;
        this.m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Txt_Score = objs[2] as TMPro.TextMeshProUGUI;
        // The reward preview is a plain object, so it is created here and bound to its own
        // sub-collector.
        this.m_Com_PetAndItem = new Com_PetAndItem();
        this.m_Com_PetAndItem.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Btn_Detial = objs[4] as CustomButton;
        OnInit();
    }

    /// <summary>
    /// OnClear runs first, and the nested component is cleared before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Txt_Rank = null;
        this.m_Txt_Name = null;
        this.m_Txt_Score = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
        this.m_Btn_Detial = null;
    }

    /// <summary>
    /// rank picks the reward: rank 3 with rankType 0 shows Rank3Award[0], while rank 11 or 0 falls
    /// to SetEmpty.
    /// </summary>
    public void SetData(Proto_LoopyTrialRank data, int rank, int rankType)
    {
        // The row's root is activated every time data is set.
        this.collector.gameObject.SetActive(true);
        aid = data.Aid;
        m_Txt_Name.text = data.Name;
        // The rank is rendered through CommonUtils.FormatNumToSpriteNum rather than as plain
        // digits.
        m_Txt_Rank.text = CommonUtils.FormatNumToSpriteNum(rank);
        m_Txt_Score.text = data.Score + "";
        // rankType 1 shows the detail button and hides the reward preview; any other value swaps
        // the two.
        if (rankType == 1)
        {
            m_Btn_Detial.gameObject.SetActive(true);
            m_Com_PetAndItem.collector.gameObject.SetActive(false);
        }
        else
        {
            m_Btn_Detial.gameObject.SetActive(false);
            m_Com_PetAndItem.collector.gameObject.SetActive(true);
            // Config is fetched on each call, and every case reads only index 0 of its award list.
            var cfg = Manager<cfg.ConfigManager>.Instance.GetTbLoopyTrialBaseConfig();
            switch (rank)
            {
                case 1:
                    m_Com_PetAndItem.SetData(cfg.Rank1Award[0]);
                    break;
                case 2:
                    m_Com_PetAndItem.SetData(cfg.Rank2Award[0]);
                    break;
                case 3:
                    m_Com_PetAndItem.SetData(cfg.Rank3Award[0]);
                    break;
                case 4:
                    m_Com_PetAndItem.SetData(cfg.Rank4Award[0]);
                    break;
                case 5:
                    m_Com_PetAndItem.SetData(cfg.Rank5Award[0]);
                    break;
                case 6:
                    m_Com_PetAndItem.SetData(cfg.Rank6Award[0]);
                    break;
                case 7:
                    m_Com_PetAndItem.SetData(cfg.Rank7Award[0]);
                    break;
                case 8:
                    m_Com_PetAndItem.SetData(cfg.Rank8Award[0]);
                    break;
                case 9:
                    m_Com_PetAndItem.SetData(cfg.Rank9Award[0]);
                    break;
                case 10:
                    m_Com_PetAndItem.SetData(cfg.Rank10Award[0]);
                    break;
                default:
                    m_Com_PetAndItem.SetEmpty();
                    break;
            }
        }     
    }

    /// <summary>
    /// Sends the aid stored by the latest SetData along with the main player's uid and fixed -1 and
    /// empty-string arguments.
    /// </summary>
    private void OnClickDetial()
    {
        Manager<BountyOfferedManager>.Instance.SendRubyTrialMsg("查看战队", PlayerDataHolder.MainPlayerUid, -1, "", aid);
    }

    #endregion
}
