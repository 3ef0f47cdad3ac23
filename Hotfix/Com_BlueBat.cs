/// <summary>
/// The blue value bar (mana): the same bar as Com_RedBat on its own view.
/// </summary>
public class Com_BlueBat : Com_RedBat
{
}
