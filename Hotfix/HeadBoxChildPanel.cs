/// <summary>
/// The 头像框s the character owns, with the one in use marked; clicking another sends "使用头像框" with its id.
/// </summary>
public class HeadBoxChildPanel : FrameListChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/headboxchildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }

    protected override string UseRequest => "使用头像框";
}
