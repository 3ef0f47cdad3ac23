// Stand-in for the Unity engine: EngineHost, what the Unity player does around the game's code:
// it keeps every object, runs the frames (lifecycle messages, coroutines, Invoke, frame hooks) and loads assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string AssetRoot { get; set; } = AppContext.BaseDirectory;
        static string dataFolder;
        public static string DataFolder
        {
            get => dataFolder ??= Path.Combine(AppContext.BaseDirectory, "gamedata");
            set => dataFolder = value;
        }
        public static event Action<float> FrameUpdate;
        // what the engine does before it draws a frame (canvas rebuilds)
        internal static event Action PreRender;
        // work finished on other threads (web requests, async loads) reports here, on the frame loop
        internal static event Action PollAsync;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> timedDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool quitRequested, hasQuit;

        class InvokeEntry { public MonoBehaviour mb; public string method; public float time, rate; }

        // ---- frames ----
        public static bool Step(float deltaTime = 1f / 60f)
        {
            if (hasQuit) return false;
            if (quitRequested) { DoQuit(); return false; }
            Time.Advance(deltaTime);
            try { PollAsync?.Invoke(); } catch (Exception ex) { Debug.LogException(ex); }
            foreach (var b in behaviours.ToArray())
            {
                if (b.destroyed || !b.enableCalled || b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                if (Send(b, "Start") is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e, "Start");
            }
            // FixedUpdate runs exactly once per Step, whatever deltaTime is, while Unity calls it
            // zero or more times per frame on its fixed timestep.
            SendAll("FixedUpdate");
            SendMouseEvents();
            SendAll("Update");
            RunInvokes();
            // the packages' frame work (UniRx's timers and queue, tweens, loads) runs before the game's coroutines look again
            var hooks = FrameUpdate;
            if (hooks != null)
                foreach (Action<float> h in hooks.GetInvocationList())
                    try { h(Time.deltaTime); } catch (Exception ex) { Debug.LogException(ex); }
            RunCoroutines(false);
            SendAll("LateUpdate");
            try { PreRender?.Invoke(); } catch (Exception ex) { Debug.LogException(ex); }
            RunCoroutines(true);
            // Destroy calls take effect only here, after the end-of-frame coroutines have run.
            // Unity destroys objects after the update loop and before rendering, so an object
            // destroyed in LateUpdate is already gone when a WaitForEndOfFrame coroutine resumes.
            ProcessDestroys();
            if (quitRequested) { DoQuit(); return false; }
            return true;
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parentT == null) DestroyGameObject(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
            pendingDestroy.Clear(); timedDestroy.Clear(); assetCache.Clear();
            quitRequested = hasQuit = false;
            Time.Reset();
            Application.ResetEvents();
            Input.Reset();
            Screen.SetResolution(1280, 720, false);
            PlayerPrefs.Forget();
            ResetHooks?.Invoke();
        }
        internal static event Action ResetHooks;

        internal static void RequestQuit() => quitRequested = true;
        static void DoQuit()
        {
            if (hasQuit) return;
            hasQuit = true;
            foreach (var b in behaviours.ToArray()) if (!b.destroyed) Send(b, "OnApplicationQuit");
            Application.RaiseQuitting();
        }

        // Mouse messages: a press sends OnMouseDown to the object of the 2D collider under the pointer (the nearest
        // to the main camera), its release OnMouseUp to the same object.
        static GameObject mouseDownObject;
        static void SendMouseEvents()
        {
            // Only 2D colliders are hit, with the smallest z counting as nearest, and only
            // OnMouseDown and OnMouseUp are sent. Unity also hits 3D colliders and sends
            // OnMouseDrag, OnMouseEnter, OnMouseExit, OnMouseOver and OnMouseUpAsButton.
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D hit = null;
                foreach (var b in behaviours.ToArray())
                    if (b is Collider2D c && !c.destroyed && c.isActiveAndEnabled && c.OverlapPoint(point)
                        && (hit == null || c.transform.position.z < hit.transform.position.z)) hit = c;
                mouseDownObject = hit == null ? null : hit.gameObject;
                if (mouseDownObject != null) SendToObject(mouseDownObject, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && mouseDownObject != null)
            {
                var up = mouseDownObject;
                mouseDownObject = null;
                if (!up.destroyed) SendToObject(up, "OnMouseUp");
            }
        }

        static void SendAll(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && b.enableCalled && b.started) Send(b, message);
        }

        // ---- registry ----
        internal static void Register(GameObject g) => objects.Add(g);
        internal static void Register(Behaviour b) => behaviours.Add(b);
        internal static List<GameObject> AllGameObjects() => objects.FindAll(g => !g.destroyed && !g.transform.root.gameObject.isAsset);
        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (var g in objects)
            {
                if (g.transform == t) return i;
                if (g.transform.parentT == null && !g.destroyed) i++;
            }
            return i;
        }
        internal static bool NeedsRect(Type t) => (typeof(EventSystems.UIBehaviour).IsAssignableFrom(t) && !typeof(EventSystems.EventSystem).IsAssignableFrom(t)
            && !typeof(EventSystems.BaseInputModule).IsAssignableFrom(t)) || t == typeof(Canvas);

        // ---- lifecycle ----
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (b.go.activeInHierarchy)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                    if (b.destroyed || !b.go.activeInHierarchy) return;
                }
                if (b.enabled && !b.enableCalled) { b.enableCalled = true; Send(b, "OnEnable"); }
                else if (!b.enabled && b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
            }
            else
            {
                if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
                if (b is MonoBehaviour mb) StopCoroutines(mb, co => true);
            }
        }

        internal static void RefreshActive(GameObject root)
        {
            foreach (var c in root.components.ToArray()) Awaken(c);
            foreach (var child in root.transform.children.ToArray()) RefreshActive(child.gameObject);
        }

        // Sends a message to every active behaviour of a GameObject tree.
        internal static void SendToTree(GameObject root, string message)
        {
            foreach (var c in root.components.ToArray())
                if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, message);
            foreach (var child in root.transform.children.ToArray()) SendToTree(child.gameObject, message);
        }

        internal static void SendToObject(GameObject g, string message)
        {
            foreach (var c in g.components.ToArray())
                if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, message);
        }

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        static object Send(Behaviour b, string name, params object[] args)
        {
            if (!(b is MonoBehaviour)) return null;
            var m = FindMethod(b.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return null;
        }

        // ---- destroy ----
        internal static void DestroyAtFrameEnd(Object o) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }
        internal static void DestroyAt(Object o, float time) => timedDestroy.Add(new KeyValuePair<Object, float>(o, time));
        static void ProcessDestroys()
        {
            for (int i = timedDestroy.Count - 1; i >= 0; i--)
                if (timedDestroy[i].Value <= Time.time) { DestroyAtFrameEnd(timedDestroy[i].Key); timedDestroy.RemoveAt(i); }
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) if (!o.destroyed) o.DestroyNow();
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            var all = new List<GameObject>();
            CollectTree(go, all);
            foreach (var g in all)
                foreach (var c in g.components.ToArray())
                    if (c is Behaviour b && b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
            foreach (var g in all)
            {
                foreach (var c in g.components.ToArray())
                {
                    if (c.destroyed) continue;
                    if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) { StopCoroutines(mb, co => true); CancelInvoke(mb, null); }
                }
                g.destroyed = true;
                objects.Remove(g);
            }
            go.transform.parentT?.children.Remove(go.transform);
        }
        static void CollectTree(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (var c in g.transform.children) CollectTree(c.gameObject, all);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (c is Behaviour b)
            {
                if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
                if (b.awoken) Send(b, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb) { StopCoroutines(mb, co => true); CancelInvoke(mb, null); }
            c.go?.components.Remove(c);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { owner = owner, Root = routine, MethodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var co in coroutines)
                if (co.owner == (object)owner && !co.done && match(co)) co.done = true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                bool ready;
                if (endOfFrame) ready = co.wait is WaitForEndOfFrame;
                else if (co.wait is WaitForEndOfFrame) ready = false;
                else if (co.wait is Coroutine other) ready = other.done;
                else if (co.wait is WaitForSeconds) ready = Time.time >= co.resumeAt;
                else if (co.wait is AsyncOperation op) ready = op.isDone;
                else ready = Time.frameCount >= co.resumeFrame;
                if (ready) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine co)
        {
            co.wait = null;
            while (!co.done)
            {
                if (co.stack.Count == 0 || co.owner.destroyed) { co.done = true; return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                var y = top.Current;
                switch (y)
                {
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    case Coroutine other: if (other.done) continue; co.wait = other; return;
                    case WaitForSeconds w: co.wait = w; co.resumeAt = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: co.wait = y; return;
                    case AsyncOperation op: co.wait = op; return;
                    // Any other yielded value, null or not, resumes the coroutine one frame later,
                    // while in Unity a WaitForFixedUpdate resumes after the next FixedUpdate.
                    default: co.resumeFrame = Time.frameCount + 1; return;
                }
            }
        }

        // ---- assets ----
        static readonly Dictionary<(string, Type), Object> assetCache = new Dictionary<(string, Type), Object>();
        static readonly List<AsyncOperation> nextFrame = new List<AsyncOperation>();
        static readonly string[] textExtensions = { ".bytes", ".txt", ".json", ".xml", ".csv", ".lua" };

        // Async loads finish at the start of the next frame.
        internal static void CompleteNextFrame(AsyncOperation op)
        {
            if (nextFrame.Count == 0) PollAsync += FinishLoads;
            nextFrame.Add(op);
        }
        static void FinishLoads()
        {
            PollAsync -= FinishLoads;
            var ops = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var op in ops) op.Finish();
        }

        // The file that an asset path names under AssetRoot, matched without regard to case; null if none.
        internal static string ResolveAsset(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var full = Path.IsPathRooted(path) ? path : Path.Combine(AssetRoot, path);
            if (File.Exists(full)) return full;
            var dir = Path.IsPathRooted(path) ? Path.GetPathRoot(path) : AssetRoot;
            var parts = (Path.IsPathRooted(path) ? path.Substring(dir.Length) : path).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir)) return null;
                string next = null;
                bool last = i == parts.Length - 1;
                foreach (var e in last ? Directory.EnumerateFiles(dir) : Directory.EnumerateDirectories(dir))
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { next = e; break; }
                if (next == null) return null;
                dir = next;
            }
            return File.Exists(dir) ? dir : null;
        }

        public static Object LoadAsset(string path, Type type) => LoadAsset(path, type, false);

        // resourcesPath: the path has no extension (Resources.Load); the file is looked for with each likely one.
        internal static Object LoadAsset(string path, Type type, bool resourcesPath)
        {
            if (string.IsNullOrEmpty(path)) return null;
            type ??= typeof(Object);
            string file = null;
            if (resourcesPath)
            {
                // With a resources path, only the extensions listed here are tried, and component
                // types try only .prefab, so for example a .wav, .ttf or .shader file is never
                // found this way. Unity's Resources.Load finds an asset of any kind by its path
                // without an extension.
                var exts = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? new[] { ".prefab" }
                    : type == typeof(TextAsset) ? textExtensions
                    : new[] { ".prefab", ".bytes", ".txt", ".json", ".xml", ".png", ".jpg", ".mat", ".asset" };
                foreach (var e in exts) if ((file = ResolveAsset(path + e)) != null) break;
            }
            else file = ResolveAsset(path);
            string ext = Path.GetExtension(file ?? path).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file ?? path);
            if (type == typeof(Object)) type = ext == ".asset" && file != null ? typeof(ScriptableObject) : TypeForExtension(ext);
            if (type == null) return null;
            if (typeof(Component).IsAssignableFrom(type))
                return (LoadAsset(path, typeof(GameObject), resourcesPath) as GameObject)?.GetComponent(type);

            var key = (file ?? path.ToLowerInvariant(), type);
            if (assetCache.TryGetValue(key, out var cached) && cached != null) return cached;
            Object asset;
            // Only prefabs, text files and .asset files are read from disk. Textures come back as
            // blank 4x4 images, materials use the Standard shader with none of the file's
            // properties, and sprites, clips, fonts, atlases, controllers and animation clips are
            // empty. For these types, for shaders and for non-abstract ScriptableObject types, a
            // path with no file behind it still gives a new object, where Unity returns null.
            if (type == typeof(GameObject)) asset = file != null ? ViewFile.Build(file) : null;
            else if (type == typeof(TextAsset)) asset = file != null ? new TextAsset(File.ReadAllBytes(file)) : null;
            else if (type == typeof(Sprite)) asset = Sprite.Blank(name);
            else if (type == typeof(Texture2D) || type == typeof(Texture))
                asset = new Texture2D(4, 4);
            else if (type == typeof(Material)) asset = new Material(Shader.Find("Standard"));
            else if (type == typeof(Shader)) asset = Shader.Find(name);
            else if (type == typeof(AudioClip)) asset = new AudioClip();
            else if (type == typeof(Font)) asset = new Font(name);
            else if (type == typeof(U2D.SpriteAtlas)) asset = new U2D.SpriteAtlas();
            else if (type == typeof(RuntimeAnimatorController)) asset = new RuntimeAnimatorController();
            else if (type == typeof(AnimationClip)) asset = new AnimationClip();
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && file != null && ext == ".asset") asset = AssetFile.Read(file);
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) asset = ScriptableObject.CreateInstance(type);
            else asset = null;
            if (asset == null) return null;
            if (asset.name == "") asset.name = name;
            assetCache[key] = asset;
            return asset;
        }

        static Type TypeForExtension(string ext)
        {
            switch (ext)
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": return typeof(Texture2D);
                case ".mat": return typeof(Material);
                case ".shader": return typeof(Shader);
                case ".wav": case ".mp3": case ".ogg": return typeof(AudioClip);
                case ".ttf": case ".otf": return typeof(Font);
                case ".spriteatlas": return typeof(U2D.SpriteAtlas);
                case ".controller": return typeof(RuntimeAnimatorController);
                case ".anim": return typeof(AnimationClip);
                default: return Array.IndexOf(textExtensions, ext) >= 0 ? typeof(TextAsset) : null;
            }
        }

        // ---- Invoke ----
        internal static void CancelInvoke(MonoBehaviour mb, string method)
            => invokes.RemoveAll(e => e.mb == (object)mb && (method == null || e.method == method));
        static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (e.mb.destroyed) { invokes.Remove(e); continue; }
                if (Time.time < e.time || !invokes.Contains(e)) continue;
                if (e.rate < 0f) invokes.Remove(e);
                else e.time += Mathf.Max(e.rate, Time.deltaTime > 0f ? Time.deltaTime : 1e-4f);
                if (e.mb.isActiveAndEnabled || e.mb.awoken) Send(e.mb, e.method);
            }
        }
    }
}
