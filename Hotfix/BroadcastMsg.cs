/// <summary>
/// One broadcast that runs across the top of the screen (NotifyManager.BroadcastMsgs, BroadcastPanel).
/// </summary>
public class BroadcastMsg
{
    public string msg;
}
