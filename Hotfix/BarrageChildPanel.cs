/// <summary>
/// The 观战弹幕框s the character owns, with the one in use marked; clicking another sends "使用观战弹幕框" with its id.
/// </summary>
public class BarrageChildPanel : FrameListChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/barragechildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }

    protected override string UseRequest => "使用观战弹幕框";
}
