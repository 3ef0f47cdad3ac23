/// <summary>
/// Requests accompany data from the server and keeps, in headData, the last reply whose Type is
/// "头像数据"; each newer reply of that type replaces it, and OnDestroy clears it. Open sends exactly
/// that request type. Replies of any other type are decoded and ignored. The network handler
/// registered in OnInit is unregistered in OnDestroy.
/// </summary>
public class MercenaryManager : Manager<MercenaryManager>
{
    public MEvent<object> OnEvent;
    public Proto_SC_Accompany headData;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC, OnAccompanyCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        headData = null;
    }

    private void OnAccompanyCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Accompany>(data);
        if (msg.Type == "头像数据")
        {
            headData = msg;
        }
    }

    public void Open()
    {
        SendMercenary("头像数据");
    }

    public void SendMercenary(string type, int id = 0)
    {
        var msg = new Proto_CS_Accompany();
        msg.Type = type;
        msg.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC, msg);
    }
}
