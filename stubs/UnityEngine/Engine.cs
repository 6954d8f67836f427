// Stand-in for the Unity engine, not the engine itself: the host's handle on it. It keeps the
// scene's objects, runs a frame (Start, Update, coroutines, the physics step, OnGUI, then the
// destroys and a pending scene load) and sends the scripts their messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool loading;
        internal static string pendingScene;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static string scene { get; private set; }
        /// <summary>What GUI.Label showed in the last frame.</summary>
        public static readonly List<string> labels = new List<string>();
        public static bool quit;

        /// <summary>Registers a scene's builder; the first registered is index 0.</summary>
        public static void AddScene(string name, Action build)
        {
            if (!builders.ContainsKey(name)) sceneOrder.Add(name);
            builders[name] = build;
        }

        internal static string SceneAt(int index) => sceneOrder[index];

        /// <summary>Keeps a built object out of the scene, for Instantiate to copy.</summary>
        public static T Prefab<T>(T original) where T : Component
        {
            foreach (Transform t in original.GetComponentsInChildren<Transform>())
            {
                t.gameObject.prefab = true;
                objects.Remove(t.gameObject);
            }
            return original;
        }

        /// <summary>Ends every object, kept ones too, and starts the clock and input afresh.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects) End(go);
            objects.Clear();
            toDestroy.Clear();
            routines.Clear();
            touching.Clear();
            labels.Clear();
            pendingScene = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Hold();
            Input.EndFrame();
            AudioListener.volume = 1;
        }

        /// <summary>Loads a scene now: all but the kept objects go, then its builder runs and its objects wake.</summary>
        public static void Load(string name)
        {
            foreach (GameObject go in objects.Where(o => !RootOf(o).kept).ToList()) End(go);
            objects.RemoveAll(o => o.destroyed);
            touching.Clear();
            scene = name;
            int first = objects.Count;
            loading = true;
            builders[name]();
            loading = false;
            foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent is null).ToList())
                if (go.activeSelf) Activation(go, true);
            DestroyPending();
        }

        public static void Frame()
        {
            // Every frame lasts exactly 1/60 second times timeScale; in Unity deltaTime is the
            // measured length of the last frame.
            Time.deltaTime = 1f / 60f * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int i = 0; i < objects.Count; i++)
                foreach (MonoBehaviour b in Behaviours(objects[i]).Where(b => !b.started))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            SendToStarted("Update");
            RunCoroutines();
            // Physics runs once a frame, after Update and coroutines; Unity steps it on a fixed
            // timestep, possibly several times or none in a frame, ahead of Update.
            PhysicsStep();
            labels.Clear();
            SendToStarted("OnGUI");
            DestroyPending();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        /// <summary>Sends a message to the started behaviours, skipping any that an earlier one ended.</summary>
        static void SendToStarted(string message)
        {
            foreach (MonoBehaviour b in objects.SelectMany(Behaviours).Where(b => b.started).ToList())
                if (Live(b)) Send(b, message);
        }

        /// <summary>Calls a public method on the scene's behaviours, as a UI button's click does.</summary>
        public static void Call(string method)
        {
            foreach (MonoBehaviour b in objects.SelectMany(Behaviours).ToList())
                b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(b, null);
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().Where(Live).ToList();

        static bool Live(MonoBehaviour b) => b.awoken && b.enabled && !b.destroyed && !b.dying && !b.gameObject.dying && b.gameObject.activeInHierarchy;

        internal static void Send(MonoBehaviour b, string message, object argument = null)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Created(GameObject go) => objects.Add(go);

        internal static GameObject RootOf(Object o)
        {
            Transform t = o is GameObject go ? go.transform : ((Component)o).transform;
            while (t.parent is not null) t = t.parent;
            return t.gameObject;
        }

        /// <summary>First activation sends Awake, then OnEnable to each behaviour; deactivation sends OnDisable.</summary>
        internal static void Activation(GameObject go, bool active)
        {
            if (loading || go.prefab) return;
            foreach (Component c in go.components.ToList())
            {
                if (active && !go.activeInHierarchy) return;
                if (c is not MonoBehaviour b || b.destroyed) continue;
                if (active) Wake(b);
                else if (b.awoken && b.enabled) Send(b, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && (!active || go.activeInHierarchy)) Activation(child.gameObject, active);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (loading || b.gameObject.prefab) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Destroy(Object o)
        {
            o.dying = true;
            toDestroy.Add(o);
        }

        static void DestroyPending()
        {
            foreach (Object o in toDestroy.ToList())
            {
                if (o is GameObject go)
                {
                    // Only OnDisable is sent to a destroyed object's behaviours, and nothing to
                    // those ended by a scene load; Unity also sends OnDestroy.
                    if (go.activeInHierarchy) Activation(go, false);
                    go.transform.parent = null;
                    End(go);
                }
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        static void End(GameObject go)
        {
            foreach (Transform child in go.transform.children) End(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            foreach (var (from, to) in copies.Where(p => p.Key is Component && p.Key is not Transform))
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every instance field the script declares, private ones too, is
                            // copied, with references into the copied object mapped to their
                            // copies; Unity copies only serialized fields, so unserialized private
                            // ones start at their defaults there.
                            object value = f.GetValue(from);
                            f.SetValue(to, value is Object v && copies.TryGetValue(v, out Object mapped) ? mapped : value);
                        }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf) Activation(copy, true);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copies[source] = go;
            copies[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = go;
                go.components.Add(made);
                copies[c] = made;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, copies);
            return go;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Advance(owner, routine);
            return new Coroutine();
        }

        static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static void RunCoroutines()
        {
            foreach (var r in routines.ToList())
            {
                // A routine is dropped once its owner is no longer live, so disabling the
                // behaviour stops it too; Unity stops coroutines when the object is deactivated or
                // destroyed but not when the behaviour is only disabled.
                if (!Live(r.owner)) routines.Remove(r);
                else if (Time.time >= r.until)
                {
                    routines.Remove(r);
                    Advance(r.owner, r.routine);
                }
            }
        }

        /// <summary>
        /// Moves each body by its velocity, then sends trigger enter, stay and exit to both sides of
        /// every pair of enabled colliders whose boxes overlap.
        /// </summary>
        static void PhysicsStep()
        {
            List<GameObject> present = objects.Where(o => o.activeInHierarchy && !o.dying).ToList();
            foreach (Rigidbody2D body in present.SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                body.Step(Time.deltaTime);
            List<Collider2D> colliders = present.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.dying).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    Vector2 pa = a.transform.position, pb = b.transform.position, ha = a.HalfSize, hb = b.HalfSize;
                    // Any two enabled colliders on different objects count, with no Rigidbody2D or
                    // trigger flag needed, and circles are tested as their bounding squares; Unity
                    // needs a body on one side, uses true shapes and sends collision rather than
                    // trigger messages for non-trigger colliders.
                    if (Mathf.Abs(pa.x - pb.x) < ha.x + hb.x && Mathf.Abs(pa.y - pb.y) < ha.y + hb.y)
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var (a, b) in now)
            {
                if (!touching.Contains((a, b))) Touch(a, b, "OnTriggerEnter2D");
                Touch(a, b, "OnTriggerStay2D");
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                Touch(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Touch(Collider2D a, Collider2D b, string message)
        {
            foreach (MonoBehaviour m in Behaviours(a.gameObject)) Send(m, message, b);
            foreach (MonoBehaviour m in Behaviours(b.gameObject)) Send(m, message, a);
        }
    }
}
