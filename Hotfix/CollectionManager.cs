/*
 * Runs the area collection feature over one network message id. Open checks the player's level
 * against config and, if the panel is not open, sends a "获取数据" request through SendArea.
 * OnAreaCallback reads each Proto_SC_AREA reply and either opens CollectionPanel or forwards the
 * reply through OnEvent. It then stores the reply in AreaInfos by KUid and refreshes mission data
 * for that uid. ItemConfigs groups collection config ids by Level and is built once in OnInit.
 */
using System.Collections.Generic;
using cfg.Collection;
using cfg.Other;
using Hotfix.Core;
using protocol.external;
using protocol.net;

public class CollectionManager : Manager<CollectionManager>
{
    public MEvent<object> OnEvent;                                      // 事件
    public bool IsPutInBag = true;                                      // 是否放入背包
    public Dictionary<int,List<int>> ItemConfigs;                       // 物品配置

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_AREA_FUNC, OnAreaCallback);
        InitConfigs();
    }
    
    protected override void OnDisConnect()
    {
       
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_AREA_FUNC);
        OnEvent.Destroy();
        OnEvent = null;

        ItemConfigs.Clear();
        ItemConfigs = null;
        
        AreaInfos.Clear();
    }
    
    private void InitConfigs()
    {
        ItemConfigs = new Dictionary<int, List<int>>();
        
        List<CollectionConfig> collectionConfigList = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().DataList;
        for (var i = 0; i < collectionConfigList.Count; i++)
        {
            CollectionConfig collectionConfig = collectionConfigList[i];
            // Ids are grouped in config list order. For example, entries (Id 1, Level 2) and (Id
            // 5, Level 2) give ItemConfigs[2] = [1, 5].
            if (!ItemConfigs.ContainsKey(collectionConfig.Level))
            {
                ItemConfigs.Add(collectionConfig.Level,new List<int>());
            }
            ItemConfigs[collectionConfig.Level].Add(collectionConfig.Id);
        }
    }
    
    // 返回数据
    private void OnAreaCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_AREA>(data);
        
        var panel = UIManager.GetUIPanel<CollectionPanel>();
        
        // A "获取数据" reply that arrives while the panel is already open fails this test and falls to
        // the else branch, which dispatches it. Only "上线更新" replies are neither opened nor
        // dispatched.
        if (msg.Type == "获取数据" && panel.eUIState != EUIState.OPEN)
        {
            panel.Open(msg.KUid, msg);
        }
        else if(msg.Type != "上线更新")
        {
            OnEvent.Dispatch(msg);
        }
        
        // A later reply for the same KUid replaces the earlier one, so AreaInfos holds the latest
        // reply per uid.
        if (!AreaInfos.ContainsKey(msg.KUid))
        {
            AreaInfos.Add(msg.KUid,msg);
        }
        else
        {
            AreaInfos[msg.KUid] = msg;
        }

        MissionDataHolder.RefreshData(msg.KUid);
    }

    //发送请求
    public Dictionary<string, Proto_SC_AREA> AreaInfos = new Dictionary<string, Proto_SC_AREA>(); 
    public void SendArea(string title, string uid, int id = 0, int num = 0, int haveitemindex = -1, int flg = 0)
    {
        Proto_CS_Area csArea = new Proto_CS_Area();
        csArea.Type = title;
        csArea.Id = id;
        csArea.Num = num;
        csArea.Haveitemindex = haveitemindex;
        csArea.Flg = flg;
        csArea.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AREA_FUNC,csArea);
    }

    public void Open(string uid)
    {
        TbAreaBaseConfig areaBaseConfig = Manager<cfg.ConfigManager>.Instance.GetTbAreaBaseConfig();
        PlayerData playerData = PlayerDataHolder.playerData;
        // A player below OpenLevel gets a tip and no request is sent.
        if (playerData.level < areaBaseConfig.OpenLevel)
        {
            NotifyManager.Instance.Tip($"{ areaBaseConfig.OpenLevel}级开启采集功能");
            return;
        }
        
        if (UIManager.GetUIPanel<CollectionPanel>().eUIState != EUIState.OPEN)
        {
            SendArea("获取数据", uid);
        }
    }

}
