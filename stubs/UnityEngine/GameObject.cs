// A plain stand-in for the Unity engine, not the engine: a named, tagged object holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        private readonly Transform ownTransform;
        private bool selfActive = true;
        private string tagValue = "Untagged";
        internal bool inScene;      // false for prefabs (Engine.MakePrefab) and destroyed objects
        internal bool keepOnLoad;   // DontDestroyOnLoad
        internal bool dying;

        public GameObject() : this("New Game Object", true) { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool enterScene)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.go = this;
            comps.Add(ownTransform);
            if (enterScene) Engine.Enter(this);
        }

        public Transform transform { get { return ownTransform; } }

        public string tag
        {
            get { return tagValue; }
            // A null tag becomes "Untagged" and any other string is stored as given in this stub,
            // unlike Unity, which throws when the tag is not defined in its tag list.
            set { tagValue = value ?? "Untagged"; }
        }

        public bool activeSelf { get { return selfActive; } }

        // The old engine property: the last value given to SetActive.
        public bool active { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; !ReferenceEquals(t, null); t = t.parentT)
                    if (!t.gameObject.selfActive) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool wasActive = activeInHierarchy;
            selfActive = value;
            // As in the engine, deactivating an object stops the coroutines of its behaviours.
            if (wasActive && !value)
                foreach (GameObject g in SelfAndDescendants(true))
                    foreach (Component c in g.comps)
                        if (c is MonoBehaviour mb) Engine.StopRoutines(mb, null);
        }

        internal void SetActiveRaw(bool value) { selfActive = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return ownTransform;
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("Not a component type: " + componentType);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps)
                if (c is T found) return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Depth first, the object itself first. Inactive objects are skipped unless includeInactive.
        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                yield return g;
                List<Transform> kids = g.ownTransform.children;
                for (int i = kids.Count - 1; i >= 0; i--)
                {
                    GameObject k = kids[i].gameObject;
                    if (includeInactive || k.selfActive) stack.Push(k);
                }
            }
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject g in SelfAndDescendants(includeInactive))
                foreach (Component c in g.comps)
                    if (c is T found) return found;
            return default(T);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject g in SelfAndDescendants(includeInactive))
                foreach (Component c in g.comps)
                    if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject g in SelfAndDescendants(includeInactive))
                foreach (Component c in g.comps)
                    if (c is T found) list.Add(found);
            return list.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            foreach (GameObject g in SelfAndDescendants(includeInactive))
                foreach (Component c in g.comps)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        // Scene lookups: active objects in the scene only.
        public static GameObject Find(string name)
        {
            // Only the whole name is compared, so a hierarchy path with '/', which Unity's Find
            // resolves, finds nothing here unless an object has that exact name.
            foreach (GameObject g in Engine.scene)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag matches nothing and gives null in this stub, unlike Unity, which
            // throws for a tag that is not defined in its tag list.
            foreach (GameObject g in Engine.scene)
                if (g.tagValue == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject g in Engine.scene)
                if (g.tagValue == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }

        internal void SetInScene(bool value)
        {
            foreach (GameObject g in SelfAndDescendants(true))
            {
                if (g.inScene == value) continue;
                g.inScene = value;
                if (value) Engine.scene.Add(g); else Engine.scene.Remove(g);
            }
        }
    }
}
