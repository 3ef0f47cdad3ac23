// Stand-in for the Unity engine: GameObject, a named node holding a Transform and components, active or not.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelfFlag = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.Exists(components, t => typeof(RectTransform).IsAssignableFrom(t) || EngineHost.NeedsRect(t));
            AttachTransform(rect ? new RectTransform() : new Transform());
            EngineHost.Register(this);
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            AttachTransform(rect ? new RectTransform() : new Transform());
            EngineHost.Register(this);
        }

        void AttachTransform(Transform t)
        {
            t.gameObject = this;
            components.Insert(0, t);
        }

        internal void SetActiveRaw(bool value) => activeSelfFlag = value;
        // a loaded prefab: a template outside the scene that gets no messages until it is instantiated
        internal bool isAsset;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is kept as the layer, while Unity accepts only 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string can be set as the tag, while Unity throws for a tag that is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string t) => tag == t;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfFlag || isAsset) return false;
                var p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // Calling this on a destroyed object does nothing here, while Unity throws a
            // MissingReferenceException.
            if (activeSelfFlag == value || destroyed) return;
            activeSelfFlag = value;
            EngineHost.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => AddComponentInternal(componentType, true);

        internal Component AddComponentInternal(Type componentType, bool awaken)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null && !rt.IsAbstract) AddComponentInternal(rt, awaken);
            if (EngineHost.NeedsRect(componentType) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
            // An abstract or interface type makes Activator.CreateInstance throw here, while Unity
            // logs an error and returns null.
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b) EngineHost.Register(b);
            if (awaken) EngineHost.Awaken(c);
            return c;
        }

        void ReplaceTransform(Transform nt)
        {
            var old = transform;
            old.CopyTo(nt);
            components[0] = nt;
            nt.gameObject = this;
            old.destroyed = true;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() => Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
            => Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive));
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, type, includeInactive, list, true);
            return list.ToArray();
        }
        // As Unity does, the object asked is always searched; its children only while active unless includeInactive.
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list, bool asked = false)
        {
            if (!asked && !includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            foreach (var child in go.transform.children) Collect(child.gameObject, type, includeInactive, list);
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (var go in EngineHost.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    var path = name.TrimStart('/');
                    int slash = path.IndexOf('/');
                    if (go.transform.parent == null && go.name == path.Substring(0, slash))
                    {
                        var t = go.transform.Find(path.Substring(slash + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                }
                else if (go.name == name) return go;
            }
            return null;
        }
        internal override void DestroyNow() => EngineHost.DestroyGameObject(this);
    }
}
