using System;
using System.Text;
using UnityEngine;

public static class CommonUtils
{
    /// <summary>
    /// Calls the action after the given number of update beats.
    /// </summary>
    public static int DelayFrameDoAction(int frameCount, Action action)
    {
        return Timer.AddFrameInvoke(frameCount, action);
    }

    /// <summary>
    /// Calls the action once after the given seconds (real seconds with ignoreTimeScale);
    /// disposing the result first cancels it.
    /// </summary>
    public static IDisposable DelaySecondDoAction(float seconds, Action action, bool ignoreTimeScale = false)
    {
        Timer timer = Timer.Create(action, seconds, 1, ignoreTimeScale);
        timer.Start();
        return UniRx.Disposable.Create(timer.Stop);
    }

    /// <summary>
    /// The number written with the digit sprites of the text's sprite asset: 205 gives
    /// "&lt;sprite=2&gt;&lt;sprite=0&gt;&lt;sprite=5&gt;".
    /// </summary>
    public static string FormatNumToSpriteNum(long num)
    {
        StringBuilder builder = new StringBuilder();
        foreach (char c in num.ToString())
        {
            builder.Append(c == '-' ? "-" : "<sprite=" + c + ">");
        }
        return builder.ToString();
    }

    /// <summary>
    /// A copy of the texture scaled so that its longer side is maxSize.
    /// </summary>
    public static Texture2D ScaleImg(Texture2D source, int maxSize)
    {
        float scale = (float)maxSize / Mathf.Max(source.width, source.height);
        int width = Mathf.Max(1, Mathf.RoundToInt(source.width * scale));
        int height = Mathf.Max(1, Mathf.RoundToInt(source.height * scale));
        Texture2D result = new Texture2D(width, height, TextureFormat.RGB24, false);
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                result.SetPixel(x, y, source.GetPixelBilinear((x + 0.5f) / width, (y + 0.5f) / height));
            }
        }
        result.Apply();
        return result;
    }
}
