using UnityEngine.UI;

/// <summary>
/// The hot-update side's art loading on top of ResourceManager: head icons of pets and players by
/// their picture number.
/// </summary>
public class ResourceManagerHotfix : Manager<ResourceManagerHotfix>
{
    public const string PetHeadIconPath = "assets/res/art/ui/headicon/pet/{0}.png";
    public const string PlayerHeadIconPath = "assets/res/art/ui/headicon/player/{0}.png";

    public void SetPetHeadIcon(Image image, uint headId)
    {
        image.LoadSpriteFromProject(string.Format(PetHeadIconPath, headId));
    }

    public void SetPlayerHeadIcon(Image image, uint headId)
    {
        image.LoadSpriteFromProject(string.Format(PlayerHeadIconPath, headId));
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }
}
