using UnityEngine;

/// <summary>
/// The blur image effect on the main camera. Drawing is the engine's; the game only turns it off
/// and on around screen captures.
/// </summary>
public class GaussBlur : MonoBehaviour
{
}
