using cfg.Pet;
using UnityEngine;

/// <summary>
/// A character shown in a screen: its UICharacterDisplay on the widget's nodes (turning on click)
/// and, for players, the name and level. Destroy releases the display.
/// </summary>
public class UICharacterEntity : ECSEntity
{
    public UICharacterDisplay UIDisplaySys { get; private set; }
    private UICharacterUINodes nodes;

    public UICharacterEntity(UICharacterUINodes nodes)
    {
        this.nodes = nodes;
        UIDisplaySys = UICharacterDisplay.Create(nodes.uiCharacterDisplay, true, this);
    }

    /// <summary>
    /// Shows animation animId idle; an awakened figure gets its outline, a halo id above 0 its halo.
    /// </summary>
    public void SetData(int animId, bool isAwake = true, int haloId = -1)
    {
        UIDisplaySys.SetCharacter((uint)animId);
        UIDisplaySys.SetOutline(isAwake);
        UIDisplaySys.SetHalo(haloId);
        UIDisplaySys.PlayIdle();
    }

    /// <summary>
    /// A perfect pet shows its pet skin, without outline.
    /// </summary>
    public void SetPetData(PetData pet, bool isOpenOutline = true)
    {
        int animId = (int)pet.data.AnimationDataID;
        if (pet.isPrefectPet)
        {
            animId = Manager<PetManager>.Instance.GetPerfectPetSkin(animId);
            isOpenOutline = false;
        }
        SetData(animId, isOpenOutline);
    }

    public void SetPetData(EnemyCommBaseConfig config, bool isOpenOutline = true)
    {
        SetData(config.ETIMGNUMBER, isOpenOutline);
    }

    /// <summary>
    /// Shows the player's figure (body, weapon, headdress) with name and level on the nodes.
    /// </summary>
    public void SetPlayerData(PlayerData player)
    {
        if (player == null)
        {
            return;
        }
        UIDisplaySys.SetCharacter(player.animationDataID, player.weaponsAnimid, player.baseAnimid);
        UIDisplaySys.SetAccessory(player.headDress);
        UIDisplaySys.PlayIdle();
        if (nodes.txtCharacterName != null)
        {
            nodes.txtCharacterName.text = player.name;
        }
        if (nodes.levelName != null)
        {
            nodes.levelName.text = $"LV.{player.level}";
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIDisplaySys = null;
        nodes = null;
    }
}
