using UnityEngine;

/// <summary>
/// Screen adaption of the AOT side's panels: keeps the panel's RectTransform clear of the screen notches.
/// </summary>
public class UIAdpatAot : MonoBehaviour
{
    protected virtual void Awake()
    {
        AppManager.OnNotchAreaChanged += adaptNotch;
        adaptNotch();
    }

    private void adaptNotch()
    {
        var rect = transform as RectTransform;
        if (rect == null)
            return;
        rect.offsetMin = new Vector2(AppManager.TopNotchSize, 0);
        rect.offsetMax = new Vector2(-AppManager.BottomNotchSize, 0);
    }

    protected virtual void OnDestroy()
    {
        AppManager.OnNotchAreaChanged -= adaptNotch;
    }
}
