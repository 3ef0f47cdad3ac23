/*
 * Registers handlers for two flurry-PK protocol ids when the manager starts. A battle-func reply
 * opens FlurryPKPanel with the decoded message, and a rank reply is rebroadcast through OnEvent
 * tagged Flurry_PK. SendFlurryPKMsg sends its request on the battle-func id, so the answer comes
 * back through the panel-opening handler. OnDestroy unregisters both ids and destroys OnEvent.
 */
using cfg;
using System;
using UnityEngine;

/// <summary>
/// 竞技活动管理
/// </summary>
public class PVPActivityManager : Manager<PVPActivityManager>
{
    public Hotfix.Core.MEvent<PVP_ACTIVITY_TYPE, object> OnEvent;

    protected override void OnInit()
    {
        base.OnInit();
        // OnEvent is created before the handlers are registered, so a rank reply always has a
        // dispatcher to go through.
        OnEvent = Hotfix.Core.MEvent<PVP_ACTIVITY_TYPE, object>.Create();
        //注册消息
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, OnFlurryPKCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLURRYPK_RANK, OnFlurryPKRankCallback);
    }
    protected override void OnDisConnect()
    {
        return;
    }

    protected override void OnDestroy()
    {
        //注销消息
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLURRYPK_RANK);

        OnEvent.Destroy();
        OnEvent = null;
    }

    /// <summary>
    /// 收到巅峰对决协议
    /// </summary>
    void OnFlurryPKCallback(byte[] data)
    {
        Proto_SC_Flurry msg = NetManager.ReadMsg<Proto_SC_Flurry>(data);
        //打开巅峰对决页面
        UIManager.GetUIPanel<FlurryPKPanel>().Open(msg);
    }

    /// <summary>
    /// 收到巅峰对决排行协议
    /// </summary>
    void OnFlurryPKRankCallback(byte[] data)
    {
        Proto_SC_FlurryPkRank msg = NetManager.ReadMsg<Proto_SC_FlurryPkRank>(data);
        // Listeners receive the message as object and must cast it back to Proto_SC_FlurryPkRank.
        OnEvent.Dispatch(PVP_ACTIVITY_TYPE.Flurry_PK, msg);
    }

    /// <summary>
    /// 发送巅峰对决
    /// </summary>
    /// <param name="type">ListInfo-龙族排名，FlurryInfo-挑战面板面板</param>
    public void SendFlurryPKMsg(string type, string uid)
    {
        Proto_CS_Flurry msg = new Proto_CS_Flurry();
        msg.Type = type;
        msg.KUid = uid;
        // The reply to this request arrives in OnFlurryPKCallback, which is registered on the same
        // protocol id.
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, msg);
    }
}
