/// <summary>
/// The 2024 round of the collect-characters activity ("集字纳福信息24"): the same page as the 2023
/// round (NationalDayChildPanel) on its own view.
/// </summary>
public class MidAutumnChildPanel : NationalDayChildPanel, IUIGeneral
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/midautumnchildpanel.prefab";

    public new string GetResPath()
    {
        return RESPATH;
    }
}
