/// <summary>
/// A filter on the units a BattleRoleSelector may pick. The selector keeps one but reads nothing
/// from it yet, so it holds nothing.
/// </summary>
public class SelectFilter
{
}
