// A plain stand-in for the Unity engine, not the engine: the scene registry, frame loop and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float DefaultDeltaTime = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        private static readonly Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();
        internal static double clock;
        private static int frame;
        private static bool loadPending;
        private static string pendingName;
        private static int pendingIndex;
        private static bool quiet;

        /// <summary>Level names by build index; index 0 is the login level. Set by the host.</summary>
        public static string[] Levels = new string[0];

        /// <summary>Called with the level name after a load has cleared the old level, to build the new one.</summary>
        public static Action<string> LevelBuilder;

        /// <summary>Exceptions thrown by messages and coroutines; like the engine, they are caught and the frame goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Where caught exceptions are written (one line each); null for silence.</summary>
        public static TextWriter ErrorLog = Console.Error;


        /// <summary>The live GameObjects in the scene (children included, inactive ones too), oldest first.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return scene.ToArray(); } }

        // ---------------------------------------------------------------- frame loop

        public static void RunFrame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            frameKeys.Clear();
            frameKeys.UnionWith(pendingKeys);
            pendingKeys.Clear();

            MonoBehaviour[] snapshot = behaviours.FindAll(Runnable).ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.started || !Runnable(mb)) continue;
                mb.started = true;
                SendMessage(mb, "Start");
            }
            // Start, FixedUpdate and Update each run exactly once per RunFrame call. In Unity,
            // FixedUpdate runs on its own fixed time step, so it can run zero, one or several
            // times in a frame.
            foreach (MonoBehaviour mb in snapshot)
                if (Runnable(mb)) SendMessage(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in snapshot)
                if (Runnable(mb)) SendMessage(mb, "Update");

            Coroutine[] waiting = routines.ToArray();
            foreach (Coroutine c in waiting)
                if (!c.finished && c.Ready(frame, clock)) Advance(c);
            routines.RemoveAll(c => c.finished);

            frameKeys.Clear();
            if (loadPending) DoLoad(pendingName, pendingIndex);
        }

        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.go.inScene) continue;
                MethodInfo m = FindMessage(mb.GetType(), message, true);
                if (m == null) continue;
                Invoke(mb, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
        }

        private static bool Runnable(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.go.inScene && mb.go.activeInHierarchy && mb.enabled;
        }

        private static void SendMessage(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMessage(mb.GetType(), message, false);
            if (m == null) return;
            object result = Invoke(mb, m, null);
            if (result is IEnumerator routine) StartRoutine(mb, routine, null);
        }

        // The most derived method of that name declared by the script's own types (any access).
        private static MethodInfo FindMessage(Type type, string message, bool allowOneArg)
        {
            string key = type.AssemblyQualifiedName + "|" + message + "|" + allowOneArg;
            if (messageCache.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != message || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (allowOneArg && n == 1)) { found = m; break; }
                }
            }
            messageCache[key] = found;
            return found;
        }

        private static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
            catch (Exception ex) { Report(ex); }
            return null;
        }

        public static void Report(Exception ex)
        {
            if (quiet) return;
            Errors.Add(ex);
            if (ErrorLog != null) ErrorLog.WriteLine("[engine] " + ex.GetType().Name + ": " + ex.Message + FirstFrame(ex));
        }

        private static string FirstFrame(Exception ex)
        {
            string trace = ex.StackTrace;
            if (string.IsNullOrEmpty(trace)) return "";
            int end = trace.IndexOf('\n');
            return " |" + (end < 0 ? trace : trace.Substring(0, end)).TrimEnd();
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string methodName)
        {
            if (body == null) return null;
            if (owner.destroyed || !owner.go.activeInHierarchy)
            {
                Report(new InvalidOperationException("Coroutine couldn't be started because " + owner.name + " is inactive or destroyed."));
                return null;
            }
            var c = new Coroutine { owner = owner, body = body, methodName = methodName };
            routines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the routine up to its next yield and records what it waits for.
        private static void Advance(Coroutine c)
        {
            object yielded;
            try
            {
                if (!c.body.MoveNext()) { c.finished = true; return; }
                yielded = c.body.Current;
            }
            catch (Exception ex)
            {
                c.finished = true;
                Report(ex);
                return;
            }
            if (c.finished) return; // it stopped itself
            c.waitingOn = null;
            c.readyFrame = frame + 1;
            c.readyTime = double.NegativeInfinity;
            // Only WaitForSeconds, another Coroutine and a nested IEnumerator get their own
            // handling. Any other yielded value, null included, simply waits one frame. In Unity,
            // a WaitForEndOfFrame resumes later in the same frame instead.
            if (yielded is WaitForSeconds w)
                c.readyTime = clock + w.seconds;
            else if (yielded is Coroutine other)
                c.waitingOn = other;
            else if (yielded is IEnumerator nested)
                c.waitingOn = StartRoutine(c.owner, nested, null);
        }

        internal static void StopRoutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in routines)
                if (ReferenceEquals(c.owner, owner) && (methodName == null || c.methodName == methodName))
                    c.finished = true;
        }

        // ---------------------------------------------------------------- scene registry

        internal static void Enter(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
        }

        // Components (and GameObjects) of that type on active objects in the scene.
        internal static IEnumerable<Object> FindLive(Type type)
        {
            foreach (GameObject g in scene.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.comps.ToArray())
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        public static void MakePrefab(GameObject go)
        {
            if (go.transform.parentT is not null) go.transform.SetParent(null);
            foreach (GameObject g in go.SelfAndDescendants(true))
                foreach (Component c in g.comps)
                    if (c is MonoBehaviour mb) StopRoutines(mb, null);
            go.SetInScene(false);
        }

        internal static Object Clone(Object original)
        {
            if (Object.IsDead(original)) throw new ArgumentException("The object to instantiate is null or destroyed.");
            GameObject source = original as GameObject;
            if (source is null && original is Component comp) source = comp.gameObject;
            if (source is null) return original.ShallowCopy();

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<Component>();
            GameObject copy = CloneTree(source, map, made);
            copy.name = source.name + "(Clone)";
            // The clone's root is made active whatever the source's activeSelf is, unlike Unity's
            // Instantiate, which keeps the original's active state. Descendants do keep their own
            // activeSelf through CloneTree.
            copy.SetActiveRaw(true);

            // Point references inside the copied tree at their copies, as the engine does.
            foreach (Component c in made) Remap(c, map);
            foreach (Component c in made)
                if (c is MonoBehaviour mb) behaviours.Add(mb);
            copy.SetInScene(true);
            return map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> made)
        {
            var dst = new GameObject(src.name, false);
            dst.tag = src.tag;
            dst.SetActiveRaw(src.activeSelf);
            map[src] = dst;
            foreach (Component c in src.comps)
            {
                Component cc = c.CopyFor(dst);
                map[c] = cc;
                if (c is Transform) continue;
                dst.comps.Add(cc);
                made.Add(cc);
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject kid = CloneTree(child.gameObject, map, made);
                kid.transform.parentT = dst.transform;
                dst.transform.children.Add(kid.transform);
            }
            return dst;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object to))
                        f.SetValue(c, to);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType() ?? typeof(object)) && arr.Rank == 1)
                    {
                        var fresh = (Array)arr.Clone();
                        for (int i = 0; i < fresh.Length; i++)
                            if (fresh.GetValue(i) is Object e && map.TryGetValue(e, out Object te)) fresh.SetValue(te, i);
                        f.SetValue(c, fresh);
                    }
                }
            }
        }

        /// <summary>
        /// This takes effect at once. The object leaves the scene lists, its coroutines stop, it is
        /// marked destroyed and OnDestroy runs now, as with Unity's DestroyImmediate. Unity's
        /// Destroy waits until the end of the current frame.
        /// </summary>
        internal static void DestroyObject(Object obj)
        {
            if (Object.IsDead(obj)) return;
            if (obj is GameObject go) { DestroyTree(go); return; }
            if (obj is Transform)
            {
                Report(new InvalidOperationException("A Transform cannot be destroyed; destroy its GameObject."));
                return;
            }
            if (obj is Component c)
            {
                c.go.comps.Remove(c);
                if (c is MonoBehaviour mb)
                {
                    StopRoutines(mb, null);
                    behaviours.Remove(mb);
                    if (c.go.inScene) SendMessage(mb, "OnDestroy");
                }
                c.destroyed = true;
                return;
            }
            obj.destroyed = true;
        }

        private static void DestroyTree(GameObject root)
        {
            if (root.dying) return;
            var tree = new List<GameObject>(root.SelfAndDescendants(true));
            bool wasInScene = root.inScene;
            foreach (GameObject g in tree) g.dying = true;
            if (root.transform.parentT is not null)
            {
                root.transform.parentT.children.Remove(root.transform);
                root.transform.parentT = null;
            }
            var gone = new HashSet<GameObject>(tree);
            scene.RemoveAll(gone.Contains);
            var dyingBehaviours = new List<MonoBehaviour>();
            foreach (GameObject g in tree)
            {
                g.inScene = false;
                foreach (Component c in g.comps)
                    if (c is MonoBehaviour mb) { StopRoutines(mb, null); dyingBehaviours.Add(mb); }
            }
            behaviours.RemoveAll(b => gone.Contains(b.go));
            if (wasInScene)
                foreach (MonoBehaviour mb in dyingBehaviours) SendMessage(mb, "OnDestroy");
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.comps) c.destroyed = true;
            }
        }

        // ---------------------------------------------------------------- levels

        internal static void RequestLoad(int index)
        {
            if (Levels == null || index < 0 || index >= Levels.Length)
            {
                Report(new ArgumentOutOfRangeException(nameof(index), "No level " + index + " in Engine.Levels."));
                return;
            }
            loadPending = true;
            pendingIndex = index;
            pendingName = Levels[index];
        }

        internal static void RequestLoad(string name)
        {
            loadPending = true;
            pendingName = name ?? "";
            pendingIndex = Levels == null ? -1 : Array.IndexOf(Levels, pendingName);
        }

        /// <summary>Loads a level at once: clears the scene but for DontDestroyOnLoad objects, then calls LevelBuilder.</summary>
        public static void LoadLevelNow(string name)
        {
            name = name ?? "";
            DoLoad(name, Levels == null ? -1 : Array.IndexOf(Levels, name));
        }

        private static void DoLoad(string name, int index)
        {
            loadPending = false;
            pendingName = null;
            foreach (GameObject g in scene.ToArray())
                if (!g.destroyed && !g.dying && g.transform.parentT is null && !g.keepOnLoad) DestroyTree(g);
            Application.loadedLevelName = name;
            Application.loadedLevel = index;
            LevelBuilder?.Invoke(name);
        }

        /// <summary>Destroys every object (persistent ones too) and puts time, keys and levels back to the start.</summary>
        public static void Reset()
        {
            quiet = true;
            try
            {
                foreach (GameObject g in scene.ToArray())
                    if (!g.destroyed && !g.dying && g.transform.parentT is null) DestroyTree(g);
            }
            finally { quiet = false; }
            scene.Clear();
            behaviours.Clear();
            foreach (Coroutine c in routines) c.finished = true;
            routines.Clear();
            clock = 0;
            frame = 0;
            Time.deltaTime = DefaultDeltaTime;
            frameKeys.Clear();
            pendingKeys.Clear();
            loadPending = false;
            pendingName = null;
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
            Errors.Clear();
        }
    }
}
