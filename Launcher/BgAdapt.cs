/*
 * Scales a RectTransform background up uniformly, once in Awake, when the screen is wider or
 * taller in pixels than the rect's size.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class BgAdapt : MonoBehaviour
{
    void Awake()
    {
        RectTransform rt = this.transform as RectTransform;
        Vector2 size = rt.sizeDelta;
        // Only the aspect ratios drive the scale; when they are equal the scale stays 1.
        if (Screen.width > size.x || Screen.height > size.y)
        {
            float ratio = size.x / size.y;
            float screenRatio = (float)Screen.width / (float)Screen.height;
            float scale = 1f;
            if (screenRatio > ratio)
            {
                // For example, a 1920x1080 rect (1.778) on a 2560x1080 screen (2.370) gets scale
                // 2.370 / 1.778 ≈ 1.333.
                scale = screenRatio / ratio;
            }
            else { 
                scale = ratio / screenRatio;
            }
            transform.localScale = new Vector3(scale, scale, 1);
        }
    }

}
