using UnityEngine;

/// <summary>
/// The AntGraphic of a HUD text: the HudText_TMPUGUI on its object, shown in its AntCanvas' batch
/// while IsNeedRender is set.
/// </summary>
[RequireComponent(typeof(HudText_TMPUGUI))]
public class AntText : AntGraphic
{
}
