using UnityEngine.UI;

/// <summary>
/// The game's toggle: a Toggle whose state can also be set without raising onValueChanged.
/// </summary>
public class CustomToggle : Toggle
{
    public bool IsOn
    {
        get => isOn;
        set => isOn = value;
    }

    public void SetIsOnWithoutInvoke(bool value)
    {
        SetIsOnWithoutNotify(value);
    }
}
