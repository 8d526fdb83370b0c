// Stand-in for the Unity engine (not rebuilt here): the built-in components the game's scripts
// use. Nothing is drawn or played; what a script asks for is kept for the host to read.
using System;

namespace UnityEngine
{
    // Centred on its object, its size times the object's scale, parents' included; empty at the
    // origin while the collider is off or its object inactive.
    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        public Bounds bounds
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                    return new Bounds(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
                return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
            }
        }
    }

    // A unit square times the object's scale, in the x-y plane.
    public class BoxCollider2D : Behaviour
    {
        internal Bounds bounds
        {
            get { var p = transform.position; return new Bounds(new Vector3(p.x, p.y, 0f), Vector3.Scale(new Vector3(1f, 1f, 0f), transform.lossyScale)); }
        }
    }

    public class Collision2D
    {
        public Transform transform { get; }

        internal Collision2D(Transform other) { transform = other; }
    }

    public class MeshRenderer : Behaviour { }

    public class Animator : Behaviour
    {
        // The state last asked for.
        public string state;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { state = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public int plays;

        public void Play() { plays++; }
    }

    // Screen and world units are the same.
    public class Camera
    {
        public static readonly Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}
