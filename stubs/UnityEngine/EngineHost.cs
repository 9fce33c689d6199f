// A stand-in for the Unity engine: the host's part, which Unity keeps in its native player and has
// no such class for. It runs frames in Unity's order, holds the keys, presses the mouse or a
// pointer on an object, marks prefabs and clears everything for tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class EngineHost
    {
        const double Epsilon = 1e-4;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object target, double due)> destroys = new List<(Object, double)>();
        internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static double time;
        internal static float deltaTime;
        internal static string levelToLoad;
        internal static GameObject localPlayer;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<NetworkBehaviour, object[]> syncValues = new Dictionary<NetworkBehaviour, object[]>();

        // Runs one frame: pending Awake, Start, FixedUpdate, movement and contacts, Update, due
        // Invokes, SyncVar hooks, discovery, then destroys and level loads.
        public static void Frame(float frameTime)
        {
            time += frameTime;
            deltaTime = frameTime;
            // Awake waits for the next frame here, while Unity calls it as soon as the component
            // is added or its object is instantiated active.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
            {
                // FixedUpdate runs once per frame whatever the frame time, while Unity runs it at
                // its fixed timestep, zero or more times per frame.
                Call(b, "FixedUpdate");
            }
            Move();
            Contacts();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
            {
                Call(b, "Update");
            }
            foreach (var i in invokes.Where(i => i.due <= time + Epsilon).ToList())
            {
                invokes.Remove(i);
                if (i.target != null)
                {
                    Call(i.target, i.method);
                }
            }
            SyncVars();
            Discover();
            foreach (var d in destroys.Where(d => d.due <= time + Epsilon).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            LoadLevel();
            heldBefore = new HashSet<KeyCode>(held);
        }

        // Runs frames of 0.02 s until the given time has passed.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
            {
                Frame(0.02f);
            }
        }

        // The keys held from the next frame on, until changed.
        public static void Hold(params KeyCode[] keys)
        {
            held = new HashSet<KeyCode>(keys);
        }

        // The mouse or a pointer pressed on the object: OnMouseDown and IPointerDownHandler.
        public static void Press(GameObject target)
        {
            Pointer(target, "OnMouseDown", c => (c as IPointerDownHandler)?.OnPointerDown(new PointerEventData()));
        }

        public static void Release(GameObject target)
        {
            Pointer(target, "OnMouseUp", c => (c as IPointerUpHandler)?.OnPointerUp(new PointerEventData()));
        }

        static void Pointer(GameObject target, string mouseMethod, Action<Component> pointerHandler)
        {
            foreach (Component c in target.components.ToArray())
            {
                Call(c, mouseMethod);
                Protect(() => pointerHandler(c));
            }
        }

        // A prefab stays out of the scene: no callbacks, not found. Instantiate gives a live copy.
        public static void Prefab(GameObject target)
        {
            target.prefab = true;
            foreach (Transform child in target.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            held.Clear();
            heldBefore.Clear();
            touching.Clear();
            syncValues.Clear();
            time = 0;
            deltaTime = 0f;
            levelToLoad = null;
            localPlayer = null;
            Application.loadedLevelName = null;
            NetworkServer.active = false;
            NetworkManager.singleton = null;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed && !g.prefab && g.activeInHierarchy).ToList();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        // Prints an exception from a script and goes on, as Unity does.
        internal static void Protect(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace.Split('\n')[0]);
            }
        }

        static MethodInfo Find(Type type, string method, int parameters)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(AnyInstance).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == parameters);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        static bool Call(Component target, string method, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), method, args.Length);
            if (m == null && args.Length == 1)
            {
                m = Find(target.GetType(), method, 0);
                args = new object[0];
            }
            if (m != null)
            {
                Protect(() => m.Invoke(target, args));
            }
            return m != null;
        }

        // Calls the method, public or not, on every MonoBehaviour of the object.
        internal static void Send(GameObject target, string method, object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Call(b, method, args);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + method + " has no receiver!");
            }
        }

        // Copies the object with its components and children; fields that pointed into the
        // original's hierarchy point at the matching copy.
        internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyObject(source, null, map);
            copy.name = source.name + "(Clone)";
            // A copy of a prefab is always active here, while Unity's copy keeps the active state
            // of the prefab's root.
            copy.active = source.prefab || source.active;
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(AnyInstance).Where(f => typeof(Object).IsAssignableFrom(f.FieldType)))
                    {
                        Object value = f.GetValue(c) as Object;
                        Object copied;
                        if ((object)value != null && map.TryGetValue(value, out copied))
                        {
                            f.SetValue(c, copied);
                        }
                    }
                }
            }
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            if (parent != null)
            {
                g.transform.parentTransform = parent;
                parent.children.Add(g.transform);
            }
            foreach (Component c in source.components.Skip(1))
            {
                Component n = c.Clone();
                n.gameObject = g;
                MonoBehaviour b = n as MonoBehaviour;
                if (b != null)
                {
                    b.awoken = false;
                    b.started = false;
                }
                n.Copied();
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyObject(child.gameObject, g.transform, map);
            }
            return g;
        }

        static void Remove(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            GameObject g = target as GameObject;
            if (g == null)
            {
                Component c = (Component)target;
                if (!(c is Transform))
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                return;
            }
            if (g.transform.parent != null)
            {
                g.transform.parent.children.Remove(g.transform);
            }
            Destroy(g);
        }

        static void Destroy(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        static void Move()
        {
            foreach (GameObject g in SceneObjects())
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body != null)
                {
                    g.transform.position = g.transform.position + body.velocity * deltaTime;
                }
                NavMeshAgent agent = g.GetComponent<NavMeshAgent>();
                if (agent != null && agent.enabled)
                {
                    agent.Walk(deltaTime);
                }
            }
        }

        // On the frame a touch begins each side gets OnTriggerEnter if either collider is a
        // trigger, else OnCollisionEnter.
        static void Contacts()
        {
            List<Collider> colliders = SceneObjects().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // Any two enabled colliders on different objects touch by the distance between
                    // their positions, with no Rigidbody needed; Unity sends collision and trigger
                    // messages only when at least one side has a Rigidbody.
                    if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Touch(a, b);
                Touch(b, a);
            }
            touching = now;
        }

        static void Touch(Collider self, Collider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (trigger)
                {
                    Call(b, "OnTriggerEnter", other);
                }
                else
                {
                    Call(b, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                }
            }
        }

        static void SyncVars()
        {
            foreach (NetworkBehaviour b in Behaviours().OfType<NetworkBehaviour>())
            {
                FieldInfo[] fields = b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => f.IsDefined(typeof(SyncVarAttribute))).ToArray();
                object[] values = fields.Select(f => f.GetValue(b)).ToArray();
                object[] before;
                if (syncValues.TryGetValue(b, out before))
                {
                    for (int i = 0; i < fields.Length; i++)
                    {
                        string hook = fields[i].GetCustomAttribute<SyncVarAttribute>().hook;
                        // A hook runs at the end of the frame in which the value changed, on the
                        // same object, with the field already holding the new value. In UNET the
                        // hook runs on clients when the value arrives, and the field is left for
                        // the hook to set.
                        if (!Equals(values[i], before[i]) && !string.IsNullOrEmpty(hook))
                        {
                            Call(b, hook, values[i]);
                        }
                    }
                }
                syncValues[b] = values;
            }
        }

        static void Discover()
        {
            List<NetworkDiscovery> all = Behaviours().OfType<NetworkDiscovery>().ToList();
            foreach (NetworkDiscovery listener in all.Where(d => d.isClient))
            {
                foreach (NetworkDiscovery host in all.Where(d => d.isServer && d != listener))
                {
                    // Each client-mode discovery hears every server-mode one on every frame, from
                    // "localhost", with no network traffic or broadcast interval.
                    Protect(() => listener.OnReceivedBroadcast("localhost", host.broadcastData));
                }
            }
        }

        static void LoadLevel()
        {
            if (levelToLoad == null)
            {
                return;
            }
            foreach (GameObject g in objects.Where(g => !g.prefab && !g.kept && g.transform.parent == null).ToList())
            {
                Destroy(g);
            }
            Application.loadedLevelName = levelToLoad;
            levelToLoad = null;
            Debug.Log("Loaded level " + Application.loadedLevelName);
        }
    }
}
