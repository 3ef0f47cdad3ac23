// Stand-in for the Unity engine: GraphicRaycaster, which finds the raycast-target graphics of its canvas under a
// screen point (later in the hierarchy = in front).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
}
