using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's toggle: a Toggle whose state can also be set without raising onValueChanged.
/// </summary>
public class CustomToggle : Toggle
{
    /// <summary>
    /// Shared by every CustomToggle, as CustomButton's: on each click the subscribers get the world
    /// position of the toggle.
    /// </summary>
    public static event Action<Vector3> OnClickEffect;

    /// <summary>Raised on a double click with the toggle's state (pet lists open the pet on it).</summary>
    public event Action<bool> OnDoubleClick;

    /// <summary>Sets the state and raises onValueChanged, also when it is already so (makePanel sets an open tab on
    /// again to build it anew).</summary>
    public bool IsOn
    {
        get => isOn;
        set
        {
            if (isOn == value) onValueChanged.Invoke(value);
            else isOn = value;
        }
    }

    public void SetIsOnWithoutInvoke(bool value)
    {
        SetIsOnWithoutNotify(value);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        OnClickEffect?.Invoke(transform.position);
        if (eventData.clickCount == 2)
            OnDoubleClick?.Invoke(isOn);
    }

    /// <summary>The label shown while on: the text named Txt_Name under the toggle.</summary>
    public TMPro.TextMeshProUGUI Txt_Name => Label("Txt_Name");

    /// <summary>The label shown while off: the text named Txt_UnName under the toggle.</summary>
    public TMPro.TextMeshProUGUI Txt_UnName => Label("Txt_UnName");

    private TMPro.TextMeshProUGUI Label(string name)
    {
        return Array.Find(GetComponentsInChildren<TMPro.TextMeshProUGUI>(true), t => t.name == name);
    }

    /// <summary>Writes the toggle's label (its text child).</summary>
    public void SetTitle(string title)
    {
        var label = GetComponentInChildren<TMPro.TextMeshProUGUI>(true);
        if (label != null)
            label.text = title;
    }
}
