// Stand-in for the Unity engine: the reader of ScriptableObject assets (.asset), in the plain text form they take here.
// First line: the ScriptableObject's type name. Then one line a field, `path value`: the path names the field (a field of
// that field after "."), the value sets it, an array's elements joined by ",". A number or text is itself, a Color or a
// Vector4 its four numbers split by spaces, a Sprite a blank sprite of that name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class AssetFile
    {
        const BindingFlags Fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        internal static ScriptableObject Read(string file)
        {
            var lines = File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
            {
                try { return a.GetTypes(); } catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
            }).FirstOrDefault(t => t.Name == lines[0] && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new FormatException(file + ": no ScriptableObject type " + lines[0]);
            var asset = ScriptableObject.CreateInstance(type);
            foreach (var line in lines.Skip(1))
            {
                int space = line.IndexOf(' ');
                var path = (space < 0 ? line : line.Substring(0, space)).Split('.');
                object owner = asset;
                for (int i = 0; i < path.Length - 1; i++)
                    owner = owner.GetType().GetField(path[i], Fields).GetValue(owner);
                var field = owner.GetType().GetField(path[path.Length - 1], Fields) ?? throw new FormatException(file + ": no field " + line);
                string text = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (field.FieldType.IsArray)
                {
                    var parts = text.Length == 0 ? new string[0] : text.Split(',');
                    var array = Array.CreateInstance(field.FieldType.GetElementType(), parts.Length);
                    for (int i = 0; i < parts.Length; i++)
                        array.SetValue(Value(field.FieldType.GetElementType(), parts[i].Trim()), i);
                    field.SetValue(owner, array);
                }
                else
                    field.SetValue(owner, Value(field.FieldType, text));
            }
            return asset;
        }

        static object Value(Type type, string text)
        {
            float[] numbers() => text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(Sprite)) return Sprite.Blank(text);
            if (type == typeof(Color)) { var n = numbers(); return new Color(n[0], n[1], n[2], n[3]); }
            if (type == typeof(Vector4)) { var n = numbers(); return new Vector4(n[0], n[1], n[2], n[3]); }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
