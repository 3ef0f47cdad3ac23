using UnityEngine;

/// <summary>
/// Holds the references of a view in a fixed order; panels and widgets bind them by index
/// (ReferenceMap[i] as T). The view loader fills ReferenceMap from the view file.
/// </summary>
public class ReferenceCollector : MonoBehaviour
{
    public Object[] ReferenceMap;
}
