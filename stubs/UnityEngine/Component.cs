// Stand-in for UnityEngine: Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }

        internal override string GetName() { return m_gameObject != null ? m_gameObject.name : base.GetName(); }
        internal override void SetName(string value) { if (m_gameObject != null) m_gameObject.name = value; else base.SetName(value); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null) Scene.Refresh(mb);
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }

    /// <summary>
    /// The stub offers only StartCoroutine and StopAllCoroutines; Unity's MonoBehaviour also has
    /// StopCoroutine, Invoke, InvokeRepeating, CancelInvoke and more.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle state, kept by Scene (fresh on the copies that Instantiate makes).
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_onEnableCalled;
        internal bool m_registered;
        internal List<Coroutine> m_coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException("routine");
            if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            m_coroutines.Add(co);
            Coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_coroutines.ToArray()) co.Stop();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        private object m_wait;
        private int m_waitFrame;
        private bool m_waitSetAtEndOfFrame;
        private float m_resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal void Stop()
        {
            m_done = true;
            m_stack.Clear();
            m_owner.m_coroutines.Remove(this);
        }

        // Whether the coroutine may go on in this phase (endOfFrame: the phase after LateUpdate).
        internal bool Ready(bool endOfFrame)
        {
            if (m_done) return false;
            if (m_wait is WaitForEndOfFrame)
                return endOfFrame && (EngineLoop.FrameCount > m_waitFrame || !m_waitSetAtEndOfFrame);
            if (endOfFrame || EngineLoop.FrameCount <= m_waitFrame) return false;
            if (m_wait == null) return true;
            if (m_wait is WaitForSeconds) return Time.time >= m_resumeTime;
            if (m_wait is WWW) return ((WWW)m_wait).isDone;
            if (m_wait is AsyncOperation) return ((AsyncOperation)m_wait).isDone;
            if (m_wait is Coroutine) return ((Coroutine)m_wait).m_done;
            return true;
        }

        // Runs the coroutine up to its next yield (or its end); an exception ends it and is logged.
        internal void Advance()
        {
            while (!m_done)
            {
                if (m_stack.Count == 0) { Finish(); return; }
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Finish();
                    Debug.LogException(e);
                    return;
                }
                if (m_done) return;   // stopped from inside
                if (!more) { m_stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { m_stack.Push(nested); continue; }
                m_wait = y;
                m_waitFrame = EngineLoop.FrameCount;
                m_waitSetAtEndOfFrame = EngineLoop.InEndOfFramePhase;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) m_resumeTime = Time.time + ws.m_seconds;
                return;
            }
        }

        private void Finish()
        {
            m_done = true;
            m_stack.Clear();
            m_owner.m_coroutines.Remove(this);
        }
    }

    // All running coroutines, in start order; EngineLoop resumes them.
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_all = new List<Coroutine>();

        internal static void Add(Coroutine co) { s_all.Add(co); }

        internal static void Run(bool endOfFrame)
        {
            s_all.RemoveAll(c => c.m_done);
            foreach (Coroutine co in s_all.ToArray())
            {
                if (co.m_done) continue;
                MonoBehaviour owner = co.m_owner;
                if (owner.m_destroyed || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
                {
                    co.Stop();
                    continue;
                }
                if (co.Ready(endOfFrame)) co.Advance();
            }
        }
    }
}
