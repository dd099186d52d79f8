// Stand-in for Unity's Component, Transform, MonoBehaviour and WaitForSeconds: only the members the game calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// Here a public field anyone can set; in Unity gameObject is a read-only property.
        /// </summary>
        public GameObject gameObject;
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        /// <summary>
        /// Read-only here; Unity's Component.tag can also be set.
        /// </summary>
        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    /// <summary>
    /// Positions only: the world position is the parent's plus the local one; angles are only added up.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        Transform _parent;
        Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null)
                {
                    _parent.children.Remove(this);
                }
                _parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            eulerAngles += axis * angle;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Host.StartRoutine(this, methodName, (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartRoutine(this, null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopRoutine(this, methodName);
        }
    }

    /// <summary>
    /// Waits in scaled time; zero seconds waits one frame.
    /// </summary>
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
