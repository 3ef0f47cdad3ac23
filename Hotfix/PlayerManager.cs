/*
 * Creates the player's character once and wires its position, location-center and walk-path events
 * to the camera, the map redraw and the map path display. It also passes party and temp-leave
 * calls through, keeps stat-point allocation counters, and looks up attribute labels and ride
 * skins. Path display follows two request ids: ShowMapNavgate records the wanted id and enables
 * the path-nodes handler. onPathNodesChange draws nodes only for that id and marks it executing.
 * When the executing request reports null nodes, it clears the drawing and disables the handler if
 * no id is still wanted. InitPlayer must run first, because most other methods use playerEntity or
 * walkSystem.
 */
using System.Collections.Generic;
using cfg;
using Hotfix.Core;
using UIEnum;
using UniRx;
using UnityEngine;

public class PlayerManager : Manager<PlayerManager>
{
    public WalkSystem walkSystem { get; set; }
    public CharacterEntity playerEntity { get; private set; }
    private AutoPathFindingPanel autoPathFindingPanel;
    private MEventHandle positionChangeHandle;
    private MEventHandle locationCenterChangeHandle;
    private MEventHandle pathNodesChangeHandle;
    /// <summary>
    /// Id whose path is drawn now; 0 means none.
    /// </summary>
    private int executingRequestId;
    /// <summary>
    /// Id last asked for through ShowMapNavgate; 0 means none.
    /// </summary>
    private int wantToOpenRequestId;

    /// <summary>
    /// 创建主角
    /// </summary>
    public void InitPlayer()
    {
        // Later calls only reset curOrderid on the existing entity.
        if (playerEntity == null)
        {
            var data = PlayerDataHolder.GetPlayerCharacterData();
            playerEntity = EntityFactory.CreatePlayerEntity(data);
            walkSystem = playerEntity.walkSys;
            positionChangeHandle = playerEntity.AddPositionListener(onPlayerPositionChange);
            locationCenterChangeHandle = playerEntity.AddLocationCenterListerner(onPlayerLocationChange);
            autoPathFindingPanel = UIManager.GetUIPanel<AutoPathFindingPanel>();
            pathNodesChangeHandle = walkSystem.OnPathNodesChange.Add(onPathNodesChange);
            // The handler starts disabled, so node changes are ignored until ShowMapNavgate turns
            // it on.
            pathNodesChangeHandle.isValid = false;

            if (MapManager.instance != null)
            {
                MapManager.instance.InitPlayerReference();
            }
        }
        else
        {
            playerEntity.curOrderid = 0;
        }
    }

    private bool isPosChange;
    private bool isLocationCenterChange;

    private void onPathNodesChange(int requestId, List<Vector2Int> pathNodes)
    {
        if (pathNodes == null)
        {
            // Example: with wanted 7 and executing 7, null nodes for 7 clear the drawing and set
            // executing to 0. Wanted is still 7, so the handler stays enabled.
            if (executingRequestId != 0 && executingRequestId == requestId)
            {
                MapManager.instance.SetPathNavigate(null);
                executingRequestId = 0;
                // executingRequestId is 0 here, so this tests whether no request is wanted.
                if(wantToOpenRequestId == executingRequestId)
                {
                    pathNodesChangeHandle.isValid = false;
                    return;
                }
            }
            
        }
        else
        {
            // Node lists for any other request id are ignored.
            if(wantToOpenRequestId != 0 && wantToOpenRequestId == requestId)
            {
                executingRequestId = requestId;
                MapManager.instance.SetPathNavigate(pathNodes);
            }
        }
    }

    public void ShowAutoPathFindPanel(int requestId)
    {
        // Id 0 means there is no request, so no panel opens.
        if (requestId == 0)
        {
            return;
        }
        autoPathFindingPanel?.Open(requestId);
    }

