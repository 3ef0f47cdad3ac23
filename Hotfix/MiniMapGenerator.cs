using System.Collections;
using UnityEngine;

/// <summary>
/// Draws the current floor into miniMapTextureToDraw, one pixel a tile (row 0 at the top):
/// walkable ground, blocked tiles and warp tiles in the colours InitAutoMapColor sets.
/// GenerateMiniMap draws a few rows a frame; CancelDrawing stops it.
/// </summary>
public class MiniMapGenerator
{
    private const int RowsPerFrame = 32;

    public Texture2D miniMapTextureToDraw;
    private Color groundColor;
    private Color wallColor;
    private Color warpColor;
    private bool cancelled;

    public MiniMapGenerator()
    {
        InitAutoMapColor();
    }

    public void InitAutoMapColor()
    {
        groundColor = new Color(0.86f, 0.80f, 0.62f, 1f);
        wallColor = new Color(0.25f, 0.22f, 0.18f, 1f);
        warpColor = Color.red;
    }

    public void CancelDrawing()
    {
        cancelled = true;
    }

    public void DrawMiniMap(MAP_MIN_TYPE type)
    {
        IEnumerator drawing = GenerateMiniMap(type);
        while (drawing.MoveNext())
        {
        }
    }

    public IEnumerator GenerateMiniMap(MAP_MIN_TYPE type)
    {
        cancelled = false;
        MapManager map = MonoSingleton<MapManager>.instance;
        MapData data = map.currentMapData;
        if (miniMapTextureToDraw == null || miniMapTextureToDraw.width != data.width || miniMapTextureToDraw.height != data.height)
        {
            miniMapTextureToDraw = new Texture2D(Mathf.Max(1, data.width), Mathf.Max(1, data.height));
        }
        for (int y = 0; y < data.height; y++)
        {
            if (cancelled)
                yield break;
            for (int x = 0; x < data.width; x++)
            {
                Color color = map.IsWarpPoint(x, y) ? warpColor : data.IsWalkable(x, y) ? groundColor : wallColor;
                miniMapTextureToDraw.SetPixel(x, data.height - 1 - y, color);
            }
            if ((y + 1) % RowsPerFrame == 0)
            {
                yield return null;
            }
        }
        miniMapTextureToDraw.Apply();
    }
}
