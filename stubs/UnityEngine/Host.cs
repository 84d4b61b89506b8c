// The host's part of the engine stand-in (Unity has no such class): the world of objects, the
// frame loop, messages by name, coroutines, deferred destroys, scene loading and resources.
// A host program (the example) registers scene builders and resources, sets the pointer and keys,
// and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter Out = Console.Out;
        public const float FrameTime = 1f / 60f;
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static bool creatingAsset;
        static bool building;
        static int frame, pendingScene = -1;
        internal static int activeScene = -1;
        static GameObject mouseTarget;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void RegisterScene(int buildIndex, Action build) => sceneBuilders[buildIndex] = build;
        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        // Builds a prefab: an asset outside every scene, which gets no messages until instantiated.
        public static GameObject Prefab(Func<GameObject> build)
        {
            creatingAsset = true;
            try { return build(); } finally { creatingAsset = false; }
        }

        // Empties the world (DontDestroyOnLoad objects too) and resets time and input.
        public static void Reset()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); components.Clear(); pendingDestroy.Clear(); coroutines.Clear(); touching.Clear();
            frame = 0; pendingScene = -1; activeScene = -1; mouseTarget = null; QuitRequested = false;
            Time.time = 0; Time.deltaTime = 0;
            Input.Reset(); Cursor.visible = true;
        }

        // Destroys the scene's objects (not those kept by DontDestroyOnLoad) and builds scene n.
        public static void LoadScene(int n)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            activeScene = n;
            if (!sceneBuilders.TryGetValue(n, out var build))
            {
                Out.WriteLine($"[scene] {n} has no builder");
                return;
            }
            Out.WriteLine($"[scene] {n} loaded");
            var before = objects.Count;
            building = true;
            try { build(); } finally { building = false; }
            foreach (var go in objects.Skip(before).Where(g => g.transform.parent == null).ToList()) Refresh(go);
        }

        // Like GameObject.Find, inactive objects too.
        public static GameObject FindAny(string path) => GameObject.Find(path, true);

        public static void SetPointer(Vector2 screen, bool left, bool right = false) => Input.Set(screen, left, right);
        public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

        // One frame: time; input; Start; triggers and particle hits; pointer messages; Update;
        // animators; coroutines; end of frame (WaitForEndOfFrame, destroys, a scene load).
        public static void Frame(float dt = FrameTime)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            Input.BeginFrame();
            foreach (var mb in Live<MonoBehaviour>())
                if (!mb.started && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy && !mb.IsDead)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            Physics2D.Triggers(touching);
            foreach (var ps in Live<ParticleSystem>()) ps.Hit();
            PointerMessages();
            foreach (var mb in Live<MonoBehaviour>())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.IsDead) Call(mb, "Update");
            foreach (var an in Live<Animator>()) an.Tick(dt);
            RunCoroutines(false);
            RunCoroutines(true);
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            components.RemoveAll(c => c.IsDead);
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene >= 0)
            {
                int n = pendingScene;
                pendingScene = -1;
                LoadScene(n);
            }
        }

        internal static void RequestScene(int n) => pendingScene = n;

        static List<T> Live<T>() where T : Component =>
            components.OfType<T>().Where(c => !c.IsDead && c.gameObject.activeInHierarchy).ToList();

        static void PointerMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var cam = Camera.main;
                mouseTarget = cam ? Physics2D.Pick(cam.ScreenToWorldPoint(Input.mousePosition), true)?.gameObject : null;
                if (mouseTarget) Send(mouseTarget, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && mouseTarget && mouseTarget.activeInHierarchy) Send(mouseTarget, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0) && mouseTarget)
            {
                var target = mouseTarget;
                mouseTarget = null;
                if (target.activeInHierarchy) Send(target, "OnMouseUp");
            }
        }

        // Awake/OnEnable/OnDisable as objects in the subtree become active or inactive.
        internal static void Refresh(GameObject root)
        {
            if (building || root.isAsset || root.destroyed) return;
            foreach (var g in Subtree(root))
            {
                bool now = g.activeInHierarchy, was = g.activeCache;
                g.activeCache = now;
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.IsDead) continue;
                    if (now && !mb.awoken)
                    {
                        mb.awoken = true;
                        Call(mb, "Awake");
                        if (mb.enabled && g.activeCache) Call(mb, "OnEnable");
                    }
                    else if (now != was && mb.awoken && mb.enabled) Call(mb, now ? "OnEnable" : "OnDisable");
                }
            }
        }

        static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform c in list[i].transform) list.Add(c.gameObject);
            return list;
        }

        static void DestroyNow(Object o)
        {
            if (o is null || o.IsDead) return;
            if (o is GameObject go)
            {
                var all = Subtree(go);
                foreach (var g in all)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (g.activeCache && mb.awoken && mb.enabled) Call(mb, "OnDisable");
                foreach (var g in all)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awoken) Call(mb, "OnDestroy");
                go.transform.parent?.children.Remove(go.transform);
                foreach (var g in all) g.destroyed = true;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && c.gameObject.activeCache) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        // Instantiate: copies the object, its children and its components' fields; references into
        // the copied hierarchy point at the copies.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var srcGo = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            bool asset = creatingAsset;
            creatingAsset = false;
            var copy = CloneTree(srcGo, null, map, pairs);
            creatingAsset = asset;
            copy.name = srcGo.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, activeSelfFlag = src.activeSelfFlag };
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) { go.transform.SetParent(parent); }
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.Attach(go);
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var v = f.GetValue(src);
                    if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                    else if (v is Object[] arr)
                    {
                        var a = (Object[])arr.Clone();
                        for (int i = 0; i < a.Length; i++) if (a[i] is Object e && map.TryGetValue(e, out var me)) a[i] = me;
                        v = a;
                    }
                    // Any other reference value, such as a List or an int array, ends up shared by
                    // the original and the copy, while Unity's Instantiate gives the copy its own
                    // serialized copy of such fields.
                    f.SetValue(dst, v);
                }
            }
        }

        // Messages by name: every MonoBehaviour on the object, any access level.
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Method(Type type, string name, int parameters, object arg)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    var ps = m.GetParameters();
                    if (ps.Length != parameters) continue;
                    if (parameters == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) continue;
                    return m;
                }
            return null;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name, 0);
            if (!methods.TryGetValue(key, out var m)) methods[key] = m = Method(mb.GetType(), name, 0, null);
            if (m != null) Invoke(mb, m, null);
        }

        // Engine messages: silent when nobody takes them.
        internal static void Send(GameObject go, string name, object arg = null)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.IsDead) continue;
                var m = arg == null ? null : Method(mb.GetType(), name, 1, arg);
                if (m != null) Invoke(mb, m, new[] { arg });
                else Call(mb, name);
            }
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                var m = hasValue ? Method(mb.GetType(), name, 1, value) : null;
                if (m != null) { received = true; Invoke(mb, m, new[] { value }); continue; }
                m = Method(mb.GetType(), name, 0, null);
                if (m != null) { received = true; Invoke(mb, m, null); }
            }
            if (!received) Out.WriteLine($"[error] SendMessage {name} has no receiver!");
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(mb, args);
                if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator) && m.Name == "Start") StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
        }

        internal static void Report(Exception ex) =>
            Out.WriteLine($"[error] {ex.GetType().Name}: {ex.Message} {ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");

        // Coroutines: run at once to the first yield; null is the next frame, WaitForSeconds game
        // time, WaitForEndOfFrame the end of this frame; they stop with their object.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception ex) { Report(ex); return false; }
            co.waitingOn = co.routine.Current;
            co.yieldFrame = frame;
            if (co.waitingOn is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (!coroutines.Contains(co)) continue;
                // A coroutine stops here only once its owner is destroyed or stopped by
                // StopAllCoroutines; Unity also stops a script's coroutines when its GameObject is
                // deactivated, but this loop keeps stepping them while the object is inactive.
                if (co.owner.IsDead) { coroutines.Remove(co); continue; }
                // Anything yielded other than WaitForSeconds or WaitForEndOfFrame resumes on the
                // next frame, including a yielded Coroutine; Unity instead waits until that
                // yielded coroutine has finished.
                bool ready = endOfFrame
                    ? co.waitingOn is WaitForEndOfFrame
                    : co.waitingOn is WaitForSeconds ? Time.time >= co.resumeAt - 1e-5f
                    : !(co.waitingOn is WaitForEndOfFrame) && co.yieldFrame < frame;
                if (ready && !Step(co)) coroutines.Remove(co);
            }
        }
    }
}
