// Stand-in for the inspector attribute that shows a field read-only in the editor.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class DisplayOnlyAttribute : Attribute
{
}