    public void ShowMapNavgate(int requestId)
    {
        wantToOpenRequestId = requestId;
        // While a request is executing, only the wanted id changes and the handler state is left
        // as it is.
        if(executingRequestId == 0 && wantToOpenRequestId != 0)
        {
            pathNodesChangeHandle.isValid = true;
        }
    }

    public int GetCurAutoPathRequestId()
    {
        // Returns 0 when the panel was never fetched, i.e. before InitPlayer.
        if(autoPathFindingPanel == null)
        {
            return 0;
        }
        else
        {
            return autoPathFindingPanel.GetCurRequestId();
        }
    }

    public int GetCurMapNavgateRequestId()
    {
        return wantToOpenRequestId;
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        // Cleanup runs only if InitPlayer created the player.
        if (playerEntity != null)
        {
            isPosChange = isLocationCenterChange = false;
            playerEntity = null;
            autoPathFindingPanel.Close();
            autoPathFindingPanel = null;

            positionChangeHandle.Destroy();
            positionChangeHandle = null;
            locationCenterChangeHandle.Destroy();
            locationCenterChangeHandle = null;
        }
    }

    /// <summary>
    /// 主角入队
    /// </summary>
    public void SetPlayerParty()
    {
        playerEntity.SetParty();
    }

    /// <summary>
    /// 主角暂离
    /// </summary>
    public void SetPlayerTempLeave()
    {
        playerEntity.SetTempLeave();
    }

    /// <summary>
    /// 主角取消暂离
    /// </summary>
    public void ClearPlayerTempLeave()
    {
        playerEntity.ClearPlayerTempLeave();
    }

    /// <summary>
    /// 主角退出队伍
    /// </summary>
    public void ClearPlayerParty()
    {
        playerEntity.ClearParty();
    }

    public void SetPlayerLeader()
    {
        playerEntity.SetLeader();
    }

    public void ClearPlayerLeader()
    {
        playerEntity.ClearLeader();
    }

    public void SetMovable(bool canMove)
    {
        // Does nothing before InitPlayer has set walkSystem.
        if (walkSystem != null)
        {
            if (canMove)
            {
                walkSystem.UnFreezeMove();
            }
            else
            {
                walkSystem.FreezeMove(false);
            }
        }
    }

    private Vector2 curCameraPos;

    /// <summary>
    /// 主角位置变化回调
    /// </summary>
    /// <param name="worldPos"></param>
    private void onPlayerPositionChange(Vector2 worldPos)
    {
        // In battle the camera is not moved. Otherwise it follows playerEntity.position, while
        // curCameraPos records the worldPos argument.
        if (!BattleDataHolder.IsInBattle)
        {
            curCameraPos = worldPos;
            CameraManager.instance.SetCameraPos(playerEntity.position);
        }
    }

    /// <summary>
    /// 主角所在Location改变通知订阅者
    /// </summary>
    /// <param name="location"></param>
    private void onPlayerLocationChange(Vector2Int location)
    {
        // NPCEntity distance checks read this stored location. The map is then redrawn around the
        // player.
        PlayerDataHolder.location = location;
        MapManager.instance.DrawMapAtLocation(playerEntity.location, true);
    }

    /// <summary>
    /// Maps an attribute key to its display label. Unknown keys give "未知". Several keys share a
    /// label, such as magic and maxMp.
    /// </summary>
    /// <summary>
    /// As below; isPercent tells a rate attribute (the keys that begin with a lower-case "r", such
    /// as rdmginc or rMaxHp), whose value shows as a percentage.
    /// </summary>
    public string GetAttrName(string type, out bool isPercent)
    {
        // The test is ordinal and case-sensitive, so "rAgility" and "rePoison" are percent, while
        // "Recovery" is not.
        isPercent = type.StartsWith("r", System.StringComparison.Ordinal);
        return GetAttrName(type);
    }

