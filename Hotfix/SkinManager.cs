/*
 * Keeps the player's titles and handles frame and title messages, refreshing open panels through
 * OnEvent. AllTitleData copies the full title config at init. Each title reply rebuilds
 * HaveTitleData, the owned titles with a custom-name entry at key 0, and prunes UnHaveTitleData,
 * the displayable titles not yet owned. Frame replies are raised as an event and also forwarded to
 * EffectCultivateManager. Init also loads the barrage config asset and fixed lists of barrage
 * texts and vertical offsets.
 */
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using cfg;
using cfg.Title;

public enum SKIN_TYPE_EVENT
{
    TITLE,
    FRAME
}

public class SkinManager : Manager<SkinManager>
{
    public string LookFamilyId = "";
    
    public MEvent<SKIN_TYPE_EVENT, object> OnEvent;

    /// <summary>
    /// Owned titles keyed by the server's per-title Id rather than the config TitleId; key 0 is a
    /// placeholder holding only the custom name.
    /// </summary>
    public Dictionary<int, TitleStructData> HaveTitleData;

    /// <summary>
    /// Titles that may be shown for the current job but are not owned, filled from AllTitleData and
    /// pruned by owned TitleIds on each title reply.
    /// </summary>
    public Dictionary<int, TitleMapConfig> UnHaveTitleData;

    public Dictionary<int, TitleMapConfig> AllTitleData;
    
    public BarrageConfig BarrageConfig;

    public List<string> BarrageContent;

