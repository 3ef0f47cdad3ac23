/// <summary>
/// A HUD text (a name over a map entity): a TextMeshProUGUI that an AntText draws in the batch of
/// its AntCanvas.
/// </summary>
public class HudText_TMPUGUI : TMPro.TextMeshProUGUI
{
}
