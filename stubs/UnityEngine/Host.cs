// Stand-in for the Unity engine: the host side. Host plays the Unity player's part around the
// scripts: it holds the scene, steps frames (Start, Update, Invoke, coroutines, Destroy, scene
// loads, in Unity's order), takes key and mouse input, and sends trigger messages in place of the
// physics engine. Nothing is drawn, heard or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static string pendingScene;
        internal static int suspend;

        /// <summary>The active scene's name; a scene load sets it.</summary>
        public static string Scene { get; private set; } = "";

        /// <summary>What the host builds when a scene of that name loads (scenes are not written).</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

        /// <summary>Creates objects as a scene load does: Awake and OnEnable run once all of them exist.</summary>
        public static void Build(Action build)
        {
            suspend++;
            try { build(); }
            finally { suspend--; }
            if (suspend == 0)
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null) Refresh(go);
        }

        /// <summary>A prefab asset: not in the scene and never awake; Instantiate clones it into the scene.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isAsset = true };

        public static void Press(KeyCode key) { Input.held.Add(key); Input.pending.Add(key); }
        public static void Release(KeyCode key) => Input.held.Remove(key);
        public static void PressMouse(int button) => Input.pendingMouse.Add(button);
        public static void MoveMouse(Vector3 position) => Input.mousePosition = position;

        /// <summary>Sends a trigger message (OnTriggerEnter2D, OnTriggerStay, ...) to both objects, each with the other's collider.</summary>
        public static void Trigger(string message, GameObject a, GameObject b)
        {
            bool is2D = message.EndsWith("2D");
            Component ca = is2D ? a.GetComponent<Collider2D>() : a.GetComponent<Collider>();
            Component cb = is2D ? b.GetComponent<Collider2D>() : b.GetComponent<Collider>();
            a.SendMessage(message, cb);
            b.SendMessage(message, ca);
        }

        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour mb in Behaviours()) mb.Call("OnApplicationPause", pause);
        }

        /// <summary>Ends the run as quitting the player does, and clears the scene, the clock and input.</summary>
        public static void Reset()
        {
            foreach (MonoBehaviour mb in Behaviours()) mb.Call("OnApplicationQuit");
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            pendingScene = null; Scene = ""; suspend = 0; SceneBuilders.Clear();
            Time.Reset(); Input.Reset(); Screen.Reset(); Resources.Reset();
            AudioListener.pause = false;
            GooglePlayGames.PlayGames.Reset();
            GoogleMobileAds.AdNetwork.Reset();
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (double end = Time.realtimeSinceStartupAsDouble + seconds - 1e-6; Time.realtimeSinceStartupAsDouble < end;) Step(deltaTime);
        }

        /// <summary>One frame of Unity's player loop.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();

            for (int pass = 0; pass < 10; pass++)
            {
                var starting = Behaviours().Where(mb => !mb.started && mb.enabledNow).ToList();
                if (starting.Count == 0) break;
                foreach (MonoBehaviour mb in starting)
                    if (!mb.destroyed && mb.enabledNow && !mb.started) { mb.started = true; mb.Call("Start"); }
            }

            // Only Start and Update are called in each frame here, unlike Unity's player loop,
            // which also runs FixedUpdate and LateUpdate.
            foreach (MonoBehaviour mb in Behaviours().Where(mb => mb.started).ToList())
                if (!mb.destroyed && mb.enabledNow) mb.Call("Update");

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.due > Time.timeAsDouble + 1e-6 || !invokes.Contains(inv)) continue;
                if (inv.rate < 0) invokes.Remove(inv); else inv.due += inv.rate;
                inv.owner.Call(inv.method);
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co) || co.owner.destroyed || Time.frameCount < co.minFrame) continue;
                if (co.until > Time.timeAsDouble + 1e-6 || (co.waitFor != null && !co.waitFor.done) || (co.waitOp != null && !co.waitOp.isDone)) continue;
                co.waitFor = null; co.waitOp = null;
                Advance(co);
            }

            foreach (var d in destroys.ToArray())
                if (d.due <= Time.timeAsDouble + 1e-6) { destroys.Remove(d); if (!d.obj.destroyed) DestroyNow(d.obj); }

            if (pendingScene != null) LoadPending();
            Input.EndFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(mb => !mb.destroyed);

        internal static void Refresh(GameObject go)
        {
            if (suspend > 0 || go.destroyed) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) mb.RefreshState();
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, method = method };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                if (!coroutines.Contains(co)) return;
                object y = top.Current;
                co.minFrame = Time.frameCount + 1;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) co.until = Time.timeAsDouble + w.seconds;
                else if (y is Coroutine other) co.waitFor = other;
                else if (y is AsyncOperation op) co.waitOp = op;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.timeAsDouble + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledNow) { mb.enabledNow = false; mb.Call("OnDisable"); }
                    if (mb.awakened) mb.Call("OnDestroy");
                    invokes.RemoveAll(i => i.owner == mb);
                    coroutines.RemoveAll(co => co.owner == mb);
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static AsyncOperation LoadScene(string name)
        {
            pendingScene = name;
            return new AsyncOperation();
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.isAsset) DestroyNow(go);
            destroys.RemoveAll(d => d.obj.destroyed);
            Scene = name;
            Debug.Log("Loaded scene " + name);
            if (SceneBuilders.TryGetValue(name, out Action build)) Build(build);
        }
    }

    public static class Time
    {
        static double elapsed, realtime;
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float time => (float)elapsed;
        public static int frameCount { get; private set; }
        internal static double timeAsDouble => elapsed;
        internal static double realtimeSinceStartupAsDouble => realtime;

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            elapsed += deltaTime;
            realtime += dt;
        }

        internal static void Reset() { elapsed = realtime = 0; deltaTime = 0; timeScale = 1f; frameCount = 0; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly HashSet<int> pendingMouse = new HashSet<int>(), mouseDown = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        /// <summary>
        /// Always gives 0 here, unlike Unity, which reads the named axis from the input settings
        /// and throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => 0f;

        internal static void BeginFrame()
        {
            down.UnionWith(pending); pending.Clear();
            mouseDown.UnionWith(pendingMouse); pendingMouse.Clear();
        }

        internal static void EndFrame() { down.Clear(); mouseDown.Clear(); }

        internal static void Reset() { held.Clear(); pending.Clear(); pendingMouse.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    /// <summary>
    /// Has only these few keys, numbered from 0 in this order, unlike Unity's KeyCode, which has
    /// many more keys and other numeric values.
    /// </summary>
    public enum KeyCode { Return, Escape, Space, A, B, C, D, K, N, Q, R, S, V, W, X, Z }

    // Instantiate: clones a GameObject with its children and components, pointing references inside
    // the clone at the clone's own objects, and copying the fields Unity serializes.
    static class Cloner
    {
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            Host.suspend++;
            GameObject clone;
            try
            {
                clone = CloneTree(source, map);
                foreach (var pair in map) CopyFields(pair.Key, pair.Value, map);
                clone.name = source.name + "(Clone)";
                // When a parent is given, position and rotation are ignored and the clone keeps
                // the original's local pose under it, unlike Unity's Instantiate with position,
                // rotation and parent, which puts the clone at that world position and rotation.
                if (parent != null) clone.transform.SetParent(parent, false);
                else { clone.transform.position = position ?? source.transform.position; clone.transform.rotation = rotation ?? source.transform.rotation; }
            }
            finally { Host.suspend--; }
            Host.Refresh(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            map[source] = go;
            if (source.transform is RectTransform) go.AddComponent<RectTransform>();
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            if (!source.activeSelf) go.SetActive(false);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is GameObject) return;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool isEngineField = t.Assembly == typeof(Object).Assembly;
                    // A field whose type Unity does not serialize, such as a dictionary, an
                    // interface or a non-serializable class, is still copied here when it is
                    // public or marked SerializeField, whereas Unity leaves it as the clone's
                    // constructor and field initializers set it.
                    if (!isEngineField && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a:
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length && a.Rank == 1; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Remap(item, map));
                    return newList;
                default:
                    Type type = value.GetType();
                    // A serializable class instance is copied shallowly here, so its own lists and
                    // objects stay shared with the original, and a null one stays null, whereas
                    // Unity's serialization copies such a field in depth and never leaves it null.
                    return type.IsClass && type.IsSerializable && !(value is string)
                        ? typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null)
                        : value;
            }
        }
    }
}
