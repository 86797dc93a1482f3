// Stand-in for Unity's yield instructions (Unity engine, not available here): YieldInstruction,
// WaitForSeconds (scaled time), WaitForEndOfFrame, WaitForFixedUpdate, Coroutine (a running
// coroutine, which another can wait for), AsyncOperation and ResourceRequest (finished by the engine
// loop at the start of a later frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of what a coroutine can yield to wait.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Waits the given number of seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Waits until the end of the frame, after LateUpdate.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Waits until after the next FixedUpdate.</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yield it from another coroutine to wait until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum WaitKind { None, Frame, Seconds, EndOfFrame, FixedUpdate, Coroutine, Async }

        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal readonly string m_methodName;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal WaitKind m_wait;
        internal int m_waitFrame;
        internal double m_waitUntil;
        internal long m_waitFixedStep;
        internal AsyncOperation m_waitOp;
        internal bool m_done;
        private List<Coroutine> m_waiters;

        internal Coroutine(MonoBehaviour a_owner, IEnumerator a_routine, string a_methodName)
        {
            m_owner = a_owner;
            m_routine = a_routine;
            m_methodName = a_methodName;
            m_stack.Push(a_routine);
        }

        /// <summary>Runs the coroutine to its next wait. A yielded IEnumerator runs nested, at once.</summary>
        internal void Step()
        {
            if (m_done) return;
            m_wait = WaitKind.None;
            while (true)
            {
                IEnumerator l_top = m_stack.Peek();
                bool l_moved;
                try
                {
                    l_moved = l_top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(false);
                    return;
                }
                if (m_done) return;
                if (!l_moved)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0) { Finish(true); return; }
                    continue;
                }
                object l_yielded = l_top.Current;
                if (l_yielded is IEnumerator l_nested) { m_stack.Push(l_nested); continue; }
                SetWait(l_yielded);
                return;
            }
        }

        private void SetWait(object a_yielded)
        {
            m_waitFrame = Time.frameCount;
            switch (a_yielded)
            {
                case WaitForSeconds l_seconds:
                    m_wait = WaitKind.Seconds;
                    m_waitUntil = Time.s_time + l_seconds.m_Seconds;
                    break;
                case WaitForEndOfFrame _:
                    m_wait = WaitKind.EndOfFrame;
                    if (EngineLoop.s_inEndOfFrame) m_waitFrame++;
                    break;
                case WaitForFixedUpdate _:
                    m_wait = WaitKind.FixedUpdate;
                    m_waitFixedStep = EngineLoop.s_fixedStepCount;
                    break;
                case Coroutine l_other when !l_other.m_done:
                    m_wait = WaitKind.Coroutine;
                    (l_other.m_waiters ??= new List<Coroutine>()).Add(this);
                    break;
                case AsyncOperation l_op:
                    m_wait = WaitKind.Async;
                    m_waitOp = l_op;
                    break;
                default:
                    m_wait = WaitKind.Frame;
                    break;
            }
        }

        /// <summary>True when what the coroutine waits for has happened, for the given phase of the frame.</summary>
        internal bool IsReady(WaitKind a_phase)
        {
            int l_frame = Time.frameCount;
            switch (a_phase)
            {
                case WaitKind.Frame:
                    if (m_wait == WaitKind.Frame) return l_frame > m_waitFrame;
                    if (m_wait == WaitKind.Seconds) return l_frame > m_waitFrame && Time.s_time >= m_waitUntil - 1e-6;
                    if (m_wait == WaitKind.Async) return l_frame > m_waitFrame && m_waitOp.isDone;
                    return false;
                case WaitKind.EndOfFrame:
                    return m_wait == WaitKind.EndOfFrame && l_frame >= m_waitFrame;
                case WaitKind.FixedUpdate:
                    return m_wait == WaitKind.FixedUpdate && EngineLoop.s_fixedStepCount > m_waitFixedStep;
            }
            return false;
        }

        /// <summary>Stops the coroutine; coroutines waiting for it are not resumed.</summary>
        internal void Stop() { Finish(false); }

        private void Finish(bool a_resumeWaiters)
        {
            if (m_done) return;
            m_done = true;
            m_owner.m_coroutines.Remove(this);
            EngineLoop.s_coroutines.Remove(this);
            List<Coroutine> l_waiters = m_waiters;
            m_waiters = null;
            if (!a_resumeWaiters || l_waiters == null) return;
            foreach (Coroutine l_waiter in l_waiters)
                if (l_waiter.m_wait == WaitKind.Coroutine) l_waiter.Step();
        }
    }

    /// <summary>
    /// An operation that finishes in a later frame (scene load, asset load). The engine loop finishes
    /// it at the start of the next frame; a scene load waits there while allowSceneActivation is false.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> m_completed;
        internal int m_readyFrame;
        internal bool m_isSceneLoad;
        internal Action m_onComplete;

        internal AsyncOperation()
        {
            m_readyFrame = Time.frameCount + 1;
            EngineLoop.s_pendingOps.Add(this);
        }

        /// <summary>True once the operation has finished.</summary>
        public bool isDone { get; private set; }

        /// <summary>0 to 1; a scene load held by allowSceneActivation stays at 0.9.</summary>
        public float progress { get; internal set; }

        /// <summary>While false, a scene load does not finish.</summary>
        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }

        /// <summary>Raised when the operation finishes (at once for a handler added after that).</summary>
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) { value?.Invoke(this); return; }
                m_completed += value;
            }
            remove { m_completed -= value; }
        }

        /// <summary>Finishes the operation if its frame has come; false while it must wait.</summary>
        internal bool TryComplete()
        {
            if (isDone) return true;
            if (Time.frameCount < m_readyFrame) return false;
            if (m_isSceneLoad && !allowSceneActivation) { progress = 0.9f; return false; }
            try { m_onComplete?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            progress = 1f;
            isDone = true;
            try { m_completed?.Invoke(this); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }
    }

    /// <summary>An asynchronous Resources.LoadAsync; asset is set at once, isDone in the next frame.</summary>
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;

        /// <summary>The loaded asset, or null when there is none.</summary>
        public Object asset { get { return m_asset; } }
    }
}
