/*
 * Handles battle spectating over the watch-battle protocol. Incoming messages whose Type matches
 * the string that SendWatchBullet sends are queued in m_BulletQue; any other message is dispatched
 * as WATCH_DATA only while SpectateMainPanel is open and is dropped otherwise. SendWatch and
 * SendWatchBullet send requests on the same protocol. The on-screen message switch is stored in
 * PlayerPrefs and defaults to 1.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using Hotfix.Core;
using Hotfix.Core.Attributes;
using UnityEngine;

public class BattleWatchManager : Manager<BattleWatchManager>
{

    public MEvent<BATTLE_WATCH_TYPE_EVENT, object> OnEvent;

    public Queue<Proto_SC_WatchBattle> m_BulletQue;//观战弹幕队列
    public BarrageConfig m_BarrageConfig;//弹幕配置

    private int m_BulletSwitch;
    public int BulletSwitch
    {
        get { return m_BulletSwitch; }
        // Each assignment writes the value straight to PlayerPrefs, so it survives restarts
        // without a separate save step.
        set { m_BulletSwitch = value; PlayerPrefs.SetInt("BulletSwitch", value); }
    }
    protected override void OnInit()
    {
        base.OnInit();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, OnWatchBattleCallback);

        OnEvent = MEvent<BATTLE_WATCH_TYPE_EVENT, object>.Create();

        m_BulletQue = new Queue<Proto_SC_WatchBattle>();
        // The cast with as leaves m_BarrageConfig null if the loaded asset is not a BarrageConfig.
        m_BarrageConfig = ResourceManager.Instance.LoadAsset("Assets/Res/Prefabs/UI/ScriptableData/BarrageMessagePanel/BarrageConfig.asset", typeof(UnityEngine.Object)) as BarrageConfig;

        if (PlayerPrefs.HasKey("BulletSwitch"))
        {
            m_BulletSwitch = PlayerPrefs.GetInt("BulletSwitch");
        }
        else
        {
            m_BulletSwitch = 1;
        }
    }

    protected override void OnDisConnect()
    {

    }



    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC);

        m_BulletQue.Clear();
        m_BulletQue = null;
        m_BarrageConfig = null;
    }

    private void OnWatchBattleCallback(byte[] data)
    {
        var proto = NetManager.ReadMsg<Proto_SC_WatchBattle>(data);

        // Matched against the same Type string that SendWatchBullet sets, so these messages go to
        // the queue for later display instead of to the panel.
        if (proto.Type == "观战弹幕")
        {
            m_BulletQue.Enqueue(proto);
        }
        else if (UIManager.GetUIPanel<SpectateMainPanel>().eUIState == EUIState.OPENED)
        {
            // Delivered only while the spectate panel is open.
            OnEvent.Dispatch(BATTLE_WATCH_TYPE_EVENT.WATCH_DATA, proto);
        }

    }

    public void SendWatch(string type, int battleindex = 0, int objindex = 0)
    {
        Proto_CS_WatchBattle proto = new Proto_CS_WatchBattle();
        proto.Type = type;
        // Both indexes default to 0 when the caller omits them.
        proto.Index = battleindex;
        proto.Objindex = objindex;

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, proto);
    }

    public void SendWatchBullet(string msg)
    {
        Proto_CS_WatchBattle proto = new Proto_CS_WatchBattle();
        proto.Type = "观战弹幕";
        proto.Msg = msg;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, proto);
    }


    public void Open()
    {
        UIManager.GetUIPanel<SpectateMainPanel>().Open();
    }
}
