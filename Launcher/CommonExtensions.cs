/*
 * Extension helpers used across the launcher. They build a reflection-based text dump of an
 * object's public state, remove every child under a Transform, and look up an enum value's
 * DescriptionAttribute text. They also test whether a world position is in a camera's view and
 * wrap Unity's logging. The logging wrappers carry Conditional("DEVELOP"), so the compiler drops
 * their calls, arguments included, from builds without that symbol; they never read the receiver
 * object.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// 通用扩展.
/// </summary>
public static class CommonExtensions
{
    #region Common

    /// <summary>
    /// Builds "{name:value,...}" from public instance fields, then public instance properties; with
    /// format true, the braces and separators get line breaks. Fields of class type, or of
    /// non-primitive, non-enum struct type, are expanded by calling this method recursively.
    /// Strings, StringBuilders, primitives and enums use ToString.
    /// </summary>
    public static string GetDebugMessage(this object obj, bool format = false)
    {
        if (obj == null) return "null";
        var sb = new StringBuilder();
        if (format)
        {
            sb.Append("\n{\n");
        }
        else
        {
            sb.Append("{");
        }
        Type t = obj.GetType();
        //仅获取字段
        FieldInfo[] filedInfo = t.GetFields(BindingFlags.Public | BindingFlags.Instance);

        int count = filedInfo.Length;
        for (int i = 0; i < count; i++)
        {
            FieldInfo itemInfo = filedInfo[i];

            Type itemInfoType = itemInfo.FieldType;
            // Array and generic fields, such as lists, are skipped entirely, name included.
            if (!itemInfoType.IsArray && !itemInfoType.IsGenericType)
            {
                sb.Append(itemInfo.Name);
                sb.Append(":");
                object value = itemInfo.GetValue(obj);
                // If reading or expanding a value throws, the exception is swallowed and the entry
                // keeps only its name and colon.
                try
                {
                    if (value != null)
                    {
                        //如果是类/或者结构体走以下流程
                        if (((!(value is string || value is StringBuilder) && itemInfoType.IsClass) || (itemInfoType.IsValueType && !itemInfoType.IsPrimitive && !itemInfoType.IsEnum)))
                        {
                            sb.Append(value.GetDebugMessage(format));
                        }
                        else
                        {
                            sb.Append(value.ToString());
                        }
                    }
                    else
                    {
                        sb.Append("null");
                    }
                }
                catch (Exception)
                {
                }
                if (i < count - 1)
                {
                    if (format)
                    {
                        sb.Append(",\n");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
        }

        //仅获取属性
        PropertyInfo[] proInfo = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        count = proInfo.Length;
        for (int i = 0; i < count; i++)
        {
            PropertyInfo itemInfo = proInfo[i];
            //去除数组类型
            if (itemInfo.PropertyType.IsArray)
                continue;
            sb.Append(itemInfo.Name);
            sb.Append(":");
            object value = itemInfo.GetValue(obj, null);
            if (value != null)
            {
                // Property values only go through ToString and are never expanded recursively.
                sb.Append(value.ToString());
            }
            else
            {
                sb.Append("null");
            }
            if (i < count - 1)
            {
                if (format)
                {
                    sb.Append(",\n");
                }
                else
                {
                    sb.Append(",");
                }
            }
        }

        if (format)
        {
            sb.Append("\n}");
        }
        else
        {
            sb.Append("}");
        }
        return sb.ToString();
    }

    public static void RemoveChildren(this Transform t)
    {
        bool isPlayMode = Application.isPlaying;
        // Always takes child 0. In play mode, Destroy is deferred to the end of the frame, so the
        // child is first detached with SetParent(null); this lowers childCount and lets the loop
        // end. In edit mode, DestroyImmediate removes the child at once.
        while (t.childCount != 0)
        {
            Transform trans = t.GetChild(0);
            if (isPlayMode)
            {
                trans.SetParent(null);
                UnityEngine.Object.Destroy(trans.gameObject);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(trans.gameObject);
            }
        }
    }

    public static string GetDescription(this Enum enumValue)
    {
        // Reads the DescriptionAttribute on the enum field named by the value and returns its
        // description text. Returns an empty string when the field has no such attribute.
        DescriptionAttribute attribute = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttribute<DescriptionAttribute>();
        if (attribute != null)
            return attribute.description;
        else
            return string.Empty;
    }

    public static bool ContainsWorldPosition(this Camera camera, Vector3 position)
    {
        // Viewport x and y run from 0 to 1 across the view, and z is the distance in front of the
        // camera. A point at (0.5, 0.5, 10) counts as visible; one with z of -3 is behind the
        // camera and does not.
        Vector3 cameraPosition = camera.WorldToViewportPoint(position);
        Rect renderArea = new Rect(0f, 0f, 1f, 1f);

        return cameraPosition.z > 0f && renderArea.Contains(cameraPosition);
    }

    [Conditional("DEVELOP")]
    public static void DrawBounds(this Bounds bounds, Color color)
    {
        Vector3 p1 = new Vector3(bounds.center.x - bounds.extents.x, bounds.center.y + bounds.extents.y);
        Vector3 p2 = new Vector3(bounds.center.x - bounds.extents.x, bounds.center.y - bounds.extents.y);
        Vector3 p3 = new Vector3(bounds.center.x + bounds.extents.x, bounds.center.y - bounds.extents.y);
        Vector3 p4 = new Vector3(bounds.center.x + bounds.extents.x, bounds.center.y + bounds.extents.y);
    }
    #endregion

    #region Debug 扩展
    [Conditional("DEVELOP")]
    public static void Log(this object obj, string message)
    {
        UnityEngine.Debug.Log(message);
    }
    [Conditional("DEVELOP")]
    public static void LogError(this object obj, string message)
    {
        UnityEngine.Debug.LogError(message);
    }
    [Conditional("DEVELOP")]
    public static void LogWarning(this object obj, string message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
    [Conditional("DEVELOP")]
    public static void LogException(this object obj, Exception exception)
    {
        UnityEngine.Debug.LogException(exception);
    }
    #endregion
}
