/// <summary>
/// Tribe values passed to PetManager.SendRidePetMsg.
/// </summary>
public static class PetIndex
{
    /// <summary>
    /// No tribe filter (PetRideChildPanel sends -1 when no tribe is selected).
    /// </summary>
    public const int All = -1;
}
