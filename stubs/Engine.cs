// Stand-in for the Unity engine's player loop: scenes, the lifecycle messages, coroutines,
// plain 2D contact physics and key input. The start (example/) and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        public static bool quit;
        public static int errors;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<string, List<GameObject>> resources = new Dictionary<string, List<GameObject>>();
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        static List<GameObject> waking;
        static long frameCount;
        internal static double time;
        internal static int nextScene = -1;
        internal static KeyCode? keyDown;
        static KeyCode? keyPressed;

        // Empties the engine and reopens the save folder: a new run.
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            resources.Clear();
            contacts.Clear();
            nextScene = -1;
            keyDown = keyPressed = null;
            quit = false;
            errors = 0;
            time = 0;
            Time.timeScale = 1;
            PlayerPrefs.file = new SaveFile("PlayerPrefs.txt");
            ES2.file = new SaveFile("ES2.txt");
            Social.best.Clear();
            Purchasing.UnityPurchasing.approve = false;
            Advertisements.Advertisement.initialized = false;
        }

        public static void Register(int index, Action build)
        {
            scenes[index] = build;
        }

        // Unloads the scene (not DontDestroyOnLoad objects) and builds the one registered under index.
        public static void Load(int index)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keep)
                {
                    Destroy(go);
                }
            }
            Making(scenes[index]);
        }

        // An object outside the scene, optionally found by Resources.LoadAll under path.
        public static GameObject Prefab(GameObject go, string path = null)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
            if (path != null)
            {
                if (!resources.ContainsKey(path))
                {
                    resources[path] = new List<GameObject>();
                }
                resources[path].Add(go);
            }
            return go;
        }

        public static void Press(KeyCode key)
        {
            keyPressed = key;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds && !quit; t += frame)
            {
                Step(frame);
            }
        }

        public static void Step(float dt)
        {
            keyDown = keyPressed;
            keyPressed = null;
            frameCount++;
            float scaled = dt * Time.timeScale;
            time += scaled;

            Component[] live = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToArray();
            foreach (Component c in live)
            {
                if (c.live && !c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            foreach (Component c in live)
            {
                if (c.live && c.started)
                {
                    Send(c, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.stopped && frameCount >= co.resumeFrame && time >= co.resumeAt)
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(co => co.stopped);
            Physics(scaled);
            keyDown = null;
            if (nextScene >= 0)
            {
                int index = nextScene;
                nextScene = -1;
                Load(index);
            }
        }

        public static void Broadcast(string message, object arg)
        {
            foreach (Component c in objects.SelectMany(go => go.components).Where(c => c.live).ToArray())
            {
                Send(c, message, arg);
            }
        }

        // Runs an action as Unity runs a script: an exception is logged and the game goes on.
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                errors++;
                Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static void Made(GameObject go)
        {
            objects.Add(go);
            waking?.Add(go);
        }

        internal static void Added(Component c)
        {
            if (waking == null && !c.gameObject.prefab && c.gameObject.activeInHierarchy)
            {
                Enable(c);
            }
        }

        // Objects made inside make get Awake and OnEnable when all of them exist, in the order they were made.
        static void Making(Action make)
        {
            List<GameObject> outer = waking;
            waking = new List<GameObject>();
            make();
            List<GameObject> made = waking;
            waking = outer;
            if (outer != null)
            {
                outer.AddRange(made);
                return;
            }
            foreach (GameObject go in made)
            {
                if (!go.destroyed && !go.prefab && go.activeInHierarchy)
                {
                    Array.ForEach(go.components.ToArray(), Enable);
                }
            }
        }

        internal static void SetLive(GameObject go, bool on)
        {
            if (waking != null || go.prefab || go.destroyed)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (on)
                {
                    Enable(c);
                }
                else
                {
                    Disable(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    SetLive(child.gameObject, on);
                }
            }
        }

        static void Enable(Component c)
        {
            if (c.live || c.destroyed)
            {
                return;
            }
            c.live = true;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            Send(c, "OnEnable");
        }

        static void Disable(Component c)
        {
            if (!c.live)
            {
                return;
            }
            c.live = false;
            Send(c, "OnDisable");
            coroutines.ForEach(co => co.stopped |= co.owner == c);
        }

        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                Disable(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c.awoken)
                {
                    Send(c, "OnDestroy");
                }
                return;
            }
            if (go.activeInHierarchy)
            {
                SetLive(go, false);
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            foreach (Component c in go.components.Where(c => c.awoken).ToArray())
            {
                Send(c, "OnDestroy");
            }
            foreach (Transform child in go.transform.children)
            {
                Kill(child.gameObject);
            }
        }

        internal static T[] Find<T>() where T : Object
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        // Copies the original's object tree; fields that point into the tree point at the copies.
        internal static T Copy<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            Making(() =>
            {
                CopyTree(source, null, map);
                foreach (Component copy in map.Values.OfType<Component>())
                {
                    for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (field.GetValue(copy) is Object value && map.ContainsKey(value))
                            {
                                field.SetValue(copy, map[value]);
                            }
                        }
                    }
                }
            });
            return (T)map[original];
        }

        static void CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)c.Clone();
                copy.awoken = copy.live = copy.started = false;
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            co.stopped |= !more;
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeFrame = frameCount + 1;
            co.resumeAt = time + (wait != null ? wait.seconds : 0);
        }

        // Each body moves by its velocity; coming within 1 unit on x of a "Player" is one contact.
        static void Physics(float dt)
        {
            GameObject[] players = objects.Where(go => go.activeInHierarchy && go.CompareTag("Player")).ToArray();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            foreach (GameObject go in objects.Where(go => go.activeInHierarchy).ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null)
                {
                    continue;
                }
                go.transform.position += body.velocity * dt;
                foreach (GameObject player in players)
                {
                    if (player == go || Math.Abs(player.transform.position.x - go.transform.position.x) > 1)
                    {
                        continue;
                    }
                    now.Add((go, player));
                    if (!contacts.Contains((go, player)))
                    {
                        body.velocity = Vector3.zero;
                        SendAll(go, new Collision2D { gameObject = player });
                        SendAll(player, new Collision2D { gameObject = go });
                    }
                }
            }
            contacts = now;
        }

        static void SendAll(GameObject go, Collision2D collision)
        {
            foreach (Component c in go.components.Where(c => c.live).ToArray())
            {
                Send(c, "OnCollisionEnter2D", collision);
            }
        }

        static void Send(Component c, string name, params object[] args)
        {
            MethodInfo m = Message(c.GetType(), name, args.Length);
            if (m != null)
            {
                Guard(() => m.Invoke(c, args));
            }
        }

        // A script's method by name, private ones too, as Unity finds its messages.
        internal static MethodInfo Message(Type type, string name, int args)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            }
            return messages[(type, name)] = found;
        }
    }
}
