/*
 * Marker attribute for Unity fields, with no constructor arguments or stored data.
 */
using UnityEngine;

public class CDNSubPathAttribute : PropertyAttribute
{
    public CDNSubPathAttribute()
    {
    }
}
