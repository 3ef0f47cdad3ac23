using UnityEngine;

/// <summary>
/// The map's side of the player: the player's entity, the floor it stands on, and the joystick's
/// walk.
/// </summary>
public partial class MapManager
{
    private CharacterEntity player;

    /// <summary>
    /// Binds the map to the player's entity and loads the player's floor when another is shown.
    /// </summary>
    public void InitPlayerReference()
    {
        player = Manager<PlayerManager>.Instance.playerEntity;
        var data = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid);
        if (data != null && data.floor != currentFloor)
        {
            LoadFloor(data.floor, data.mapId);
        }
    }

    /// <summary>
    /// The joystick points at a world position: the player walks to its tile.
    /// </summary>
    public void JoyStickUpdateMouse(Vector2 worldPos)
    {
        var location = WorldPosToLocation(worldPos, true);
        if (player == null || location == player.location || !currentMapData.IsWalkable(location.x, location.y))
        {
            return;
        }
        player.MoveTo(location);
    }
}
