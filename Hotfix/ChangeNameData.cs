using System;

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

    public string content;
    public string title;
    /// <summary>The name the field starts with.</summary>
    public string defaultName;
    public Action<string> callback;
    public ChangeNameType type;
}
