/// <summary>
/// Data for the change-name dialog that NotifyManager.ShowChangeName opens; its type says what is
/// renamed.
/// </summary>
public class ChangeNameData
{
    public enum ChangeNameType
    {
        Pet,
        Player,
        Stall,
    }
}
