/*
 * Marker attribute for Unity fields; it takes no arguments and stores nothing.
 */
using UnityEngine;

public class CDNUrlAttribute : PropertyAttribute
{
    public CDNUrlAttribute()
    {
    }
}
