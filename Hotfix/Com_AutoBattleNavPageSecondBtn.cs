/// <summary>
/// A second-level tab of the auto battle navigation tree (a spot of a region): its name, the child index it stands for and its highlight; a click hands the index to the panel.
/// </summary>
public class Com_AutoBattleNavPageSecondBtn : Com_AutoBattleNavPageBtn
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/autobattlenavigationpanel/com_autobattlenavpagesecondbtn.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }
}