    public List<int> BarrageY;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<SKIN_TYPE_EVENT, object>.Create();

        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FRAME_FUNC, OnFrameCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_TITLEEX_FUNC, OnTitleCallback);

        HaveTitleData = new Dictionary<int, TitleStructData>();
        UnHaveTitleData = new Dictionary<int, TitleMapConfig>();
        // A copy of the config map, so clearing it in OnDestroy leaves the config table itself
        // untouched.
        AllTitleData = new Dictionary<int, TitleMapConfig>(ConfigManager.Instance.GetTbTitleMapConfig().DataMap);
        
        InitBarrage();
    }

    protected override void OnDisConnect()
    {
       
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FRAME_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_TITLEEX_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        HaveTitleData.Clear();
        HaveTitleData = null;
        UnHaveTitleData.Clear();
        UnHaveTitleData = null;
        BarrageConfig = null;
        BarrageContent.Clear();
        BarrageY.Clear();

        AllTitleData.Clear();
        AllTitleData = null;
    }

    private void InitBarrage()
    {
        BarrageConfig = ResourceManager.Instance.LoadAsset("Assets/Res/Prefabs/UI/ScriptableData/BarrageMessagePanel/BarrageConfig.asset") as BarrageConfig;
        BarrageContent = new List<string>();
        BarrageContent.Add("大佬加油");
        BarrageContent.Add("6666666");
        BarrageContent.Add("233333");
        BarrageContent.Add("下面宠物突击了");
        BarrageContent.Add("中中中中。。。");
        BarrageContent.Add("飞飞飞飞！！");
        BarrageContent.Add("6666666");
        BarrageContent.Add("打得不错");
        BarrageContent.Add("有点东西");
        BarrageContent.Add("套路很深");
        BarrageContent.Add("有人一起聊天嘛");
        BarrageContent.Add("要输了要输了！！");
        BarrageContent.Add("大佬带我飞");
        BarrageContent.Add("看不下去了");
        BarrageContent.Add("宝宝拉起来");
        BarrageContent.Add("应该先干死队长");
        BarrageContent.Add("队长，别开枪");

        BarrageY = new List<int>();
        BarrageY.Add(0);
        BarrageY.Add(50);
        BarrageY.Add(-50);
        BarrageY.Add(100);
        BarrageY.Add(-100);
        BarrageY.Add(-150);
        BarrageY.Add(-200);
    }

    /// <summary>
    /// For "发送称号数据", the global title list for info.KUid is rebuilt from the reply and missions are
    /// refreshed for that KUid. Every reply, whatever its Type, then rebuilds HaveTitleData and
    /// UnHaveTitleData.
    /// </summary>
    void OnTitleCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_TitleEx>(data);
        if (info.Type == "发送称号数据")
        {
            if (!PlayerDataHolder.Titles.ContainsKey(info.KUid))
            {
                PlayerDataHolder.Titles.Add(info.KUid, new List<int>());
            }
            // Clearing instead of replacing keeps the same list instance for that KUid.
            PlayerDataHolder.Titles[info.KUid].Clear();
            if(info.Data != null) 
            {
                for (int i = 0; i < info.Data.Count; i++)
                {
                    PlayerDataHolder.Titles[info.KUid].Add(info.Data[i].TitleId);
                }
            }
            
            MissionDataHolder.RefreshData(info.KUid);
        }
               
        foreach (var item in AllTitleData)
        {
            // A config is a candidate when IsDisplay is true and IsDisplayJoy is 0 or below or
            // equals the player's Job; for example, IsDisplayJoy 3 is skipped for Job 2.
            if (item.Value.IsDisplay == false || (item.Value.IsDisplayJoy > 0 && PlayerDataHolder.playerData.Job != item.Value.IsDisplayJoy))
                continue;
            // TryAdd keeps entries already present, so this step only adds, and owned titles are
            // removed further down.
            UnHaveTitleData.TryAdd(item.Key, item.Value);
        } 

        // An empty custom name falls back to the default label before it is stored at key 0.
        if (string.IsNullOrEmpty(info.Custom))
        {
            info.Custom = "称号展示";
        }
        HaveTitleData.Clear();
        HaveTitleData.Add(0, new TitleStructData { config = null, ID = 0, customName = info.Custom });
        for (int i = 0; i < info.Data.Count; i++)
        {
            int id = info.Data[i].TitleId;
            // Ids of 0 or below, or ids missing from the config, are not stored as owned but are
            // still removed from UnHaveTitleData.
            if (id > 0 && AllTitleData.ContainsKey(id))
            {
                var temp = new TitleStructData();
                temp.ID = info.Data[i].Id;
                temp.config = AllTitleData[info.Data[i].TitleId];

                // If the reply repeats an instance Id, TryAdd keeps the first entry.
                HaveTitleData.TryAdd(info.Data[i].Id, temp);      
            }
            UnHaveTitleData.Remove(id);
        }
        
        // A "获取称号数据" reply refreshes RoleTitleChildPanel if it is open, and otherwise opens it
        // inside RoleInfoPanel only when that panel is open; with neither open, nothing is shown.
        if (info.Type == "获取称号数据")
        {
            var panel = UIManager.GetChildPanel<RoleTitleChildPanel>();
            if (panel.eUIState == EUIState.Opening)
            {
                OnEvent.Dispatch(SKIN_TYPE_EVENT.TITLE, info);
            }
            else
            {
                var uiPanel = UIManager.GetUIPanel<RoleInfoPanel>();
                if (uiPanel.eUIState == EUIState.Opening)
                {
                    panel.Open(uiPanel, uiPanel.m_Obj_Default.transform, info.KUid, info);
                }
            }
        }
        else if(info.Type == "发送称号数据")
        {
            var panel = UIManager.GetChildPanel<RoleTitleChildPanel>();
            if (panel.eUIState == EUIState.Opening)
            {
                OnEvent.Dispatch(SKIN_TYPE_EVENT.TITLE, info);
            }
        }
    }

    void OnFrameCallback(byte[] data)
    {
       
        var info = NetManager.ReadMsg<Proto_SC_Frame>(data);
        // Each frame reply is raised as FRAME before it is passed to EffectCultivateManager.
        OnEvent.Dispatch(SKIN_TYPE_EVENT.FRAME, info);
        Manager<EffectCultivateManager>.Instance.UpdateEffectData(info);
        
    }

    /// <summary>
    /// The title argument is sent as the message Type, and the reply returns through
    /// OnTitleCallback.
    /// </summary>
    public void SendTitleEx(string title, string KUid, int id = 0, string name = "")
    {
        Proto_CS_TitleEx info = new Proto_CS_TitleEx();
        info.Type = title;
        info.Id = id;
        info.Name = name;
        info.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_TITLEEX_FUNC, info);
    }

    /// <summary>
    /// Follows the same pattern on the frame protocol, whose replies go to OnFrameCallback.
    /// </summary>
    public void SendFrame(string title, string KUid, int id = 0)
    {
        Proto_CS_Frame info = new Proto_CS_Frame();
        info.Type = title;
        info.Id = id;
        info.KUid = KUid; 
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FRAME_FUNC, info);
    }

    /// <summary>
    /// Requests a level-up for the skin at index, always with the Type "皮肤升级".
    /// </summary>
    public void SendUpLevelSkin(int index, string kuid)
    {
        Proto_CS_SkinLevelUp info = new Proto_CS_SkinLevelUp();
        info.Index = index;
        info.Type = "皮肤升级";
        info.KUid = kuid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKIN_LEVELUP, info);
    }

}
