// Stand-in for UnityEngine.MonoBehaviour (Unity engine, not available here): the base of game
// scripts. The engine loop (EngineLoop.cs) calls its messages (Awake, OnEnable, Start, FixedUpdate,
// Update, LateUpdate, OnDisable, OnDestroy ...) by reflection; this class holds the coroutine and
// Invoke API. Coroutines stop when the GameObject is deactivated or destroyed, as in Unity; Invoke
// uses scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The base of game scripts: life-cycle messages, coroutines and Invoke.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_enabledCalled;
        internal bool m_started;
        internal bool m_startQueued;
        internal List<Coroutine> m_coroutines = new List<Coroutine>();

        /// <summary>Starts a coroutine; its first step runs now. Fails (null) on an inactive GameObject, as in Unity.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutineCore(routine, null); }

        /// <summary>Starts the coroutine method of that name (so it can be stopped by name).</summary>
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo l_method = Messages.Find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.Find(GetType(), methodName, 1);
            if (l_method == null || !typeof(IEnumerator).IsAssignableFrom(l_method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!CanRunCoroutine()) return null;
            IEnumerator l_routine;
            try
            {
                l_routine = (IEnumerator)l_method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, l_method.GetParameters().Length == 1 ? new[] { value } : null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
            return StartCoroutineCore(l_routine, methodName);
        }

        private bool CanRunCoroutine()
        {
            if (m_destroyed || ReferenceEquals(m_gameObject, null) || m_gameObject.m_isAsset || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return false;
            }
            return true;
        }

        private Coroutine StartCoroutineCore(IEnumerator a_routine, string a_methodName)
        {
            if (a_routine == null) throw new ArgumentNullException("routine");
            if (a_methodName == null && !CanRunCoroutine()) return null;
            Coroutine l_co = new Coroutine(this, a_routine, a_methodName);
            m_coroutines.Add(l_co);
            EngineLoop.s_coroutines.Add(l_co);
            l_co.Step();
            return l_co;
        }

        /// <summary>Stops the coroutine started with this enumerator.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine l_co in m_coroutines.ToArray())
                if (ReferenceEquals(l_co.m_routine, routine)) l_co.Stop();
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_owner == this) routine.Stop();
        }

        /// <summary>Stops every coroutine started by name with this method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine l_co in m_coroutines.ToArray())
                if (l_co.m_methodName == methodName) l_co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine l_co in m_coroutines.ToArray()) l_co.Stop();
        }

        /// <summary>Calls the named method after <paramref name="time"/> seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        /// <summary>Calls the named method after <paramref name="time"/> seconds, then every <paramref name="repeatRate"/> seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo l_method = Messages.Find(GetType(), methodName, 0);
            if (l_method == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            EngineLoop.s_invokes.Add(new EngineLoop.InvokeEntry
            {
                m_owner = this,
                m_name = methodName,
                m_method = l_method,
                m_due = Time.s_time + Math.Max(0f, time),
                m_rate = repeatRate,
            });
        }

        public void CancelInvoke()
        {
            foreach (EngineLoop.InvokeEntry l_entry in EngineLoop.s_invokes)
                if (l_entry.m_owner == this) l_entry.m_cancelled = true;
        }

        public void CancelInvoke(string methodName)
        {
            foreach (EngineLoop.InvokeEntry l_entry in EngineLoop.s_invokes)
                if (l_entry.m_owner == this && l_entry.m_name == methodName) l_entry.m_cancelled = true;
        }

        public bool IsInvoking()
        {
            foreach (EngineLoop.InvokeEntry l_entry in EngineLoop.s_invokes)
                if (l_entry.m_owner == this && !l_entry.m_cancelled) return true;
            return false;
        }

        public bool IsInvoking(string methodName)
        {
            foreach (EngineLoop.InvokeEntry l_entry in EngineLoop.s_invokes)
                if (l_entry.m_owner == this && !l_entry.m_cancelled && l_entry.m_name == methodName) return true;
            return false;
        }

        /// <summary>Logs a message (Debug.Log).</summary>
        public static void print(object message) { Debug.Log(message); }

        internal override void OnEnabledChanged() { EngineLoop.OnBehaviourEnabledChanged(this); }

        internal override void ResetClonedState()
        {
            m_awoken = false;
            m_enabledCalled = false;
            m_started = false;
            m_startQueued = false;
            m_coroutines = new List<Coroutine>();
        }
    }
}
