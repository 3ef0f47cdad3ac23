using QRCoder;
using UnityEngine;

/// <summary>
/// Draws a QR code of a text (a pay link, a share link) into a texture of the given size, dark
/// modules black on white, the code scaled to fill the texture.
/// </summary>
public class QRCodeTool
{
    public Texture2D NormalEncodeQRCode(string content, Vector2Int size)
    {
        using (var generator = new QRCodeGenerator())
        using (QRCodeData data = generator.CreateQrCode(content ?? string.Empty, QRCodeGenerator.ECCLevel.M))
        {
            var modules = data.ModuleMatrix;
            int count = modules.Count;
            int width = Mathf.Max(size.x, count);
            int height = Mathf.Max(size.y, count);
            var texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
            var pixels = new Color32[width * height];
            Color32 dark = new Color32(0, 0, 0, 255), light = new Color32(255, 255, 255, 255);
            for (int y = 0; y < height; y++)
            {
                // Texture rows go bottom up, the code's rows top down.
                int row = (height - 1 - y) * count / height;
                for (int x = 0; x < width; x++)
                {
                    pixels[y * width + x] = modules[row][x * count / width] ? dark : light;
                }
            }
            texture.SetPixels32(pixels);
            texture.Apply();
            return texture;
        }
    }
}
