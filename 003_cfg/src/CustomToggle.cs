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

    /// <summary>Writes the toggle's label (its text child).</summary>
    public void SetTitle(string title)
    {
        var label = GetComponentInChildren<TMPro.TextMeshProUGUI>(true);
        if (label != null)
            label.text = title;
    }
}
