using System;

/// <summary>
/// The display text of an enum value (read by CommonExtensions.GetDescription).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DescriptionAttribute : Attribute
{
    public string description;

    public DescriptionAttribute(string description)
    {
        this.description = description;
    }
}
