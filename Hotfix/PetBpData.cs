/// <summary>
/// What PetBpPanel opens with: the owner's uid and the pet's index.
/// </summary>
public class PetBpData
{
    public string uid;
    public int index;
}
