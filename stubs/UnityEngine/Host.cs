// The host's side, not Unity's: the program that runs the engine registers scene builders by name,
// runs frames at a fixed step and holds keys. Here too: the engine's objects, messages and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static float step = 0.02f;
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static string pending;
        static bool building;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float time;
            public int frame;
        }

        /// <summary>
        /// Destroys every object, builds the scene, then calls Awake on every active component and after that Start.
        /// </summary>
        public static void Load(string scene)
        {
            pending = null;
            foreach (GameObject go in objects.ToList())
            {
                Forget(go);
            }
            routines.Clear();
            Application.loadedLevelName = scene;
            building = true;
            scenes[scene]();
            building = false;
            Wake(objects.ToList());
        }

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / step); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Update of each active MonoBehaviour, then the coroutines that are due, then a pending level load.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour mb in objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!mb.destroyed && mb.started && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (routines.Contains(r) && Time.frameCount >= r.frame && Time.time >= r.time && (r.owner.destroyed || !Step(r)))
                {
                    routines.Remove(r);
                }
            }
            heldBefore = new HashSet<KeyCode>(held);
            if (pending != null)
            {
                Load(pending);
            }
        }

        internal static void Forget(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        /// <summary>
        /// Awake, then Start, once each, for the active components of these objects that have not had them.
        /// </summary>
        internal static void Wake(IEnumerable<GameObject> gos)
        {
            if (building)
            {
                return;
            }
            List<Component> cs = gos.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToList();
            foreach (Component c in cs.Where(c => !c.awoken).ToList())
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (Component c in cs.Where(c => !c.started && !c.destroyed).ToList())
            {
                c.started = true;
                Call(c, "Start");
            }
        }

        /// <summary>
        /// The parameterless method of that name, private or public, declared on the class or a base class.
        /// </summary>
        internal static MethodInfo Method(System.Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (System.Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static bool Call(object target, string name)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m != null)
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return m != null;
        }

        /// <summary>
        /// Runs the coroutine up to its first yield at once.
        /// </summary>
        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, name = name, steps = steps };
            if (Step(r))
            {
                routines.Add(r);
            }
        }

        internal static void StopRoutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        static bool Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.frame = Time.frameCount + 1;
            r.time = Time.time + (wait == null ? 0 : wait.seconds);
            return true;
        }
    }
}
