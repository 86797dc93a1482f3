// Stand-in for Unity's player loop (Unity engine, not available here). Not a Unity API: the start
// program and the tests drive the engine with it. One frame runs, in Unity's order: finished async
// operations (scene and asset loads), Start of new behaviours, fixed steps (FixedUpdate, a simple
// rigidbody step, trigger messages, WaitForFixedUpdate coroutines), Update, coroutines (yield null, WaitForSeconds,
// AsyncOperation), Invoke, OnAnimatorIK, LateUpdate, WaitForEndOfFrame coroutines, then the deferred
// Destroy calls. Messages are found by reflection (private or public, declared on the class or a base
// class) and an exception in one is logged with Debug.LogException and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Stand-in for Unity's player loop: runs frames and resets the engine for tests.</summary>
    public static class EngineLoop
    {
        internal sealed class InvokeEntry
        {
            public MonoBehaviour m_owner;
            public string m_name;
            public MethodInfo m_method;
            public double m_due;
            public float m_rate;
            public bool m_cancelled;
        }

        internal struct PendingDestroy
        {
            public Object m_object;
            public double m_time;
        }

        internal static readonly List<GameObject> s_gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static readonly List<PendingDestroy> s_pendingDestroy = new List<PendingDestroy>();
        internal static readonly List<AsyncOperation> s_pendingOps = new List<AsyncOperation>();
        internal static readonly List<Camera> s_cameras = new List<Camera>();
        internal static readonly List<Rigidbody> s_rigidbodies = new List<Rigidbody>();
        internal static readonly List<Animator> s_animators = new List<Animator>();
        internal static bool s_inEndOfFrame;
        internal static long s_fixedStepCount;
        private static double s_fixedAccumulator;
        private static bool s_inFrame;

        /// <summary>Raised by Debug.LogException (so for every exception a message or coroutine throws).</summary>
        public static event Action<Exception> ExceptionLogged;

        internal static void RaiseExceptionLogged(Exception a_exception) { ExceptionLogged?.Invoke(a_exception); }

        /// <summary>Runs one frame of Time.fixedDeltaTime (1/60 s unless changed) of unscaled time.</summary>
        public static void RunFrame() { RunFrame(Time.fixedDeltaTime); }

        /// <summary>Runs one frame of the given unscaled duration; Time.deltaTime is that times Time.timeScale.</summary>
        public static void RunFrame(float a_fDeltaTime)
        {
            if (s_inFrame) throw new InvalidOperationException("EngineLoop.RunFrame was called from inside a frame.");
            s_inFrame = true;
            try
            {
                Time.BeginFrame(a_fDeltaTime);

                foreach (AsyncOperation l_op in s_pendingOps.ToArray())
                    if (l_op.TryComplete()) s_pendingOps.Remove(l_op);

                RunPendingStarts();

                float l_fixed = Time.fixedDeltaTime;
                s_fixedAccumulator += Time.s_deltaTime;
                int l_maxSteps = Math.Max(1, (int)Math.Ceiling(Time.maximumDeltaTime / l_fixed - 1e-4));
                int l_steps = 0;
                while (s_fixedAccumulator >= l_fixed - 1e-6 && l_steps < l_maxSteps)
                {
                    s_fixedAccumulator -= l_fixed;
                    l_steps++;
                    s_fixedStepCount++;
                    Time.s_fixedTime += l_fixed;
                    Time.s_inFixedStep = true;
                    try
                    {
                        CallAll("FixedUpdate");
                        StepPhysics(l_fixed);
                        ResumeCoroutines(Coroutine.WaitKind.FixedUpdate);
                    }
                    finally { Time.s_inFixedStep = false; }
                }
                if (s_fixedAccumulator >= l_fixed) s_fixedAccumulator = 0;
                if (s_fixedAccumulator < 0) s_fixedAccumulator = 0;

                RunPendingStarts();
                CallAll("Update");
                ResumeCoroutines(Coroutine.WaitKind.Frame);
                RunInvokes();
                CallAnimatorIK();
                CallAll("LateUpdate");

                s_inEndOfFrame = true;
                try { ResumeCoroutines(Coroutine.WaitKind.EndOfFrame); }
                finally { s_inEndOfFrame = false; }

                ProcessDestroys();
                Input.EndFrame();
            }
            finally
            {
                s_inFrame = false;
            }
        }

        /// <summary>Runs the given number of default frames.</summary>
        public static void RunFrames(int a_iCount)
        {
            for (int i = 0; i < a_iCount; i++) RunFrame();
        }

        /// <summary>
        /// For tests: destroys every object (without sending messages), drops coroutines, invokes and
        /// pending operations, clears the loaded scenes (keeping the build list), resets Time, Input and
        /// Screen, and reloads PlayerPrefs from disk (from UNITY_PERSISTENT_DATA_PATH as it is now).
        /// </summary>
        public static void Reset()
        {
            if (s_inFrame) throw new InvalidOperationException("EngineLoop.Reset was called from inside a frame.");
            foreach (GameObject l_go in s_gameObjects.ToArray()) MarkDestroyed(l_go);
            Resources.ResetAssets();
            foreach (Coroutine l_co in s_coroutines.ToArray()) l_co.m_done = true;
            s_gameObjects.Clear();
            s_behaviours.Clear();
            s_pendingStart.Clear();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_pendingDestroy.Clear();
            s_pendingOps.Clear();
            s_cameras.Clear();
            s_rigidbodies.Clear();
            Triggers.Reset();
            s_animators.Clear();
            s_fixedAccumulator = 0;
            s_fixedStepCount = 0;
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.ResetState();
            SceneManager.ResetScenes();
            PlayerPrefs.Reload();
        }

        internal static void MarkDestroyed(GameObject a_go)
        {
            foreach (Component l_comp in a_go.m_components)
            {
                l_comp.m_destroyed = true;
                if (l_comp is MonoBehaviour l_mb) l_mb.m_enabledCalled = false;
            }
            a_go.m_destroyed = true;
        }

        // ---- messages

        private static void CallAll(string a_message)
        {
            foreach (MonoBehaviour l_mb in s_behaviours.ToArray())
            {
                if (l_mb.m_destroyed || !l_mb.m_enabledCalled || !l_mb.m_started) continue;
                MethodInfo l_method = Messages.Find(l_mb.GetType(), a_message, 0);
                if (l_method != null) Messages.Invoke(l_mb, l_method, null);
            }
        }

        private static void CallAnimatorIK()
        {
            foreach (Animator l_animator in s_animators.ToArray())
            {
                if (l_animator.m_destroyed || !l_animator.isActiveAndEnabled || ReferenceEquals(l_animator.runtimeAnimatorController, null)) continue;
                foreach (Component l_comp in l_animator.m_gameObject.m_components.ToArray())
                {
                    if (!(l_comp is MonoBehaviour l_mb) || l_mb.m_destroyed || !l_mb.m_enabledCalled || !l_mb.m_started) continue;
                    MethodInfo l_method = Messages.Find(l_mb.GetType(), "OnAnimatorIK", 1);
                    // Only layer index 0 is passed, and the IK pass setting of the Animator's
                    // layers is not checked, whereas Unity calls OnAnimatorIK once for each layer
                    // that has the IK pass turned on, with that layer's index.
                    if (l_method != null) Messages.Invoke(l_mb, l_method, new object[] { 0 });
                }
            }
        }

        private static void RunPendingStarts()
        {
            for (int l_pass = 0; l_pass < 100 && s_pendingStart.Count > 0; l_pass++)
            {
                MonoBehaviour[] l_batch = s_pendingStart.ToArray();
                s_pendingStart.Clear();
                foreach (MonoBehaviour l_mb in l_batch)
                {
                    l_mb.m_startQueued = false;
                    if (l_mb.m_destroyed || l_mb.m_started || !l_mb.m_enabledCalled) continue;
                    l_mb.m_started = true;
                    MethodInfo l_method = Messages.Find(l_mb.GetType(), "Start", 0);
                    if (l_method == null) continue;
                    if (Messages.Invoke(l_mb, l_method, null) is IEnumerator l_routine && l_mb.isActiveAndEnabled)
                        l_mb.StartCoroutine(l_routine);
                }
            }
        }

        private static void ResumeCoroutines(Coroutine.WaitKind a_phase)
        {
            foreach (Coroutine l_co in s_coroutines.ToArray())
                if (!l_co.m_done && l_co.IsReady(a_phase)) l_co.Step();
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry l_entry in s_invokes.ToArray())
            {
                if (l_entry.m_cancelled || l_entry.m_owner.m_destroyed) { s_invokes.Remove(l_entry); continue; }
                if (Time.s_time < l_entry.m_due - 1e-6) continue;
                if (l_entry.m_rate > 0) l_entry.m_due = Math.Max(l_entry.m_due + l_entry.m_rate, Time.s_time);
                else s_invokes.Remove(l_entry);
                Messages.Invoke(l_entry.m_owner, l_entry.m_method, null);
            }
        }

        private static void StepPhysics(float a_fDeltaTime)
        {
            foreach (Rigidbody l_body in s_rigidbodies.ToArray())
                if (!l_body.m_destroyed && l_body.m_gameObject.activeInHierarchy) l_body.Step(a_fDeltaTime);
            Triggers.Step();
        }

        // ---- activation

        /// <summary>Awake (once) then OnEnable (when enabled) for a behaviour on an active object.</summary>
        internal static void AwakeAndEnable(MonoBehaviour a_mb)
        {
            if (a_mb.m_destroyed || a_mb.m_gameObject.m_isAsset) return;
            if (!a_mb.m_awoken)
            {
                a_mb.m_awoken = true;
                Messages.Send(a_mb, "Awake");
            }
            if (a_mb.m_destroyed || !a_mb.m_enabled || a_mb.m_enabledCalled || !a_mb.m_gameObject.activeInHierarchy) return;
            Enable(a_mb);
        }

        private static void Enable(MonoBehaviour a_mb)
        {
            a_mb.m_enabledCalled = true;
            if (!a_mb.m_started && !a_mb.m_startQueued)
            {
                a_mb.m_startQueued = true;
                s_pendingStart.Add(a_mb);
            }
            Messages.Send(a_mb, "OnEnable");
        }

        private static void Disable(MonoBehaviour a_mb)
        {
            if (!a_mb.m_enabledCalled) return;
            a_mb.m_enabledCalled = false;
            Messages.Send(a_mb, "OnDisable");
        }

        internal static void OnBehaviourEnabledChanged(MonoBehaviour a_mb)
        {
            if (a_mb.m_destroyed || ReferenceEquals(a_mb.m_gameObject, null) || a_mb.m_gameObject.m_isAsset) return;
            if (!a_mb.m_gameObject.activeInHierarchy || !a_mb.m_awoken) return;
            if (a_mb.m_enabled && !a_mb.m_enabledCalled) Enable(a_mb);
            else if (!a_mb.m_enabled) Disable(a_mb);
        }

        /// <summary>The object (now active in the hierarchy) and its active children get Awake/OnEnable.</summary>
        internal static void OnBecameActive(GameObject a_go)
        {
            if (a_go.m_isAsset) return;
            foreach (GameObject l_go in ActiveSubtree(a_go))
                foreach (Component l_comp in l_go.m_components.ToArray())
                    if (l_comp is MonoBehaviour l_mb && l_go.activeInHierarchy) AwakeAndEnable(l_mb);
        }

        /// <summary>The object (now inactive in the hierarchy) and its children get OnDisable; their coroutines stop.</summary>
        internal static void OnBecameInactive(GameObject a_go)
        {
            if (a_go.m_isAsset) return;
            foreach (GameObject l_go in ActiveSubtree(a_go))
                foreach (Component l_comp in l_go.m_components.ToArray())
                {
                    if (!(l_comp is MonoBehaviour l_mb)) continue;
                    Disable(l_mb);
                    l_mb.StopAllCoroutines();
                }
        }

        /// <summary>The object and the children whose own active flag is set, parents first.</summary>
        private static List<GameObject> ActiveSubtree(GameObject a_root)
        {
            List<GameObject> l_list = new List<GameObject>();
            Stack<GameObject> l_stack = new Stack<GameObject>();
            l_stack.Push(a_root);
            while (l_stack.Count > 0)
            {
                GameObject l_go = l_stack.Pop();
                l_list.Add(l_go);
                List<Transform> l_children = l_go.m_transform.m_children;
                for (int i = l_children.Count - 1; i >= 0; i--)
                    if (l_children[i].m_gameObject.m_activeSelf) l_stack.Push(l_children[i].m_gameObject);
            }
            return l_list;
        }

        // ---- destruction

        private static void ProcessDestroys()
        {
            for (int l_pass = 0; l_pass < 100; l_pass++)
            {
                List<PendingDestroy> l_due = s_pendingDestroy.Where(p => p.m_time <= Time.s_time + 1e-6).ToList();
                if (l_due.Count == 0) break;
                s_pendingDestroy.RemoveAll(p => p.m_time <= Time.s_time + 1e-6);
                foreach (PendingDestroy l_entry in l_due) DestroyNow(l_entry.m_object);
            }
            s_gameObjects.RemoveAll(go => go.m_destroyed);
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
        }

        /// <summary>Destroys at once: OnDisable, OnDestroy, then the object is gone (== null).</summary>
        internal static void DestroyNow(Object a_obj)
        {
            if (ReferenceEquals(a_obj, null) || a_obj.m_destroyed) return;
            switch (a_obj)
            {
                case GameObject l_go:
                    DestroyGameObject(l_go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component l_comp:
                    DestroyComponent(l_comp);
                    break;
                default:
                    // Any other object, such as a ScriptableObject, is only flagged as destroyed
                    // here and gets no message, whereas Unity sends a ScriptableObject OnDisable
                    // and OnDestroy when it is destroyed.
                    a_obj.m_destroyed = true;
                    break;
            }
        }

        private static void DestroyGameObject(GameObject a_go)
        {
            if (a_go.m_destroying) return;
            List<GameObject> l_all = GameObject.Descendants(a_go, true).ToList();
            foreach (GameObject l_go in l_all) l_go.m_destroying = true;
            if (!a_go.m_isAsset)
            {
                if (a_go.activeInHierarchy) OnBecameInactive(a_go);
                foreach (GameObject l_go in l_all)
                    foreach (Component l_comp in l_go.m_components.ToArray())
                        if (l_comp is MonoBehaviour l_mb && l_mb.m_awoken && !l_mb.m_destroyed) Messages.Send(l_mb, "OnDestroy");
            }
            Transform l_parent = a_go.m_transform.m_parent;
            if (l_parent != null) l_parent.m_children.Remove(a_go.m_transform);
            foreach (GameObject l_go in l_all)
            {
                foreach (Component l_comp in l_go.m_components.ToArray())
                {
                    if (l_comp is MonoBehaviour l_mb) { l_mb.StopAllCoroutines(); l_mb.CancelInvoke(); l_mb.m_enabledCalled = false; }
                    l_comp.OnDetached();
                    l_comp.m_destroyed = true;
                }
                l_go.m_destroyed = true;
            }
        }

        private static void DestroyComponent(Component a_comp)
        {
            if (a_comp is MonoBehaviour l_mb)
            {
                Disable(l_mb);
                if (l_mb.m_awoken) Messages.Send(l_mb, "OnDestroy");
                l_mb.StopAllCoroutines();
                l_mb.CancelInvoke();
            }
            a_comp.OnDetached();
            if (!ReferenceEquals(a_comp.m_gameObject, null)) a_comp.m_gameObject.m_components.Remove(a_comp);
            a_comp.m_destroyed = true;
        }
    }

    /// <summary>Finds and calls Unity messages (Awake, Update, Invoke targets ...) by reflection.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// The instance method of that name and parameter count, private or public, declared on the
        /// class or the nearest base class below the engine's own classes; null when there is none.
        /// </summary>
        internal static MethodInfo Find(Type a_type, string a_name, int a_argCount)
        {
            (Type, string, int) l_key = (a_type, a_name, a_argCount);
            if (s_cache.TryGetValue(l_key, out MethodInfo l_found)) return l_found;
            for (Type l_t = a_type; l_t != null && l_t != typeof(MonoBehaviour) && l_t != typeof(ScriptableObject) && l_t != typeof(Object) && l_t != typeof(object); l_t = l_t.BaseType)
            {
                foreach (MethodInfo l_method in l_t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (l_method.Name != a_name || l_method.IsGenericMethodDefinition || l_method.GetParameters().Length != a_argCount) continue;
                    l_found = l_method;
                    break;
                }
                if (l_found != null) break;
            }
            s_cache[l_key] = l_found;
            return l_found;
        }

        /// <summary>Calls the parameterless message if the object has it; exceptions are logged.</summary>
        internal static object Send(object a_target, string a_name)
        {
            MethodInfo l_method = Find(a_target.GetType(), a_name, 0);
            return l_method == null ? null : Invoke(a_target, l_method, null);
        }

        /// <summary>Calls the method; an exception it throws is logged with Debug.LogException.</summary>
        internal static object Invoke(object a_target, MethodInfo a_method, object[] a_args)
        {
            try
            {
                return a_method.Invoke(a_target, BindingFlags.DoNotWrapExceptions, null, a_args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }
    }
}
