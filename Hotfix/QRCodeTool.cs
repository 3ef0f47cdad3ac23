using UnityEngine;
using ZXing;
using ZXing.QrCode;

/// <summary>
/// Draws a QR code of a text (a pay link, a share link) into a texture of the given size, dark
/// modules black on white, the code scaled to fill the texture.
/// </summary>
public class QRCodeTool
{
    public Texture2D NormalEncodeQRCode(string content, Vector2Int size)
    {
        var matrix = new QRCodeWriter().encode(content ?? string.Empty, BarcodeFormat.QR_CODE, size.x, size.y);
        int width = matrix.Width, height = matrix.Height;
        var texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        var pixels = new Color32[width * height];
        Color32 dark = new Color32(0, 0, 0, 255), light = new Color32(255, 255, 255, 255);
        for (int y = 0; y < height; y++)
        {
            // Texture rows go bottom up, the code's rows top down.
            for (int x = 0; x < width; x++)
            {
                pixels[y * width + x] = matrix[x, height - 1 - y] ? dark : light;
            }
        }
        texture.SetPixels32(pixels);
        texture.Apply();
        return texture;
    }
}
