// Stand-in for the Unity engine: the deep copy behind Instantiate. It copies the GameObject tree and the
// components' serialized values (public or [SerializeField] fields; every field of the engine's own components),
// pointing references inside the copied tree at their copies, then wakes the copy as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static GameObject CloneGameObject(GameObject src, Transform parent, bool worldSpace)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CreateTree(src, map);
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map, 0);
            copy.name = src.name + "(Clone)";
            if (parent == null)
            {
                copy.transform.position = src.transform.position;
                copy.transform.rotation = src.transform.rotation;
            }
            else copy.transform.SetParent(parent, worldSpace);
            EngineHost.RefreshActive(copy);
            return copy;
        }

        static GameObject CreateTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform);
            g.SetActiveRaw(src.activeSelf);
            g.layer = src.layer;
            g.tag = src.tag;
            map[src] = g;
            map[src.transform] = g.transform;
            src.transform.CopyValuesTo(g.transform);
            for (int i = 1; i < src.components.Count; i++)
            {
                var c = src.components[i];
                if (c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = g;
                g.components.Add(nc);
                if (nc is Behaviour nb) { nb.SetEnabledRaw(((Behaviour)c).enabled); EngineHost.Register(nb); }
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                var cg = CreateTree(child.gameObject, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool ownType = t.Assembly == engine;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    bool serialized = ownType || (f.IsPublic && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField), false)
                        || f.Name == "ReferenceMap" || f.Name == "<ReferenceMap>k__BackingField";
                    if (!serialized) continue;
                    if (TryClone(f.GetValue(src), map, depth, out var value)) f.SetValue(dst, value);
                }
            }
        }

        static bool TryClone(object value, Dictionary<object, object> map, int depth, out object result)
        {
            result = value;
            // Structs are copied as they are, so a struct field holding a reference into the
            // source tree still points at the source, while Unity's serializer also remaps such
            // references to their copies.
            if (value == null || value is string || value.GetType().IsValueType) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (value is Delegate) { result = null; return true; }
            if (depth > 8) return false;
            var type = value.GetType();
            if (value is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) if (TryClone(arr.GetValue(i), map, depth + 1, out var e)) na.SetValue(e, i);
                result = na;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) nl.Add(TryClone(item, map, depth + 1, out var e) ? e : null);
                result = nl;
                return true;
            }
            // A fresh, empty event is created, so listeners set up on the source are not carried
            // over, whereas Unity's Instantiate keeps an event's persistent listeners in the copy.
            if (value is Events.UnityEventBase) { result = Activator.CreateInstance(type, true); return true; }
            if (type.Assembly == typeof(object).Assembly || !type.IsSerializable) return false;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            var copy = ctor != null ? ctor.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            // Because the copy is recorded in the map, a plain object reached from two fields is
            // copied once and shared in the clone, while Unity, without SerializeReference, gives
            // each field its own separate copy.
            map[value] = copy;
            CopyFields(value, copy, map, depth + 1);
            result = copy;
            return true;
        }
    }
}
