using TMPro;
using UnityEngine;

/// <summary>
/// The game's dropdown: a TMP_Dropdown whose arrow (the child named "Arrow") can be turned, so the
/// list can open upwards or downwards.
/// </summary>
public class TMP_CustomDropdown : TMP_Dropdown
{
    public float Rotation_Z
    {
        get
        {
            Transform arrow = transform.Find("Arrow");
            return arrow != null ? arrow.localEulerAngles.z : 0f;
        }
        set
        {
            Transform arrow = transform.Find("Arrow");
            if (arrow != null)
            {
                arrow.localEulerAngles = new Vector3(0, 0, value);
            }
        }
    }
}
