/// <summary>
/// The 聊天框s the character owns, with the one in use marked; clicking another sends "使用聊天框" with its id.
/// </summary>
public class ChatBoxChildPanel : FrameListChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/chatboxchildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }

    protected override string UseRequest => "使用聊天框";
}
