using System;
using UnityEngine;

/// <summary>
/// What PetInfoPanel is opened with: the pet, the action its button offers, the callback for that
/// action (action, pet index), the callback when the panel hides, and where the panel is placed.
/// </summary>
public class PetInfoData
{
    public Proto_PetInfo info;
    public PET_INFO_CLICK_TYPE type;
    public Action<PET_INFO_CLICK_TYPE, int> _callback;
    public Action _hidecallback;
    public Vector2 anchoredPosition;
}
