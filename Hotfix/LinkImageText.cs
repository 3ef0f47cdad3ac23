using UnityEngine.UI;

/// <summary>
/// The text of a broadcast: a rich text line that BroadcastPanel's TextMove runs across.
/// </summary>
public class LinkImageText : Text
{
}
