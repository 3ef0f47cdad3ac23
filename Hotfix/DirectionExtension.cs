/*
 * Converts between the eight-valued Direction enum, integer grid offsets and 2D vectors. It also
 * derives related values: the opposite direction, a one-step rotation, a letter code, and whether
 * a direction faces right. Reverse, Rotate and DirectionToChar treat the enum as the integers 0 to
 * 7, while the grid and vector mappings name each member explicitly. The diamond mapping and
 * GetFront are paired: the signs of a coordinate difference pick a direction, and GetFront returns
 * the unit step for that direction.
 */
using UnityEngine;

public static class DirectionExtension
{

    /// <summary>
    /// Adds or subtracts 4 to reach the opposite value in the 0–7 range, so 1 becomes 5 and 6
    /// becomes 2.
    /// </summary>
    public static Direction Reverse(this Direction direction)
    {
        int dirInt = (int)direction;
        if (dirInt >= 4)
        {
            dirInt -= 4;
        }
        else
        {
            dirInt += 4;
        }
        return (Direction)dirInt;

    }

    public static Direction Rotate(this Direction direction, bool isClockwise = true)
    {
        int dirInt = (int)direction;
        // Steps one value forward or back with wrap-around, so clockwise from 7 gives 0 and
        // counterclockwise from 0 gives 7.
        if (isClockwise)
        {
            dirInt += 1;
            if (dirInt > 7)
                dirInt = 0;
        }
        else
        {
            dirInt -= 1;
            if (dirInt < 0)
                dirInt = 7;
        }

        return (Direction)dirInt;
    }

    /// <summary>
    /// 菱形坐标差转8方向
    /// </summary>
    /// <param name="vec2Int"></param>
    /// <returns></returns>
    public static Direction DiamondVector2IntToDirection(Vector2Int vec2Int)
    {
        Direction direction;

        // Only the signs of x and y matter, so (3, -2) gives Up just as (1, -1) does. A zero
        // difference (0, 0) matches no branch and falls through to Down.
        if (vec2Int.x == 0 && vec2Int.y < 0)
        {
            direction = Direction.LeftUp;
        }
        else if (vec2Int.x > 0 && vec2Int.y < 0)
        {
            direction = Direction.Up;
        }
        else if (vec2Int.x > 0 && vec2Int.y == 0)
        {
            direction = Direction.RightUp;
        }
        else if (vec2Int.x > 0 && vec2Int.y > 0)
        {
            direction = Direction.Right;
        }
        else if (vec2Int.x == 0 && vec2Int.y > 0)
        {
            direction = Direction.RightDown;
        }
        else if (vec2Int.x < 0 && vec2Int.y > 0)
        {
            direction = Direction.Down;
        }
        else if (vec2Int.x < 0 && vec2Int.y == 0)
        {
            direction = Direction.LeftDown;
        }
        else if (vec2Int.x < 0 && vec2Int.y < 0)
        {
            direction = Direction.Left;
        }
        else
        {
            direction = Direction.Down;
        }

        return direction;
    }

    public static Vector2Int GetFront(Direction dir)
    {
        Vector2Int tempVec2Int;
        // Inverse of the diamond mapping for unit steps: each case returns the offset that
        // DiamondVector2IntToDirection maps back to the same direction, e.g. Up gives (1, -1) and
        // the default Left gives (-1, -1).
        switch (dir)
        {
            case Direction.LeftUp:
                tempVec2Int = Vector2Int.down;
                break;
            case Direction.Up:
                tempVec2Int = Vector2Int.right + Vector2Int.down;
                break;
            case Direction.RightUp:
                tempVec2Int = Vector2Int.right;
                break;
            case Direction.Right:
                tempVec2Int = Vector2Int.right + Vector2Int.up;
                break;
            case Direction.RightDown:
                tempVec2Int = Vector2Int.up;
                break;
            case Direction.Down:
                tempVec2Int = Vector2Int.left + Vector2Int.up;
                break;
            case Direction.LeftDown:
                tempVec2Int = Vector2Int.left;
                break;
            default:
                tempVec2Int = Vector2Int.left + Vector2Int.down;
                break;
        }
        return tempVec2Int;
    }

    /// <summary>
    /// 0.383 is about the sine of 22.5°, half of a 45° sector; Vector2ToDirection uses the same
    /// value as a literal.
    /// </summary>
    public const float sin22 = 0.383f;

    public static Direction Vector2ToDirection(Vector2 vec2)
    {
        // The four axis bands are tested first, so a vector close to an axis wins over the
        // diagonals: (0.2, 0.9) gives Up, (0.9, 0.2) gives Right and (0.6, 0.6) gives RightUp. The
        // bounds are absolute rather than scaled by the vector's length, and (0, 0) falls through
        // to Down.
        if (vec2.x > -0.383f && vec2.x < 0.383f && vec2.y > 0)
            return Direction.Up;

        if (vec2.x > -0.383f && vec2.x < 0.383f && vec2.y < 0)
            return Direction.Down;

        if (vec2.x < 0 && vec2.y > -0.383f && vec2.y < 0.383f)
            return Direction.Left;

        if (vec2.x > 0 && vec2.y > -0.383f && vec2.y < 0.383f)
            return Direction.Right;

        if (vec2.x > 0 && vec2.y > 0)
            return Direction.RightUp;

        if (vec2.x > 0 && vec2.y < 0)
            return Direction.RightDown;

        if (vec2.x < 0 && vec2.y > 0)
            return Direction.LeftUp;

        if (vec2.x < 0 && vec2.y < 0)
            return Direction.LeftDown;

        return Direction.Down;
    }

    public static Vector2 ToNormalizedVector2(this Direction direction)
    {
        // Diagonals are normalized so every result has length 1; RightUp gives about (0.707,
        // 0.707).
        switch (direction)
        {
            case Direction.Down:
                return Vector2.down;
            case Direction.LeftDown:
                return (Vector2.left + Vector2.down).normalized;
            case Direction.Left:
                return Vector2.left;
            case Direction.LeftUp:
                return (Vector2.left + Vector2.up).normalized;
            case Direction.Up:
                return Vector2.up;
            case Direction.RightUp:
                return (Vector2.right + Vector2.up).normalized;
            case Direction.Right:
                return Vector2.right;
            case Direction.RightDown:
                return (Vector2.right + Vector2.down).normalized;
            default:
                return Vector2.down;
        }
    }

    public static char DirectionToChar(Direction dir, int mode)
    {
        char charRed;

        int dirInt = (int)dir;
        // Mode 0 maps value 0 to 'a', 1 to 'b' and so on; any other mode uses capitals starting
        // from 'A'.
        if (mode == 0)
        {
            charRed = (char)(dirInt + 97);//"a" = 97;
        }
        else
        {
            charRed = (char)(dirInt + 65);//"A" = 65;
        }

        return charRed;
    }

    public static bool IsFlipX(this Direction direction)
    {
        // Only the three right-facing directions return true.
        return direction == Direction.RightUp ||
            direction == Direction.Right ||
            direction == Direction.RightDown;
    }
}
