// Stand-in for the Unity engine (not rebuilt): the scene, its frame loop and message delivery,
// with a small host API (not Unity's) for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// What the host program does in place of the engine's player loop.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// One frame of the given length: Start where due, Update, coroutines, then destroys.
        /// </summary>
        public static void Step(float seconds)
        {
            Scene.frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Scene.ActiveBehaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Scene.Send(behaviour, "Start");
            }
            foreach (var behaviour in Scene.ActiveBehaviours().Where(b => b.started))
                Scene.Send(behaviour, "Update");
            foreach (var coroutine in Scene.coroutines.ToList())
            {
                GameObject owner = coroutine.owner.gameObject;
                if (coroutine.owner.destroyed || !owner.activeInHierarchy)
                    coroutine.done = true;
                else if (coroutine.IsReady)
                    coroutine.MoveNext();
            }
            Scene.coroutines.RemoveAll(c => c.done);
            Scene.EndFrame();
        }

        /// <summary>
        /// Runs frames of the given step until the time has passed.
        /// </summary>
        public static void Run(float seconds)
        {
            const float step = 1f / 60f;
            for (float elapsed = 0; elapsed < seconds - step / 2; elapsed += step)
                Step(step);
        }

        /// <summary>
        /// Sends a message to every active object, as the device does with OnApplicationPause.
        /// </summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (var obj in Scene.objects.Where(o => o.activeInHierarchy).ToList())
                obj.SendMessage(methodName, value);
        }

        /// <summary>
        /// Destroys every object at once and rewinds time, for a fresh scene.
        /// </summary>
        public static void Reset()
        {
            foreach (var obj in Scene.objects.Where(o => o.transform.parent == null).ToList())
                Scene.DestroyNow(obj);
            Scene.coroutines.Clear();
            Scene.pendingDestroy.Clear();
            Time.timeScale = 1f;
            Time.time = 0f;
        }

        /// <summary>
        /// Where PlayerPrefs keeps its values; the file is read again from there.
        /// </summary>
        public static void UsePlayerPrefsFile(string path)
        {
            PlayerPrefs.Open(path);
        }
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int frame;

        private static readonly Dictionary<(Type, string), MethodInfo> _messages =
            new Dictionary<(Type, string), MethodInfo>();

        internal static List<MonoBehaviour> ActiveBehaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();
        }

        /// <summary>
        /// Finds a message by name at any access level, also in base classes, and calls it.
        /// </summary>
        internal static void Send(Component component, string name, params object[] args)
        {
            if (component.destroyed)
                return;
            var key = (component.GetType(), name);
            if (!_messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != typeof(Component); type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                }
                _messages[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // Unity catches an exception thrown from a message such as Update, logs it and
                // goes on with the frame, whereas this stub rethrows the inner exception with its
                // stack, so it leaves Host.Step and the rest of that frame does not run.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Awake once, then OnEnable, as when a component first becomes active.
        /// </summary>
        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            var behaviour = component as Behaviour;
            if (behaviour != null && behaviour.enabled && component.gameObject.activeInHierarchy)
                Send(component, "OnEnable");
        }

        private static void Sleep(Component component)
        {
            var behaviour = component as Behaviour;
            if (behaviour != null && behaviour.enabled && component.awoken)
                Send(component, "OnDisable");
        }

        internal static void Walk(GameObject obj, Action<Component> action)
        {
            foreach (var component in obj.components.ToList())
                action(component);
            foreach (var child in obj.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    Walk(child.gameObject, action);
            }
        }

        internal static void ActiveChanged(GameObject obj, bool wasActive)
        {
            bool isActive = obj.activeInHierarchy;
            if (isActive != wasActive)
                Walk(obj, isActive ? (Action<Component>)Wake : Sleep);
        }

        internal static void EndFrame()
        {
            var pending = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (var obj in pending)
            {
                var component = obj as Component;
                if (component == null)
                {
                    DestroyNow((GameObject)obj);
                }
                else if (!component.destroyed)
                {
                    // Only OnDisable is sent before the component is removed, unlike Unity, which
                    // also calls OnDestroy on a destroyed component.
                    if (component.gameObject.activeInHierarchy)
                        Sleep(component);
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
        }

        internal static void DestroyNow(GameObject obj)
        {
            if (obj.destroyed)
                return;
            // As with components, no OnDestroy reaches this object's scripts, though Unity sends
            // it to each script that had been woken.
            if (obj.activeInHierarchy)
                Walk(obj, Sleep);
            if (obj.transform.parent != null)
                obj.transform.parent.children.Remove(obj.transform);
            MarkDestroyed(obj);
        }

        private static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (var component in obj.components)
                component.destroyed = true;
            foreach (var child in obj.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Makes the clone's objects and component instances, recording each counterpart in map.
        /// The clone's root stays inactive, so nothing wakes here.
        /// </summary>
        internal static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name);
            clone.tag = source.tag;
            clone.SetActive(parent != null && source.activeSelf);
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.position = source.transform.position;
            clone.transform.eulerAngles = source.transform.eulerAngles;
            foreach (var component in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (var child in source.transform.children)
                CloneObjects(child.gameObject, clone.transform, map).transform.SetParent(clone.transform);
            return clone;
        }

        /// <summary>
        /// Copies public and [SerializeField] fields; a UnityEvent starts empty, as listeners added
        /// at run time are not kept.
        /// </summary>
        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
                            continue;
                        field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            if (obj is not null)
                return map.TryGetValue(obj, out Object counterpart) ? counterpart : obj;
            if (value is UnityEvent)
                return new UnityEvent();
            var list = value as IList;
            // Any other value is handed over as is, so an instance of a plain class held in a
            // field is shared by the original and the clone, unlike Unity's Instantiate, which
            // gives the clone its own copy of a serializable class.
            if (list == null)
                return value;
            IList copy = value is Array
                ? Array.CreateInstance(value.GetType().GetElementType(), list.Count)
                : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (value is Array)
                    copy[i] = CopyValue(list[i], map);
                else
                    copy.Add(CopyValue(list[i], map));
            }
            return copy;
        }
    }
}
