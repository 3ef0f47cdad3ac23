/// <summary>
/// The 头饰s the character owns, with the one in use marked; clicking another sends "使用头饰" with its id.
/// </summary>
public class HeadGearChildPanel : FrameListChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/headgearchildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }

    protected override string UseRequest => "使用头饰";
}
