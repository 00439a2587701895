// A plain stand-in for the Unity engine, not the engine: script components and their coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyFor(GameObject target)
        {
            var c = (MonoBehaviour)base.CopyFor(target);
            c.started = false;
            return c;
        }

        // Runs the routine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        // Finds an IEnumerator method of that name on the runtime type (any access, base types too).
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo chosen = null;
            for (Type t = GetType(); t != null && chosen == null; t = t.BaseType)
            {
                MethodInfo fallback = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
                    int n = m.GetParameters().Length;
                    if (n == (value == null ? 0 : 1)) { chosen = m; break; }
                    if (n <= 1 && fallback == null) fallback = m;
                }
                if (chosen == null) chosen = fallback;
            }
            if (chosen == null)
            {
                Engine.Report(new MissingMethodException("Coroutine '" + methodName + "' couldn't be started: no such IEnumerator method on " + GetType().Name));
                return null;
            }
            IEnumerator routine;
            try
            {
                object[] args = chosen.GetParameters().Length == 1 ? new object[] { value } : null;
                routine = (IEnumerator)chosen.Invoke(this, args);
            }
            catch (Exception ex)
            {
                Engine.Report(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
                return null;
            }
            return Engine.StartRoutine(this, routine, methodName);
        }

        // Stops every routine of this behaviour started under that name (it may be the running one).
        public void StopCoroutine(string methodName)
        {
            if (methodName != null) Engine.StopRoutines(this, methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.owner, this)) routine.finished = true;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.routines)
                if (ReferenceEquals(c.owner, this) && ReferenceEquals(c.body, routine)) c.finished = true;
        }

        public void StopAllCoroutines() { Engine.StopRoutines(this, null); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running routine. Its wait is one of: a frame number, a time (and a frame), or another routine.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string methodName;
        internal bool finished;
        internal int readyFrame;
        internal double readyTime = double.NegativeInfinity;
        internal Coroutine waitingOn;

        internal Coroutine() { }

        internal bool Ready(int frame, double clock)
        {
            if (waitingOn != null) return waitingOn.finished;
            return frame >= readyFrame && clock >= readyTime - 1e-5;
        }
    }
}
