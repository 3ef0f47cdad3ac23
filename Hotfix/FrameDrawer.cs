using System.Collections.Generic;

/// <summary>
/// Keeps the battle selection frames that are up, so that leaving a battle takes them all down.
/// </summary>
public static class FrameDrawer
{
    private static readonly HashSet<FrameItem> s_Shown = new HashSet<FrameItem>();

    public static int ShownCount => s_Shown.Count;

    public static void SetShown(FrameItem frame, bool shown)
    {
        if (shown)
        {
            s_Shown.Add(frame);
        }
        else
        {
            s_Shown.Remove(frame);
        }
    }

    public static void Clear()
    {
        foreach (var frame in new List<FrameItem>(s_Shown))
        {
            if (frame)
            {
                frame.Resert();
            }
        }
        s_Shown.Clear();
    }
}
