// Stand-in for the Unity engine: MonoBehaviour with its messages found by reflection, Invoke and
// coroutines, and the yield instructions. Host.Step drives them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awakened, started, enabledNow;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            return methods[(type, name)] = m;
        }

        internal object Call(string name, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            // DoNotWrapExceptions lets an exception from a message such as Update escape to the
            // caller, so it ends Host.Step's frame there, unlike Unity, which logs the exception
            // and goes on with the other scripts.
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Awake the first time the object is active, then OnEnable / OnDisable as it turns on and off.
        internal void RefreshState()
        {
            if (destroyed) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awakened)
            {
                awakened = true;
                Call("Awake");
                if (destroyed) return;
            }
            bool want = active && enabled;
            if (want != enabledNow)
            {
                enabledNow = want;
                Call(want ? "OnEnable" : "OnDisable");
            }
            if (!active) Host.coroutines.RemoveAll(c => c.owner == this);
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.timeAsDouble + time, rate = repeatRate });

        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.owner == this);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName, object value = null) =>
            Host.StartCoroutine(this, (IEnumerator)Call(methodName, value), methodName);

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.owner == this && c.root == routine);
        public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.method == methodName);
        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);
        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartupAsDouble + time; }
        public override bool keepWaiting => Time.realtimeSinceStartupAsDouble < until;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int minFrame;
        internal double until;
        internal Coroutine waitFor;
        internal AsyncOperation waitOp;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
