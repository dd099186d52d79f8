// Stand-in for Unity's Object and GameObject: the engine is not here, only the members the game calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// A destroyed object equals null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (ReferenceEquals(a, null) || a.destroyed) && (ReferenceEquals(b, null) || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Copies the hierarchy at the root, active, and points its references into the hierarchy at the copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject go = Owner(original);
            GameObject copy = Copy(go, null, map);
            copy.name = go.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n))
                        {
                            f.SetValue(c, n);
                        }
                    }
                }
            }
            Host.Wake(copy.Tree());
            return map[original];
        }

        /// <summary>
        /// The rotation is ignored here; Unity applies it to the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Owner(copy).transform.position = position;
            return copy;
        }

        static GameObject Owner(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        static GameObject Copy(GameObject go, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(go.name) { tag = go.tag, activeSelf = go.activeSelf };
            map[go] = copy;
            map[go.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = go.transform.position;
            copy.transform.eulerAngles = go.transform.eulerAngles;
            foreach (Component c in go.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)c.MemberwiseClone();
                n.gameObject = copy;
                n.awoken = n.started = false;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in go.transform)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at once here, while Unity's Destroy waits until the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            go.transform.parent = null;
            foreach (GameObject g in go.Tree().ToList())
            {
                Host.Forget(g);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag is set that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform)
            {
                foreach (GameObject go in child.gameObject.Tree())
                {
                    yield return go;
                }
            }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject go in Tree())
            {
                go.activeSelf = state;
            }
            if (state)
            {
                Host.Wake(Tree());
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            // Awake and Start both run at once here, outside a scene build, while Unity calls
            // Start only before the component's first Update.
            Host.Wake(Tree());
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Calls the method of that name, private too, on each component; logs an error where none has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool bFound = false;
            foreach (Component c in components.ToList())
            {
                bFound |= Host.Call(c, methodName);
            }
            if (!bFound)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's Find also takes paths with slashes.
            return Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here; Unity throws.
            return Host.objects.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
