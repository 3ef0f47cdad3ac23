/// <summary>What PetMainPanel is opened with: whose pets, the slot shown first (-1 for none) and the page (-1 for the default).</summary>
public class OpenPetData
{
    public string uid;
    public int index = -1;
    public int openPage = -1;
}
