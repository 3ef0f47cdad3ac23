using UnityEngine;

/// <summary>
/// The map's side of the player: the player's entity, the floor it stands on, and his walks by the
/// joystick and by a press on the map.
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

    /// <summary>
    /// A press on the map (InputManager leaves out those on the UI) sends the player to the tile
    /// under it and marks it, unless he is just turning to an NPC he clicked; a press on a clicked NPC's
    /// figure is one on its tile. Only the walk to an NPC that stands on that tile goes on waiting for him.
    /// </summary>
    private void onClickMap(Vector2 screenPos)
    {
        if (player == null || IsNpcLookFlag)
        {
            return;
        }
        Vector2 worldPos = CameraManager.instance.MainCamera.ScreenToWorldPoint(screenPos);
        var location = WorldPosToLocation(worldPos, true);
        foreach (var npc in EntityDataHolder.characterDownDatas.Values)
        {
            if (npc.trigger.OverlapPoint(worldPos)) location = new Vector2Int(npc.data.x, npc.data.y);
        }
        NPCEntity.checkNpcDown(location);
        if (player.MoveTo(location) != 0)
        {
            SetClickFlagLocation(location);
        }
    }

    private void OnDestroy()
    {
        Manager<InputManager>.Instance.OnClickDown -= onClickMap;
    }
}
