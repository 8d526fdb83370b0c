// Stand-in for the Unity engine (not rebuilt here): objects, components and scripts, with only the
// members the game's scripts and their host call. Engine.cs plays the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Supplies the objects, components and scripts the game's code builds on: each GameObject
    /// keeps its components and registers with Engine, whose frame loop runs Awake, Start, Update
    /// and messages through MonoBehaviour.Call. Unlike Unity, a child's placement ignores its
    /// parent's rotation and scale.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name;

        // A destroyed object compares equal to null, as the engine's do.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent here; only Awake runs, on first
        /// activation.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                Awaken();
        }

        // Awake runs when an object first becomes active in the hierarchy, children included.
        void Awaken()
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToArray())
                c.Awaken();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Awaken();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null)
                    AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour b)
                b.Awaken();
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // Calls the named method, public or not, on every script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message with no receiver is silently ignored in this stub, whereas Unity's default
            // logs an error.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        bool awake;
        internal bool started;

        internal void Awaken()
        {
            if (awake)
                return;
            awake = true;
            Call("Awake");
        }

        internal void Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void Invoke(string methodName, float time) { Engine.Schedule(this, time, () => Call(methodName)); }

        // Runs to the first yield at once, then on after each WaitForSeconds or frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            var wait = routine.Current as WaitForSeconds;
            Engine.Schedule(this, wait == null ? 0f : wait.seconds, () => StartCoroutine(routine));
        }

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, new[] { value }));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation;

        // A child's position follows its parent's.
        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale are ignored: world position is just
            // the parent's plus the local offset.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            // Unlike Unity's SetParent, which keeps the world position by default, this keeps
            // localPosition, so the world position moves with the new parent.
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }
}
