using System.Collections.Generic;
using cfg;
using cfg.Battle;
using Proto;
using UnityEngine;

/// <summary>
/// Task helpers the map and the sidebars share: the task list rect, the order of the task list,
/// the auto-battle navigation spots grouped by level range, the way-through walks and the
/// 10-second cooldown of the navigation teleport.
/// </summary>
public class TaskManager : Manager<TaskManager>
{
    /// <summary>
    /// The task list of the mission sidebar while it is shown.
    /// </summary>
    public RectTransform TaskRect;

    /// <summary>
    /// The teleport cooldown: one beat a second, created by the navigation panel.
    /// </summary>
    public Timer TransmitTimer;

    /// <summary>
    /// Seconds left before the next teleport.
    /// </summary>
    public int TransmitCount => TransmitTimer != null && TransmitTimer.IsRunning ? TransmitTimer.CurLoopTimes : 0;

    public int WayId { get; private set; }

    /// <summary>
    /// Mission ids of the task list, by id.
    /// </summary>
    public List<int> TaskSorts { get; } = new List<int>();

    private Dictionary<Vector2Int, List<AutoBattleNavigation>> m_AutoBattleNavigationConfig;

    /// <summary>
    /// Navigation spots keyed by their level range (BelongLevel), in table order.
    /// </summary>
    public Dictionary<Vector2Int, List<AutoBattleNavigation>> AutoBattleNavigationConfig
    {
        get
        {
            if (m_AutoBattleNavigationConfig == null)
            {
                m_AutoBattleNavigationConfig = new Dictionary<Vector2Int, List<AutoBattleNavigation>>();
                foreach (var item in ConfigManager.Instance.GetTbAutoBattleNavigationConfig().DataList)
                {
                    var key = new Vector2Int(item.BelongLevel[0], item.BelongLevel[1]);
                    if (!m_AutoBattleNavigationConfig.TryGetValue(key, out var list))
                    {
                        list = new List<AutoBattleNavigation>();
                        m_AutoBattleNavigationConfig.Add(key, list);
                    }
                    list.Add(item);
                }
            }
            return m_AutoBattleNavigationConfig;
        }
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        TransmitTimer?.Destroy();
        TransmitTimer = null;
        TaskRect = null;
        m_AutoBattleNavigationConfig = null;
        TaskSorts.Clear();
    }

    /// <summary>
    /// Beat of the teleport cooldown; the finished timer is dropped.
    /// </summary>
    public void OnTimeTransmitCall()
    {
        if (TransmitTimer != null && TransmitTimer.CurLoopTimes == 0)
        {
            TransmitTimer.Destroy();
            TransmitTimer = null;
        }
    }

    /// <summary>
    /// Orders the task list after the player enters the game.
    /// </summary>
    public void InitTaskSorts()
    {
        TaskSorts.Clear();
        TaskSorts.AddRange(ConfigManager.Instance.GetTbMissionInfoConfig().DataMap.Keys);
        TaskSorts.Sort();
    }

    /// <summary>
    /// Starts the way with the given id for a character; a real target point is walked to.
    /// </summary>
    public void StartWayThMissionStepByID(string uid, int wayId, MapPoint target)
    {
        WayId = wayId;
        if (target != null && target.mapIndex != 0 && uid == PlayerDataHolder.MainPlayerUid)
        {
            MissionSystem.TaskMoveTo(target, null);
        }
    }

    /// <summary>
    /// Asks the server to teleport the team to the navigation spot with the given id.
    /// </summary>
    public void SendMisc(int id)
    {
        Proto_CS_Menu info = new Proto_CS_Menu();
        info.Func = id;
        info.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MENU_FUNC, info);
    }
}