    public string GetAttrName(string type)
    {
        string name = string.Empty;
        // Keys match exactly and case-sensitively, so "MaxHp" falls to the default label.
        switch (type)
        {
            case "vital":
                name = "体力";
                break;
            case "str":
                name = "力量";
                break;
            case "tough":
                name = "强度";
                break;
            case "quick":
                name = "速度";
                break;
            case "magic":
                name = "魔法";
                break;

            case "maxHp":
                name = "生命";
                break;
            case "maxMp":
                name = "魔法";
                break;
            case "AttackPower":
                name = "攻击";
                break;
            case "DefencePower":
                name = "防御";
                break;
            case "Agility":
                name = "敏捷";
                break;
            case "MagicPower":
                name = "精神";
                break;
            case "Recovery":
                name = "回复";
                break;
            case "earth":
                name = "地";
                break;
            case "water":
                name = "水";
                break;
            case "fire":
                name = "火";
                break;
            case "wind":
                name = "风";
                break;
            case "ModCritical":
                name = "必杀";
                break;
            case "ModCounter":
                name = "反击";
                break;
            case "ModHitRate":
                name = "命中";
                break;
            case "ModAvoid":
                name = "闪避";
                break;
            case "Poison":
                name = "毒";
                break;
            case "Sleep":
                name = "睡";
                break;
            case "Stone":
                name = "石";
                break;
            case "Drunk":
                name = "醉";
                break;
            case "Confusion":
                name = "乱";
                break;
            case "Amnesia":
                name = "忘";
                break;
            case "rdmginc":
                name = "伤害增加";
                break;
            case "rdmgdec":
                name = "伤害减少";
                break;
            case "rpdmginc":
                name = "受伤增加";
                break;
            case "rpmgdec":
                name = "受伤减少";
                break;
            case "rexpinc":
                name = "经验增加";
                break;
            case "rcouter":
                name = "反击率";
                break;
            case "raPoison":
                name = "毒";
                break;
            case "raSleep":
                name = "睡";
                break;
            case "raStone":
                name = "石";
                break;
            case "raDrunk":
                name = "醉";
                break;
            case "raConfusion":
                name = "乱";
                break;
            case "raAmnesia":
                name = "忘";
                break;
            case "raCritDmgInc":
                name = "暴击增伤";
                break;
            case "rMaxHp":
                name = "最大HP";
                break;
            case "rMaxMp":
                name = "最大MP";
                break;
            case "rAttackPower":
                name = "攻击";
                break;
            case "rDefencePower":
                name = "防御";
                break;
            case "rAgility":
                name = "敏捷";
                break;
            case "rMagicPower":
                name = "精神";
                break;
            case "rRecovery":
                name = "回复";
                break;
            case "rePoison":
                name = "抗中毒率";
                break;
            case "reSleep":
                name = "抗昏睡率";
                break;
            case "reStone":
                name = "抗石化率";
                break;
            case "reDrunk":
                name = "抗醉酒率";
                break;
            case "reConfusion":
                name = "抗混乱率";
                break;
            case "reAmnesia":
                name = "抗遗忘率";
                break;
            case "reCritical":
                name = "抗必杀率";
                break;
            case "rCritDmgInc":
                name = "必杀伤害减免";
                break;
            default:
                name = "未知";
                break;

        }
        return name;
    }

    public int pointValue;
    //加点
    public int HPNmu;
    public int ATKNum;
    public int DEFNum;
    public int DEXNum;
    public int MAGICNum;

    public int GetAllAddBpPoint()
    {
        // Sum of the five allocation counters, e.g. 2 + 1 + 0 + 0 + 3 = 6.
        return HPNmu + ATKNum + DEFNum + DEXNum + MAGICNum;
    }

    public int GetRideSkinByRideId(int id)
    {
        cfg.Other.RidePetSkinConfig config;
        // Gives the skin config's Grano for a ride id, or 0 when the id is not in the table.
        if (ConfigManager.Instance.GetTbRidePetSkinConfig().DataMap.TryGetValue(id, out config))
        {
            return config.Grano;
        }
        return 0;
    }
}
