/// <summary>
/// Talking to NPCs: asks the server for an NPC's window, opens the window it sends (the NPC store)
/// or hands it on as WINDOWS_MESSAGE, and sends what is chosen in it back.
/// </summary>
public class NpcManager : Manager<NpcManager>
{
    /// <summary>The window type of an NPC store (buy, sell, repair, appraisal, exchange).</summary>
    public const int WINDOW_SHOP = 1;

    public MEvent<NPC_TYPE_EVENT, object> OnEvent;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<NPC_TYPE_EVENT, object>.Create();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_WINDOWS_FUNC, OnWindowsCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_WINDOWS_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
    }

    /// <summary>
    /// A store window opens the NPC store, or refreshes it when it is open already; close takes it
    /// down.
    /// </summary>
    private void OnWindowsCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_Windows>(data);
        if (info.Close)
        {
            OnEvent.Dispatch(NPC_TYPE_EVENT.CLOSE_NPC_SHOP, null);
            return;
        }
        var bundle = new UI_WMDataBundle { windowType = info.WindowType, seqno = info.Seqno, objindex = info.Objindex, Extensions = info.Extensions };
        if (info.WindowType != WINDOW_SHOP)
        {
            OnEvent.Dispatch(NPC_TYPE_EVENT.WINDOWS_MESSAGE, bundle);
            return;
        }
        if (UIManager.IsPanleOpen<NPCStorePanel>())
        {
            OnEvent.Dispatch(NPC_TYPE_EVENT.REFRESH_NPC_SHOP, bundle);
        }
        else
        {
            UIManager.GetUIPanel<NPCStorePanel>().Open(bundle);
        }
    }

    public void SendLookNpc(byte dir, int objindex)
    {
        var info = new Proto_CS_LookNpc();
        info.Dir = dir;
        info.Objindex = objindex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, info);
    }

    public void SendWindows(int x, int y, int seqno, int objindex, int select, string data, int windowType, string uid, PROTO_CURRENCY curr)
    {
        var info = new Proto_CS_Windows();
        info.X = x;
        info.Y = y;
        info.Seqno = seqno;
        info.Objindex = objindex;
        info.Select = select;
        info.Data = data;
        info.WindowType = windowType;
        info.Curr = curr;
        info.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_WINDOWS_FUNC, info);
    }
}
