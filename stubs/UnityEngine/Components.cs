// A plain stand-in for the Unity engine, not the engine: components and the assets they point at.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return ReferenceEquals(go, null) ? null : go.transform; } }

        // A component's name is its GameObject's name.
        public override string name
        {
            get { return ReferenceEquals(go, null) ? base.name : go.name; }
            set { if (ReferenceEquals(go, null)) base.name = value; else go.name = value; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return go.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return go.GetComponentsInChildren(type, includeInactive); }

        // Field-by-field copy for Instantiate, attached to the clone's GameObject.
        internal virtual Component CopyFor(GameObject target)
        {
            var c = (Component)ShallowCopy();
            c.go = target;
            c.destroyed = false;
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        /// <summary>
        /// Each of these is stored on its own, unlike in Unity. Setting position leaves
        /// localPosition as it was, rotation does not follow localEulerAngles, and moving a parent
        /// does not move its children.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        /// <summary>
        /// This only relinks the parent and child lists and the scene flag. No position, rotation
        /// or scale is adjusted, unlike Unity's SetParent, which by default changes the local
        /// values so the world position stays the same.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (ReferenceEquals(newParent, parentT)) return;
            for (Transform t = newParent; !ReferenceEquals(t, null); t = t.parentT)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("A transform cannot be parented under itself.");
            if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
            parentT = newParent;
            if (ReferenceEquals(newParent, null)) return;
            newParent.children.Add(this);
            if (go.inScene != newParent.go.inScene && !go.dying) go.SetInScene(newParent.go.inScene);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        // Direct children by name; "a/b" walks down.
        public Transform Find(string name)
        {
            Transform at = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform k in at.children)
                    if (k.go.name == part) { next = k; break; }
                if (ReferenceEquals(next, null)) return null;
                at = next;
            }
            return at;
        }

        // Stores only: the angle is added to localEulerAngles on the axis given, kept in [0, 360).
        public void Rotate(Vector3 axis, float angle)
        {
            Vector3 e = localEulerAngles + axis * angle;
            localEulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        private static float Wrap(float a)
        {
            a %= 360f;
            return a < 0f ? a + 360f : a;
        }

        internal override Component CopyFor(GameObject target)
        {
            Transform t = target.transform;
            t.position = position;
            t.localPosition = localPosition;
            t.rotation = rotation;
            t.localScale = localScale;
            t.localEulerAngles = localEulerAngles;
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;

        // The Camera on the first active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.scene)
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (!ReferenceEquals(c, null) && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// This only sets a flag and plays no sound. isPlaying stays true until Stop is called,
        /// whereas in Unity it turns false by itself once a clip that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // Centred on the object's position, sized by its scale.
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }
}
