// Stand-in for the Unity engine (not rebuilt): scene objects, components and their messages,
// written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Clones a whole hierarchy: a fresh instance of each component, serialized fields copied,
        /// references into the original pointing at the clone's counterparts.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Scene.CloneObjects(original, null, map);
            clone.name = original.name + "(Clone)";
            Scene.CopyFields(map);
            clone.SetActive(original.activeSelf);
            return clone;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                Scene.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is only one scene here, so nothing is unloaded.
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Scene.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c))
                .ToArray<Object>();
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = new Transform();
            Attach(transform);
            Scene.objects.Add(this);
        }

        public string tag { get; set; }
        public Transform transform { get; private set; }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                return _activeSelf && !destroyed
                    && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            Scene.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (activeInHierarchy)
                Scene.Wake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method on every component of this object that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method name that no component has is passed over silently in this stub, unlike
            // Unity, whose SendMessage requires a receiver by default and logs an error when none
            // is found.
            foreach (var component in components.ToList())
                Scene.Send(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Scene.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the frame loop resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even when the object is inactive and runs to its first yield
            // before the next Step ends it, unlike Unity, which refuses to start a coroutine on an
            // inactive object and logs an error.
            var coroutine = new Coroutine(this, routine);
            Scene.coroutines.Add(coroutine);
            coroutine.MoveNext();
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position and rotation are stored per transform and never combined with the parent's, so
        /// moving a parent leaves its children where they were, unlike Unity, where these are world
        /// values that follow the hierarchy.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            // worldPositionStays is ignored because positions here are not relative to a parent,
            // unlike Unity, where passing false keeps the local position so the world position
            // changes.
            bool wasActive = gameObject.activeInHierarchy;
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = parent;
            if (parent != null)
                parent.children.Add(this);
            Scene.ActiveChanged(gameObject, wasActive);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator _routine;
        private int _resumeFrame;
        private float _resumeTime;
        private Coroutine _waitFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _routine = routine;
        }

        internal bool IsReady
        {
            get
            {
                return Scene.frame >= _resumeFrame && Time.time >= _resumeTime
                    && (_waitFor == null || _waitFor.done);
            }
        }

        internal void MoveNext()
        {
            if (!_routine.MoveNext())
            {
                done = true;
                return;
            }
            var wait = _routine.Current as WaitForSeconds;
            _waitFor = _routine.Current as Coroutine;
            _resumeFrame = Scene.frame + 1;
            _resumeTime = wait != null ? Time.time + wait.seconds : 0f;
        }
    }
}
