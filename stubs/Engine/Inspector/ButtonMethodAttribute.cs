// Stand-in for the inspector attribute that draws a button (or input/toggle) calling a method of
// the component in the editor. Outside the editor it only keeps its values.
using System;

public enum EButtonMethodStyle
{
    Input,
    Toggle,
}

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class ButtonMethodAttribute : Attribute
{
    public readonly string MethodName;
    public readonly string Label;
    public readonly EButtonMethodStyle Style;

    public ButtonMethodAttribute(string methodName, string label, EButtonMethodStyle style)
    {
        MethodName = methodName;
        Label = label;
        Style = style;
    }
}
