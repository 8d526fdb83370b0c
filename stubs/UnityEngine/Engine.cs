// Stand-in for the Unity engine (not rebuilt here): the host's side of it, which plays the
// engine's frames. A host (a test, or the example) builds the objects a scene would hold, then
// runs frames and works the pointer and keys through this class, and reads what was recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float deltaTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, double due, Action run)> timers = new List<(MonoBehaviour, double, Action)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        internal static Vector3 mouse;
        internal static bool held;
        static GameObject pressed;
        internal static object load;
        static double time;

        // What the game asked of the device: URLs opened, analytics events sent, quitting.
        public static readonly List<string> URLs = new List<string>();
        public static readonly List<string> Events = new List<string>();
        public static bool Quitted;
        // Remote settings the host has set; RemoteSettings.GetInt reads them.
        public static readonly Dictionary<string, int> Remote = new Dictionary<string, int>();

        // Plays frames of 1/60 s.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60f); n > 0; n--)
                Frame();
        }

        // Sends OnMouseDown to the nearest object, by z, whose enabled BoxCollider holds the point.
        public static void Press(Vector3 point)
        {
            mouse = point;
            held = true;
            pressed = objects.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() is BoxCollider c && c.enabled && c.bounds.Holds(point))
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
            Send(pressed, "OnMouseDown");
        }

        // Moves the held pointer; each frame sends OnMouseDrag to the pressed object.
        public static void DragTo(Vector3 point) { mouse = point; }

        public static void Release()
        {
            held = false;
            Send(pressed, "OnMouseUp");
            pressed = null;
        }

        // Makes Input.GetKeyDown true for the next frame.
        public static void Key(KeyCode key) { nextKeys.Add(key); }

        public static void Reset()
        {
            foreach (var g in objects.ToList())
                Remove(g);
            doomed.Clear();
            timers.Clear();
            touching.Clear();
            keys.Clear();
            nextKeys.Clear();
            mouse = default(Vector3);
            held = false;
            pressed = null;
            load = null;
            time = 0;
            URLs.Clear();
            Events.Clear();
            Quitted = false;
            Remote.Clear();
            PlayerPrefs.values.Clear();
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
            SystemInfo.operatingSystem = SystemInfo.Android;
            GoogleMobileAds.Api.MobileAds.Reset();
            ChartboostSDK.Chartboost.Reset();
            AdColony.Ads.Reset();
            Advertisements.Advertisement.Reset();
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action run) { timers.Add((owner, time + delay, run)); }

        static void Frame()
        {
            time += 1.0 / 60.0;
            keys = nextKeys;
            nextKeys = new HashSet<KeyCode>();
            var scripts = Live<MonoBehaviour>();
            foreach (var s in scripts)
                if (!s.started && Alive(s))
                {
                    s.started = true;
                    s.Call("Start");
                }
            if (held)
                Send(pressed, "OnMouseDrag");
            foreach (var s in scripts)
                if (Alive(s))
                    s.Call("Update");
            var due = timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList();
            timers.RemoveAll(due.Contains);
            foreach (var t in due)
                if (t.owner)
                    t.run();
            Collide();
            foreach (var o in doomed.ToList())
                Remove(o);
            doomed.Clear();
            // A scene load destroys every object that DontDestroyOnLoad did not keep.
            if (load != null)
            {
                foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                    Remove(g);
                if (load is int index)
                    Application.loadedLevel = index;
                else
                    Application.loadedLevelName = (string)load;
                load = null;
            }
        }

        // OnCollisionEnter2D goes to both objects of each pair of colliders that begin to overlap.
        static void Collide()
        {
            var colliders = Live<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds) || !now.Add((a, b)) || touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.transform));
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.transform));
                }
            touching = now;
        }

        static List<T> Live<T>() where T : Behaviour
        {
            return Object.FindObjectsOfType<T>().Where(b => b.enabled).ToList();
        }

        static bool Alive(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        // Messages reach only enabled scripts on active objects.
        static void Send(GameObject target, string message, object value = null)
        {
            if (target)
                foreach (var s in target.components.OfType<MonoBehaviour>().Where(Alive).ToList())
                    s.Call(message, value);
        }

        static void Remove(Object o)
        {
            if (!o)
                return;
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)o;
            foreach (var child in g.transform.children.ToList())
                Remove(child.gameObject);
            foreach (var component in g.components)
                component.destroyed = true;
            g.transform.SetParent(null);
            objects.Remove(g);
        }
    }
}
