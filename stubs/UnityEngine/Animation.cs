// Stand-in for Unity's animation types (Unity engine, not available here): Animator,
// AnimatorStateInfo, RuntimeAnimatorController, Animation, AnimationState, AvatarIKGoal and
// WrapMode. Nothing is animated: the Animator keeps its parameters, the state last played on each
// layer and the IK goals, keyed by Animator.StringToHash (CRC-32 of the name, as in Unity), so
// tests can read back what the game asked for. The engine loop calls OnAnimatorIK(0) each frame on
// the behaviours beside an enabled Animator that has a controller.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The IK targets of a humanoid.</summary>
    public enum AvatarIKGoal
    {
        LeftFoot = 0,
        RightFoot = 1,
        LeftHand = 2,
        RightHand = 3,
    }

    /// <summary>How an animation behaves past its end.</summary>
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    /// <summary>An animator controller asset (no states are simulated).</summary>
    public class RuntimeAnimatorController : Object
    {
    }

    /// <summary>The state an Animator layer is in: the one last played.</summary>
    public struct AnimatorStateInfo
    {
        internal int m_hash;
        internal float m_normalizedTime;
        internal float m_speed;

        public int shortNameHash { get { return m_hash; } }

        public int fullPathHash { get { return m_hash; } }

        public float normalizedTime { get { return m_normalizedTime; } }

        public float speed { get { return m_speed; } }

        /// <summary>True when this is the state of that name (with or without a "Layer." prefix).</summary>
        public bool IsName(string name)
        {
            if (name == null) return false;
            int l_dot = name.LastIndexOf('.');
            return Animator.StringToHash(name) == m_hash || (l_dot >= 0 && Animator.StringToHash(name.Substring(l_dot + 1)) == m_hash);
        }
    }

    /// <summary>Plays animator states; here it keeps parameters, played states and IK goals.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<int, object> m_parameters = new Dictionary<int, object>();
        private Dictionary<int, AnimatorStateInfo> m_states = new Dictionary<int, AnimatorStateInfo>();
        private Dictionary<AvatarIKGoal, Vector3> m_ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        private Dictionary<AvatarIKGoal, Quaternion> m_ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
        private Dictionary<AvatarIKGoal, float> m_ikPositionWeights = new Dictionary<AvatarIKGoal, float>();
        private Dictionary<AvatarIKGoal, float> m_ikRotationWeights = new Dictionary<AvatarIKGoal, float>();
        private static readonly uint[] s_crcTable = BuildCrcTable();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public float speed { get; set; } = 1f;

        public bool applyRootMotion { get; set; }

        /// <summary>The CRC-32 of the name, as Unity computes it.</summary>
        public static int StringToHash(string name)
        {
            uint l_crc = 0xFFFFFFFFu;
            foreach (byte l_b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
                l_crc = s_crcTable[(l_crc ^ l_b) & 0xFF] ^ (l_crc >> 8);
            return unchecked((int)(l_crc ^ 0xFFFFFFFFu));
        }

        private static uint[] BuildCrcTable()
        {
            uint[] l_table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint l_c = i;
                for (int k = 0; k < 8; k++) l_c = (l_c & 1) != 0 ? 0xEDB88320u ^ (l_c >> 1) : l_c >> 1;
                l_table[i] = l_c;
            }
            return l_table;
        }

        // ---- parameters

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { m_parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return m_parameters.TryGetValue(id, out object l_v) && l_v is bool l_b && l_b; }

        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { m_parameters[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return m_parameters.TryGetValue(id, out object l_v) && l_v is float l_f ? l_f : 0f; }

        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { m_parameters[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return m_parameters.TryGetValue(id, out object l_v) && l_v is int l_i ? l_i : 0; }

        /// <summary>Sets a trigger; it reads as true through GetBool until ResetTrigger.</summary>
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { m_parameters[id] = true; }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { m_parameters[id] = false; }

        // ---- states

        public void Play(string stateName) { Play(StringToHash(stateName), -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }

        /// <summary>Records the state as the layer's current one (layer -1 means layer 0).</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_states[Math.Max(0, layer)] = new AnimatorStateInfo
            {
                m_hash = stateNameHash,
                m_normalizedTime = float.IsInfinity(normalizedTime) || float.IsNaN(normalizedTime) ? 0f : normalizedTime,
                m_speed = speed,
            };
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return m_states.TryGetValue(layerIndex, out AnimatorStateInfo l_info) ? l_info : default(AnimatorStateInfo);
        }

        // ---- IK

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { m_ikPositions[goal] = goalPosition; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return m_ikPositions.TryGetValue(goal, out Vector3 l_v) ? l_v : Vector3.zero; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { m_ikRotations[goal] = goalRotation; }
        public Quaternion GetIKRotation(AvatarIKGoal goal) { return m_ikRotations.TryGetValue(goal, out Quaternion l_q) ? l_q : Quaternion.identity; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { m_ikPositionWeights[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { return m_ikPositionWeights.TryGetValue(goal, out float l_f) ? l_f : 0f; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { m_ikRotationWeights[goal] = value; }

        // ---- look-at (kept; nothing is posed)

        private Vector3 m_lookAtPosition;
        private float m_lookAtWeight;
        public void SetLookAtPosition(Vector3 lookAtPosition) { m_lookAtPosition = lookAtPosition; }
        public void SetLookAtWeight(float weight, float bodyWeight = 0f, float headWeight = 1f, float eyesWeight = 0f, float clampWeight = 0.5f) { m_lookAtWeight = weight; }
        public float GetIKRotationWeight(AvatarIKGoal goal) { return m_ikRotationWeights.TryGetValue(goal, out float l_f) ? l_f : 0f; }

        internal override void OnAttached() { EngineLoop.s_animators.Add(this); }

        internal override void OnDetached() { EngineLoop.s_animators.Remove(this); }

        internal override void ResetClonedState()
        {
            m_parameters = new Dictionary<int, object>(m_parameters);
            m_states = new Dictionary<int, AnimatorStateInfo>(m_states);
            m_ikPositions = new Dictionary<AvatarIKGoal, Vector3>(m_ikPositions);
            m_ikRotations = new Dictionary<AvatarIKGoal, Quaternion>(m_ikRotations);
            m_ikPositionWeights = new Dictionary<AvatarIKGoal, float>(m_ikPositionWeights);
            m_ikRotationWeights = new Dictionary<AvatarIKGoal, float>(m_ikRotationWeights);
        }
    }

    /// <summary>One clip of a legacy Animation: its time, speed and wrap mode.</summary>
    public class AnimationState
    {
        internal AnimationState(string a_name) { name = a_name; }

        public string name { get; set; }

        public float time { get; set; }

        public float speed { get; set; } = 1f;

        public float length { get; set; }

        public float weight { get; set; }

        public bool enabled { get; set; }

        public WrapMode wrapMode { get; set; }

        public float normalizedTime
        {
            get { return length > 0 ? time / length : 0f; }
            set { time = value * length; }
        }
    }

    /// <summary>The legacy animation player: keeps its states (made on first use) and which one plays.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        private Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        private string m_playing;

        public WrapMode wrapMode { get; set; }

        public bool playAutomatically { get; set; } = true;

        /// <summary>The state of that name (created on first use, since there are no clips here).</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!m_states.TryGetValue(name, out AnimationState l_state)) m_states[name] = l_state = new AnimationState(name) { wrapMode = wrapMode };
                return l_state;
            }
        }

        public bool isPlaying { get { return m_playing != null; } }

        public bool IsPlaying(string name) { return m_playing == name; }

        /// <summary>Plays the named state from its start.</summary>
        public bool Play(string animation)
        {
            if (animation == null) return false;
            if (m_playing != null && m_states.TryGetValue(m_playing, out AnimationState l_old)) l_old.enabled = false;
            AnimationState l_state = this[animation];
            l_state.time = 0f;
            l_state.enabled = true;
            l_state.weight = 1f;
            m_playing = animation;
            return true;
        }

        /// <summary>Plays the first known state; false when there is none.</summary>
        public bool Play()
        {
            foreach (string l_name in m_states.Keys) return Play(l_name);
            return false;
        }

        public void Stop()
        {
            foreach (AnimationState l_state in m_states.Values) l_state.enabled = false;
            m_playing = null;
        }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_states.Values).GetEnumerator(); }

        internal override void ResetClonedState()
        {
            Dictionary<string, AnimationState> l_copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> l_pair in m_states)
                l_copy[l_pair.Key] = new AnimationState(l_pair.Key) { time = l_pair.Value.time, speed = l_pair.Value.speed, length = l_pair.Value.length, weight = l_pair.Value.weight, enabled = l_pair.Value.enabled, wrapMode = l_pair.Value.wrapMode };
            m_states = l_copy;
        }
    }
}
