// Stand-in for the Unity engine: Shader, Material and MaterialPropertyBlock. They keep property values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        internal static readonly PropertyStore globals = new PropertyStore();

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Any non-empty name gives a shader, made on the first request, while Unity returns
            // null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out var s) || s == null) shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }
        public static void SetGlobalTexture(int nameID, Texture value) => globals.Set(nameID, value);
    }

    internal class PropertyStore
    {
        internal readonly Dictionary<int, object> values = new Dictionary<int, object>();
        internal readonly HashSet<string> keywords = new HashSet<string>();
        public void Set(int id, object v) => values[id] = v;
        public object Get(int id) => values.TryGetValue(id, out var v) ? v : null;
        public PropertyStore Copy()
        {
            var p = new PropertyStore();
            foreach (var kv in values) p.values[kv.Key] = kv.Value;
            p.keywords.UnionWith(keywords);
            return p;
        }
    }

    public class Material : Object
    {
        PropertyStore props = new PropertyStore();

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; name = source.name; renderQueue = source.renderQueue; props = source.props.Copy(); }
        internal override Object CloneAsset() => new Material(this);

        /// <summary>
        /// Always true here, while Unity answers from the material's shader.
        /// </summary>
        public bool HasProperty(int nameID) => true;
        public bool HasFloat(string name) => props.Get(Shader.PropertyToID(name)) is float;
        public void SetTexture(int nameID, Texture value) => props.Set(nameID, value);
        public void SetFloat(int nameID, float value) => props.Set(nameID, value);
        public void SetInt(int nameID, int value) => SetFloat(nameID, value);
        public void SetColor(int nameID, Color value) => props.Set(nameID, value);
        public void SetVector(int nameID, Vector4 value) => props.Set(nameID, value);
        public void EnableKeyword(string keyword) => props.keywords.Add(keyword);
        public void DisableKeyword(string keyword) => props.keywords.Remove(keyword);
    }

    public sealed class MaterialPropertyBlock
    {
        readonly PropertyStore props = new PropertyStore();
        public void Clear() => props.values.Clear();
    }
}
