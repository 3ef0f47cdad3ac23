/*
 * Shared constants for the hotfix rendering code: the animator id range, the world-to-pixel ratio,
 * common colors, layer indices and sort layer names.
 */
using UnityEngine;

public static class HotfixDef
{
    public const uint DefaultReplaceAnimId = 100002;

    public const uint ANI_ID_START = 100000;
    public const uint ANI_ID_END = 180000;

    public const uint MAX_MAPPED_SPRITE_COUNT = 500000;

    public const int INVISIBLE_MAP_SPRITE_ID = 999;

    public const float DEFAULT_ANIMATION_SPEED = 1f;
    
    /// <summary>
    /// Multiplied in to turn world units into UI pixels, so a scale of 1.5 becomes 150.
    /// </summary>
    public const float DISTANCE_PIXEL_RATIO = 100;

    public static Color ColorWhiteTransparent = new Color(1, 1, 1, 0);
    public static Color ColorWhite = Color.white;
    public static Color ColorPurple = new Color(0.9687f, 0.6353f, 1, 1);

    public static int DefaultLayer = 0;
    public static int DepthLayer = 7;
    public static int BuildingLayer = 6;

    public static string DefaultSortLayer = "Default";
    public static string TileSortLayer = "Tile";

    /// <summary>
    /// Both bounds are inclusive, so 100000 and 180000 are animator ids and 99999 and 180001 are
    /// not.
    /// </summary>
    public static bool CheckIsAnimator(uint no)
    {
        return no >= ANI_ID_START && no <= ANI_ID_END;
    }
}
