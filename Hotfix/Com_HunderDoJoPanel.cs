/*
 * Shows the in-dojo status bar. It listens to BountyOfferedManager events and, on an enter-dojo
 * floor event, writes the current layer, the star count and the round limits from that layer's
 * config. The quit button asks the player to confirm, then sends a quit message for the main
 * player. The event subscription is added in OnInit and removed in OnClear, so every
 * InitGeneralObjects call needs a matching ClearGeneralObjects call.
 */
using cfg;
using cfg.Active;
using Hotfix;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_HunderDoJoPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hunderddojopanel/com_hunderdojopanel.prefab";

    private void OnInit()
    {
        m_EventHandle = Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnBountyEvent);
        m_Config = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleLayerConfig();
        m_Btn_Quit.onClick.AddListener(OnClickQuit);
    }

    private void OnClear()
    {
        Manager<BountyOfferedManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_NowLayer = 0;
    }
    
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_NowFloor;
    public TextMeshProUGUI m_Txt_Num;
    public TextMeshProUGUI m_Txt_TowStar;
    public TextMeshProUGUI m_Txt_ThreeStar;
    public CustomButton m_Btn_Quit;
    
    private MEventHandle m_EventHandle;
    
    private TbHundredLayerBattleLayerConfig m_Config;
    /// <summary>
    /// The last layer reported by an enter event. It stays 0 until the first such event and is
    /// reset to 0 on clear.
    /// </summary>
    private int m_NowLayer;
    
    public string GetResPath()
    {
        return RESPATH;
    }
    
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_NowFloor = objs[0] as TextMeshProUGUI;
        m_Txt_Num = objs[1] as TextMeshProUGUI;
        m_Txt_TowStar = objs[2] as TextMeshProUGUI;
        m_Txt_ThreeStar = objs[3] as TextMeshProUGUI;
        m_Btn_Quit = objs[4] as CustomButton;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_NowFloor = null;
        m_Txt_Num = null;
        m_Txt_TowStar = null;
        m_Txt_ThreeStar = null;
        m_Btn_Quit = null;
    }

    /// <summary>
    /// Only HunderdDoJoFloor events whose Type string equals the enter-dojo value update the view;
    /// other Type values are ignored.
    /// </summary>
    private void OnBountyEvent(OtherFunctionType type, object obj)
    {
        if (type == OtherFunctionType.HunderdDoJoFloor)
        {
            var data = obj as Proto_SC_HundredLayerBattle;
            if (data.Type == "进入道场")
            {
                m_NowLayer = data.Layer;
                m_Txt_NowFloor.text = string.Format("{0}层", data.Layer);
                m_Txt_Num.text = data.StarServer.ToString();
                // When the layer has no config, the floor and star texts still update but the
                // round texts keep their old values. StarCalc must hold at least four entries,
                // because indexes 2 and 3 are read.
                var config = m_Config.GetOrDefault(data.Layer);
                if (config != null)
                {
                    var temp = config.StarCalc;
                    m_Txt_TowStar.text = string.Format("{0}回合内完成", temp[2]);
                    m_Txt_ThreeStar.text = string.Format("{0}回合内完成", temp[3]);
                }
            }
        }
    }

    /// <summary>
    /// The leader check uses the main player's uid. A team member who is not the leader gets a tip
    /// and no dialog.
    /// </summary>
    private void OnClickQuit()
    {
        var uid = PlayerDataHolder.MainPlayerUid;
        if (Manager<TeamManager>.Instance.IsTeam(uid) && !Manager<TeamManager>.Instance.IsLeader(uid))
        {
            Manager<NotifyManager>.Instance.Tip("请让队长进行退出道场");
            return;
        }
        // The passed count is m_NowLayer minus one, so standing on layer 5 reports 4 layers
        // passed.
        var str = string.Format("您已通过了{0}层，需要通关该难度下所有层数才可以获得奖励，今日退出后重新进入，可回到本楼层，明日4点30将进行重置，您是否确定退出？", m_NowLayer-1);
        Manager<NotifyManager>.Instance.ShowMessageBox(str, "退出道场", QuitDoJo);
    }

    /// <summary>
    /// Runs only as the confirm callback of the quit dialog.
    /// </summary>
    private void QuitDoJo()
    {
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("退出道场", PlayerDataHolder.MainPlayerUid);
    }
}
